/*
 * Label that switches to the FontAwesome font family, on iOS only.
 */
namespace Core.Views
{
	using Xamarin.Forms;

	public class IconLabel : Label
	{
		public IconLabel()
		{
			if (Device.OS == TargetPlatform.iOS)
			{
				this.FontFamily = "FontAwesome";
			}
		}
	}
}
