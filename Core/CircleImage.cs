/*
 * An Image subclass adding two bindable properties, border thickness (default 0) and border colour
 * (default white); the class only stores these values and holds no drawing code.
 */
using Xamarin.Forms;

namespace Core
{
    public class CircleImage : Image
    {
        public static readonly BindableProperty BorderThicknessProperty =
            BindableProperty.Create<CircleImage, int>(p => p.BorderThickness, default(int));

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create<CircleImage, Color>(p => p.BorderColor, Color.White);

        public CircleImage()
        {

        }

        public int BorderThickness
        {
            get { return (int)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }
    }
}
