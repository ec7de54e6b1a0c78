/*
 * A View that only stores bindable line settings. Color defaults to black, Thickness to 1 on every
 * side and the pixel-measure flag to true. The four flags choosing which edges to draw all default
 * to false.
 */
using Xamarin.Forms;

namespace Core.Views
{
	public class Line : View
	{
		public static readonly BindableProperty ColorProperty = BindableProperty.Create ("Color", typeof(Color), typeof(Line), Color.Black);
		/// <summary>
		/// The generic overloads take the property name from the lambda, and ColorProperty names
		/// its property as a string.
		/// </summary>
		public static readonly BindableProperty UsePixelMeasureProperty = BindableProperty.Create<Line, bool> (p => p.UsePixelMeasure, true);
		/// <summary>
		/// Thickness(1) sets left, top, right and bottom all to 1.
		/// </summary>
		public static readonly BindableProperty ThicknessProperty = BindableProperty.Create<Line, Thickness> (p => p.Thickness, new Thickness(1));
		public static readonly BindableProperty DrawLeftProperty = BindableProperty.Create<Line, bool> (p => p.DrawLeft, false);
		public static readonly BindableProperty DrawBottomProperty = BindableProperty.Create<Line, bool> (p => p.DrawBottom, false);
		public static readonly BindableProperty DrawTopProperty = BindableProperty.Create<Line, bool> (p => p.DrawTop, false);
		public static readonly BindableProperty DrawRightProperty = BindableProperty.Create<Line, bool> (p => p.DrawRight, false);
	
	
		public Color Color
		{
			get { return (Color)GetValue (ColorProperty); }
			set { SetValue (ColorProperty, value); }
		}

		/// <summary>
		/// Defaults to true, unlike the four Draw flags.
		/// </summary>
		public bool UsePixelMeasure {
			get { return (bool)GetValue (UsePixelMeasureProperty); }
			set { SetValue (UsePixelMeasureProperty, value); }
		}

		public Thickness Thickness
		{
			get { return (Thickness)GetValue (ThicknessProperty); }
			set { SetValue (ThicknessProperty, value); }
		}

		public bool DrawLeft
		{
			get { return (bool)GetValue (DrawLeftProperty); }
			set { SetValue (DrawLeftProperty, value); }
		}

		public bool DrawBottom
		{
			get { return (bool)GetValue (DrawBottomProperty); }
			set { SetValue (DrawBottomProperty, value); }
		}

		public bool DrawTop
		{
			get { return (bool)GetValue (DrawTopProperty); }
			set { SetValue (DrawTopProperty, value); }
		}

		public bool DrawRight
		{
			get { return (bool)GetValue (DrawRightProperty); }
			set { SetValue (DrawRightProperty, value); }
		}
		public Line ()
		{
		}
	}
}
