// Stand-in for AndHUD (the loading overlay; not served): the overlay and its message are shown on
// the text screen until dismissed.
using Android.Content;
using Xamarin.Forms.Platform.Android;

namespace AndroidHUD
{
	public enum MaskType
	{
		Black
	}

	public class AndHUD
	{
		public static AndHUD Shared { get; } = new AndHUD();

		public void Show(Context context, string status, MaskType maskType = MaskType.Black)
		{
			TextScreen.Current.ShowOverlay(status);
		}

		public void Dismiss(Context context)
		{
			TextScreen.Current.HideOverlay();
		}
	}
}
