using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// A bare View that only stores bindable drawing values: background, border color, thickness,
	/// corner radius, LeftColor and LeftColorWidth. Colors default to transparent and numbers to 0.
	/// </summary>
	public class ExtendedView : View
	{
		public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create ("BackgroundColor", typeof(Color), typeof(ExtendedView), Color.Transparent);
		public static readonly BindableProperty BorderColorProperty = BindableProperty.Create ("BorderColor", typeof(Color), typeof(ExtendedView), Color.Transparent);
		public static readonly BindableProperty BorderThicknessProperty = BindableProperty.Create ("BorderThickness", typeof(int), typeof(ExtendedView), default(int));
		public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create ("CornerRadius", typeof(int), typeof(ExtendedView), default(int));
		public static readonly BindableProperty LeftColorWidthProperty = BindableProperty.Create ("LeftColorWidth", typeof(int), typeof(ExtendedView), default(int));
		public static readonly BindableProperty LeftColorProperty = BindableProperty.Create ("LeftColor", typeof(Color), typeof(ExtendedView), Color.Transparent);

		/// <summary>
		/// This BackgroundColor hides the inherited VisualElement.BackgroundColor. Code holding the
		/// object as a View or VisualElement reaches the base property instead.
		/// </summary>
		public Color BackgroundColor
		{
			get {return (Color)GetValue(BackgroundColorProperty);}
			set { SetValue(BackgroundColorProperty, value);}
		}

		public Color BorderColor
		{
			get {return (Color)GetValue(BorderColorProperty);}
			set { SetValue(BorderColorProperty, value);}
		}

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

		/// <summary>
		/// An int, so widths are whole units only.
		/// </summary>
		public int LeftColorWidth 
		{
			get {return (int)GetValue(LeftColorWidthProperty);}
			set { SetValue(LeftColorWidthProperty, value);}
		}

		public Color LeftColor
		{
			get {return (Color)GetValue(LeftColorProperty);}
			set { SetValue(LeftColorProperty, value);}
		}

		public ExtendedView()
		{
			
		}
	}
}
