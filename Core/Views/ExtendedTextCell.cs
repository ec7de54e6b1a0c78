/*
 * A TextCell carrying extra bindable appearance settings: background and separator colours,
 * separator padding, a disclosure indicator with an optional image name, and a cell-data style
 * flag. The class only declares these values with their defaults and does no drawing itself. Each
 * value is read and written through GetValue and SetValue on its own static BindableProperty, so
 * any of them can be data-bound.
 */
namespace Core.Views
{
	using Xamarin.Forms;

	public class ExtendedTextCell : TextCell
	{
		/// <summary>
		/// The default is white.
		/// </summary>
		public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create<ExtendedTextCell, Color>(
			p => p.BackgroundColor, Color.White);

		/// <summary>
		/// The default is an opaque light grey, given as RGBA 199, 199, 204 with alpha 255.
		/// </summary>
		public static readonly BindableProperty SeparatorColorProperty = BindableProperty.Create<ExtendedTextCell, Color>(
			p => p.SeparatorColor, Color.FromRgba(199, 199, 204, 255));

		/// <summary>
		/// A parameterless Thickness is zero on all four sides, so by default there is no separator
		/// padding.
		/// </summary>
		public static readonly BindableProperty SeparatorPaddingProperty = BindableProperty.Create<ExtendedTextCell, Thickness>(
			p => p.SeparatorPadding, new Thickness());

		/// <summary>
		/// The disclosure indicator is on by default.
		/// </summary>
		public static readonly BindableProperty ShowDisclosureProperty = BindableProperty.Create<ExtendedTextCell, bool>(
			p => p.ShowDisclosure, true);

		/// <summary>
		/// Defaults to an empty string rather than null.
		/// </summary>
		public static readonly BindableProperty DisclosureImageProperty = BindableProperty.Create<ExtendedTextCell, string>(
			p => p.DisclosureImage, string.Empty);

		/// <summary>
		/// Off by default.
		/// </summary>
		public static readonly BindableProperty UseCellDataStyleProperty = BindableProperty.Create<ExtendedTextCell, bool>(
			p => p.UseCellDataStyle, false);

		public Color BackgroundColor
		{
			get { return (Color)this.GetValue(BackgroundColorProperty); }
			set { this.SetValue(BackgroundColorProperty, value); }
		}

		public Color SeparatorColor
		{
			get { return (Color)this.GetValue(SeparatorColorProperty); }
			set { this.SetValue(SeparatorColorProperty, value); }
		}

		public Thickness SeparatorPadding
		{
			get { return (Thickness)this.GetValue(SeparatorPaddingProperty); }
			set { this.SetValue(SeparatorPaddingProperty, value); }
		}

		public bool ShowDisclosure
		{
			get { return (bool)this.GetValue(ShowDisclosureProperty); }
			set { this.SetValue(ShowDisclosureProperty, value); }
		}

		public string DisclosureImage
		{
			get { return (string)this.GetValue(DisclosureImageProperty); }
			set { this.SetValue(DisclosureImageProperty, value); }
		}

		public bool UseCellDataStyle
		{
			get { return (bool)this.GetValue(UseCellDataStyleProperty); }
			set { this.SetValue(UseCellDataStyleProperty, value); }
		}

		public ExtendedTextCell()
		{
		}
	}
}
