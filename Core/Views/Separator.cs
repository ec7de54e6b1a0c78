/*
 * A thin horizontal line view. The constructor builds an inner ContentView one unit high, filled
 * with Color, and pads it on the left by SpacingBefore and on the right by SpacingAfter. After
 * that, only changes to those two spacing properties update anything, by recomputing the padding.
 * The inner view's colour and height are set once, at construction.
 */
namespace Core.Views
{
	using Xamarin.Forms;

	public class Separator : ContentView
	{
		/// <summary>
		/// The CLR setter is private, so outside code cannot assign this through the property; it
		/// defaults to Horizontal.
		/// </summary>
		public static readonly BindableProperty OrientationProperty = BindableProperty.Create(
		   "Orientation", typeof(SeparatorOrientation), typeof(Separator), SeparatorOrientation.Horizontal);

		public SeparatorOrientation Orientation
		{
			get { return (SeparatorOrientation)this.GetValue(OrientationProperty); }
			private set { this.SetValue(OrientationProperty, value); }
		}

		public static readonly BindableProperty ColorProperty = BindableProperty.Create(
			"Color", typeof(Color), typeof(Separator), Color.FromHex("#DBDBDB"));

		public Color Color
		{
			get { return (Color)this.GetValue(ColorProperty); }
			set { this.SetValue(ColorProperty, value); }
		}

		/// <summary>
		/// Becomes the left padding around the line; the default is 1.
		/// </summary>
		public static readonly BindableProperty SpacingBeforeProperty = BindableProperty.Create(
			"SpacingBefore", typeof(double), typeof(Separator), 1.0d);

		public double SpacingBefore
		{
			get { return (double)this.GetValue(SpacingBeforeProperty); }
			set { this.SetValue(SpacingBeforeProperty, value); }
		}

		/// <summary>
		/// Becomes the right padding around the line; the default is 1.
		/// </summary>
		public static readonly BindableProperty SpacingAfterProperty = BindableProperty.Create(
			"SpacingAfter", typeof(double), typeof(Separator), 1.0d);

		public double SpacingAfter
		{
			get { return (double)this.GetValue(SpacingAfterProperty); }
			set { this.SetValue(SpacingAfterProperty, value); }
		}

		public static readonly BindableProperty ThicknessProperty = BindableProperty.Create(
			"Thickness", typeof(double), typeof(Separator), 1.0d);

		public double Thickness
		{
			get { return (double)this.GetValue(ThicknessProperty); }
			set { this.SetValue(ThicknessProperty, value); }
		}

		public static readonly BindableProperty StrokeTypeProperty = BindableProperty.Create(
			"StrokeType", typeof(StrokeType), typeof(Separator), StrokeType.Solid);

		public StrokeType StrokeType
		{
			get { return (StrokeType)this.GetValue(StrokeTypeProperty); }
			set { this.SetValue(StrokeTypeProperty, value); }
		}

		public Separator()
		{
			// No setter has run yet, so these read the defaults, giving padding 1 on the left and
			// right and 0 on the top and bottom.
			this.Padding = new Xamarin.Forms.Thickness(this.SpacingBefore, 0, this.SpacingAfter, 0);
			// The colour is copied here once, and the height is the literal 1.
			this.Content = new ContentView { BackgroundColor = this.Color, HeightRequest = 1, HorizontalOptions = LayoutOptions.FillAndExpand };
		}

		protected override void OnPropertyChanged(string propertyName)
		{
			// The base call comes first so bindings and the PropertyChanged event still fire for
			// every property.
			base.OnPropertyChanged(propertyName);

			// Matches the registered names of the spacing properties; for example, setting
			// SpacingBefore to 8 while SpacingAfter stays 1 gives left padding 8 and right padding
			// 1.
			if (SpacingBeforeProperty.PropertyName.Equals(propertyName) || SpacingAfterProperty.PropertyName.Equals(propertyName))
			{
				this.Padding = new Xamarin.Forms.Thickness(this.SpacingBefore, 0, this.SpacingAfter, 0);
			}
		}
	}
}
