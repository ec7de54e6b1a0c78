/*
 * Turns a value into a bool. An int gives true unless it is zero, and any other type gives true.
 * Null makes GetType throw, and the catch also returns true.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Core.Views
{
	public class VisibilityConverter : IValueConverter
	{
		public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			try
			{
				bool yes = true;
				if (value.GetType () == typeof(int))
					yes = (int)value != 0;
				return yes;
			}
			catch
			{
				return true;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Returns 1.0 whatever the input.
			return 1d;
		}
	}
}
