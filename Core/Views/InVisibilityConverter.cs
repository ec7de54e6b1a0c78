/*
 * Negates VisibilityConverter, so an int 0 gives true and anything else, null included, gives
 * false.
 */
using System;
using System.Globalization;
using System.Text;
using Xamarin.Forms;

namespace Core.Views
{
	public class InVisibilityConverter : VisibilityConverter
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return !(bool)base.Convert (value, targetType, parameter, culture);
		}
	}
}
