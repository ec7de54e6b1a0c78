/*
 * A SwitchCell with a bindable text colour, defaulting to black; it adds no logic, so the colour
 * only takes effect where something reads TextColor.
 */
using Xamarin.Forms;

namespace Core
{
    public class ExtendedSwitchCell : SwitchCell
    {
        public ExtendedSwitchCell()
        {
        }

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create<ExtendedSwitchCell, Color>(p => p.TextColor, Color.Black);
        
        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }
    }
}
