/*
 * Turns a boolean into an opacity for bindings, such as fading a view that is disabled. true gives
 * 1.0 and false gives 0.4. Any other input gives 1.0.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Core.Views {
    public class OpacityConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            try {
                // The unboxing cast throws for null or for any non-bool value. The catch turns
                // that into full opacity, 1.0.
                return (bool)value ? 1.0 : 0.4;
            } catch {
                return 1.0;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // Two-way bindings always get back 1.0, whatever the value.
            return 1.0;
        }
    }
}
