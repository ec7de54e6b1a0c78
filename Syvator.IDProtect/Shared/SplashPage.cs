/*
 * A page titled IDProtect that shows the localized loading text.
 */
using Xamarin.Forms;

namespace Syvator.Shared.Forms
{
	public class SplashPage : ContentPage
	{
		public SplashPage()
		{
			Title = "IDProtect";
			Content = new Label { Text = Core.CoreViewModel.L("loading") };
		}
	}
}
