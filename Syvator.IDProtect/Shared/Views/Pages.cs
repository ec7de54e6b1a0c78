/*
 * Code-built pages for the login, menu and dashboard view models; AppBase.CreatePage finds each
 * page by its name and sets the view model as BindingContext, so every binding path names a view
 * model property.
 */
using Core;
using Syvator.IDProtect.Views;
using Xamarin.Forms;

namespace Syvator.Shared.Forms.Views
{
	public class LoginPage : ContentPage
	{
		public LoginPage()
		{
			this.SetBinding(TitleProperty, "Title");
			var message = new Label();
			message.SetBinding(Label.TextProperty, "Message");
			var login = new Button { Text = CoreViewModel.L("login") };
			login.SetBinding(Button.CommandProperty, "LoginCommand");
			Content = new StackLayout
			{
				Children = { message, Field("Activation code", "ActivationCode"), Field("Security answer", "SecurityAnswer"),
					Field("User name", "UserName"), Field("Password", "Password", true), login }
			};
		}

		static Entry Field(string placeholder, string path, bool isPassword = false)
		{
			var entry = new Entry { Placeholder = placeholder, IsPassword = isPassword };
			// TwoWay so typing updates the view model, and values loaded from the saved identity
			// fill the field.
			entry.SetBinding(Entry.TextProperty, path, BindingMode.TwoWay);
			return entry;
		}
	}

	public class IDProtectMenuPage : ContentPage
	{
		public IDProtectMenuPage()
		{
			this.SetBinding(TitleProperty, "Title");
			Content = new StackLayout
			{
				Children = { Item(CoreViewModel.L("dashboard"), "DashboardCommand"), Item("Log", "LogCommand"), Item(CoreViewModel.L("logout"), "LogoutCommand") }
			};
		}

		static Button Item(string text, string command)
		{
			var button = new Button { Text = text };
			button.SetBinding(Button.CommandProperty, command);
			return button;
		}
	}

	public class DashboardPage : ContentPage
	{
		public DashboardPage()
		{
			this.SetBinding(TitleProperty, "Title");
			var web = new RegCardAppWaitingPage();
			// The binding gives a URL string; Xamarin.Forms converts it into a UrlWebViewSource,
			// which the renderer loads.
			web.SetBinding(WebView.SourceProperty, "WebPageUrl");
			Content = web;
		}
	}
}
