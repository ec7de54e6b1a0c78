/*
 * A StackLayout that carries bindable internal color, border color, border thickness and corner
 * radius. Colors default to transparent and the numbers to 0, and this code only stores them.
 */
using Xamarin.Forms;

namespace Core.Views
{
	public class ExtendedStackLayout : StackLayout
	{
		public static readonly BindableProperty InternalColorProperty = BindableProperty.Create ("InternalColor", typeof(Color), typeof(ExtendedView), Color.Transparent);
		public static readonly BindableProperty BorderColorProperty = BindableProperty.Create ("BorderColor", typeof(Color), typeof(ExtendedView), Color.Transparent);
		public static readonly BindableProperty BorderThicknessProperty = BindableProperty.Create ("BorderThickness", typeof(int), typeof(ExtendedView), default(int));
		public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create ("CornerRadius", typeof(int), typeof(ExtendedView), default(int));

		public Color InternalColor
		{
			get {return (Color)GetValue(InternalColorProperty);}
			set { SetValue(InternalColorProperty, value);}
		}

		public Color BorderColor
		{
			get {return (Color)GetValue(BorderColorProperty);}
			set { SetValue(BorderColorProperty, value);}
		}

		/// <summary>
		/// BorderThickness and CornerRadius are whole numbers.
		/// </summary>
		public int BorderThickness
		{
			get {return (int)GetValue(BorderThicknessProperty);}
			set { SetValue(BorderThicknessProperty, value);}
		}

		public int CornerRadius
		{
			get {return (int)GetValue(CornerRadiusProperty);}
			set { SetValue(CornerRadiusProperty, value);}
		}

		public ExtendedStackLayout()
		{

		}

	}
}
