using Xamarin.Forms;

namespace Syvator.IDProtect.Views
{
	/// <summary>
	/// The Gateway's registration card page, shown while the app waits for the card; on Android
	/// ExtendedWebViewRenderer shows the loading overlay while it loads.
	/// </summary>
	public class RegCardAppWaitingPage : WebView
	{
	}
}
