/*
 * Shows and hides a black-masked Android progress overlay, with each call posted to the UI thread.
 */
using AndroidHUD;

namespace Core.Droid
{
	public class LoadingService : ILoadingService
	{
		public LoadingService()
		{
		}

		public void Show(string message = "")
		{
			// This lets callers on background threads use it.
			Xamarin.Forms.Device.BeginInvokeOnMainThread(() => AndHUD.Shared.Show(Xamarin.Forms.Forms.Context, message,
				maskType: MaskType.Black));
		}

		public void Hide()
		{
			Xamarin.Forms.Device.BeginInvokeOnMainThread(() => AndHUD.Shared.Dismiss(Xamarin.Forms.Forms.Context));
		}
	}
}
