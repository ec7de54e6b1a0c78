/*
 * A TabbedPage carrying a bindable colour for the selected tab background, transparent by default;
 * only the value is stored here, with no drawing code.
 */
using Xamarin.Forms;

namespace Core
{
    public class ExtendedTabbedPage : TabbedPage
    {
        public static readonly BindableProperty SelectedBackgroundColorProperty =
        BindableProperty.Create<ExtendedTabbedPage, Color>(p => p.SelectedBackgroundColor, Color.Transparent);

        public ExtendedTabbedPage()
        {
        }

        public Color SelectedBackgroundColor
        {
            get { return (Color)GetValue(SelectedBackgroundColorProperty); }
            set { SetValue(SelectedBackgroundColorProperty, value); }
        }
    }
}
