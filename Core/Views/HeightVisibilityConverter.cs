/*
 * Maps a value to a height. A non-blank value gives the integer parameter, 99 when no parameter is
 * given. Null or blank gives 0, and an unparsable parameter gives 5.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Core.Views
{
	public class HeightVisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			try
			{
				if (value != null && !string.IsNullOrWhiteSpace (value.ToString ()))
					return int.Parse ((parameter ?? "99").ToString ());
				return 0;
			}
			catch
			{
				return 5;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Returns 1.0 whatever the input.
			return 1d;
		}
	}
}
