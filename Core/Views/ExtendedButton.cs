/*
 * Extends a button with four bindable styling values: a link-style flag, a gradient flag, and top
 * and bottom gradient colours. The class only stores these values, and nothing in it draws them.
 * The flags default to false and the colours to transparent. All four properties bind one-way by
 * default.
 */
using Xamarin.Forms;

namespace Core.Views {
    public class ExtendedButton : Button {
        public ExtendedButton() {}

        public bool IsLinkButton {
            get { return (bool)GetValue(IsLinkButtonProperty); }
            set { SetValue(IsLinkButtonProperty, value); } 
        }
        /// <summary>
        /// The default is false, so a plain button keeps its normal look unless this is set.
        /// </summary>
        public static readonly BindableProperty IsLinkButtonProperty =
            BindableProperty.Create("IsLinkButton", typeof(bool), typeof(ExtendedButton), default(bool), BindingMode.OneWay, null);

        public bool IsGradientBackground {
            get { return (bool)GetValue(IsGradientBackgroundProperty); }
            set { SetValue(IsGradientBackgroundProperty, value); }
        }
        /// <summary>
        /// This is separate from the colour properties. Setting the colours alone does not turn
        /// this flag on.
        /// </summary>
        public static readonly BindableProperty IsGradientBackgroundProperty =
            BindableProperty.Create("IsGradientBackground", typeof(bool), typeof(ExtendedButton), default(bool), BindingMode.OneWay, null);

        public Color TopGradientColor {
            get { return (Color)GetValue(TopGradientColorProperty); }
            set { SetValue(TopGradientColorProperty, value); }
        }
        /// <summary>
        /// Defaults to Color.Transparent. This property is registered with ExtendedView as its
        /// declaring type, not with ExtendedButton.
        /// </summary>
        public static readonly BindableProperty TopGradientColorProperty =
            BindableProperty.Create("TopGradientColor", typeof(Color), typeof(ExtendedView), Color.Transparent, BindingMode.OneWay, null);

        public Color BottomGradientColor {
            get { return (Color)GetValue(BottomGradientColorProperty); }
            set { SetValue(BottomGradientColorProperty, value); }
        }
        /// <summary>
        /// Defaults to Color.Transparent, and it is registered with ExtendedView in the same way as
        /// TopGradientColor.
        /// </summary>
        public static readonly BindableProperty BottomGradientColorProperty =
            BindableProperty.Create("BottomGradientColor", typeof(Color), typeof(ExtendedView), Color.Transparent, BindingMode.OneWay, null);
    }
}
