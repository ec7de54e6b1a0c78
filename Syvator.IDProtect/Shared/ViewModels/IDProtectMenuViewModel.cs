/*
 * Menu commands replace the flyout's detail page with the dashboard or the log and close the menu;
 * logout asks for confirmation first.
 */
using System.Windows.Input;
using Core;
using Xamarin.Forms;

namespace Syvator.Shared.Forms.ViewModels
{
	public class IDProtectMenuViewModel : CoreViewModel
	{
		public IDProtectMenuViewModel()
		{
			Title = L("options");
		}

		public ICommand DashboardCommand
		{
			get { return GetCommand(() => ShowDetail(AppBase.Context.CreatePage<DashboardViewModel>())); }
		}

		public ICommand LogCommand
		{
			get { return GetCommand(() => ShowDetail(new LoggingPage { Title = "Log" })); }
		}

		public ICommand LogoutCommand
		{
			get { return GetCommand(Logout); }
		}

		static void ShowDetail(Page page)
		{
			// Assumes MainPage is a FlyoutPage, as CreateMenuPage sets it; any other page makes
			// this cast throw.
			var menu = (FlyoutPage)Application.Current.MainPage;
			menu.Detail = new ExtendedNavigationPage(page);
			menu.IsPresented = false;
		}

		async void Logout()
		{
			if (await DisplayYesNoQuestion("logoutTitle", "logoutWarning"))
				AppBase.Context.LogOut("You have logged out.");
		}
	}
}
