/*
 * Holds the login form's fields, filled from the saved identity, and runs the login when
 * LoginCommand fires. Login checks the entered values, calls SyvatorAPI while the loading
 * indicator is shown, and on success copies the values into AppBase's identity, saves it and calls
 * AfterLogin. Each failure ends in an alert, and any exception is logged first.
 */
using System;
using System.Windows.Input;
using Core;
using Core.Logging;
using Core.Models;
using Syvator.Shared.Forms.Models;
using Xamarin.Forms;

namespace Syvator.Shared.Forms.ViewModels
{
	public class LoginViewModel : CoreViewModel
	{
		string activationCode, securityAnswer, userName, password, message;

		public LoginViewModel()
		{
			Title = L("login");
			var identity = AppBase.Context.Identity;
			activationCode = identity.ActivationCode;
			securityAnswer = identity.SecurityAnswer;
			userName = identity.UserName;
			password = identity.Password;
			// A message left for the login page, such as the reason for a logout, shows once.
			message = AppBase.Context.PassableMessage;
			AppBase.Context.PassableMessage = null;
		}

		public string ActivationCode
		{
			get { return activationCode; }
			set { SetProperty(ref activationCode, value, "ActivationCode"); }
		}

		public string SecurityAnswer
		{
			get { return securityAnswer; }
			set { SetProperty(ref securityAnswer, value, "SecurityAnswer"); }
		}

		public string UserName
		{
			get { return userName; }
			set { SetProperty(ref userName, value, "UserName"); }
		}

		public string Password
		{
			get { return password; }
			set { SetProperty(ref password, value, "Password"); }
		}

		public string Message
		{
			get { return message; }
			set { SetProperty(ref message, value, "Message"); }
		}

		public ICommand LoginCommand
		{
			get { return GetCommand(Login); }
		}

		async void Login()
		{
			// buttonLock and isButtonClicked drop repeated taps while a login is running; the flag
			// is cleared in finally once this run ends.
			lock (buttonLock)
			{
				if (isButtonClicked)
					return;
				isButtonClicked = true;
			}
			try
			{
				var identity = new IdentityModel { ActivationCode = ActivationCode, SecurityAnswer = SecurityAnswer, UserName = UserName, Password = Password };
				if (!identity.HasGoodInfo())
				{
					await DisplayAlert("loginErrorTitle", "loginError");
					return;
				}
				var loading = DependencyService.Get<ILoadingService>();
				LoginResponse response;
				loading.Show(L("loading"));
				try
				{
					response = await SyvatorAPI.Instance.LoginUser(identity);
				}
				finally
				{
					// Hide runs in finally so the indicator goes away even when the request
					// throws.
					loading.Hide();
				}
				// On failure the server's own message is shown and the form keeps its values for
				// another try.
				if (!response.Success)
				{
					await DisplayAlert(L("loginErrorTitle"), response.Message, L("alertOK"), true);
					return;
				}
				// The saved identity object is updated field by field rather than replaced, since
				// Identity has no setter.
				var app = AppBase.Context;
				app.Identity.ActivationCode = identity.ActivationCode;
				app.Identity.SecurityAnswer = identity.SecurityAnswer;
				app.Identity.UserName = identity.UserName;
				app.Identity.Password = identity.Password;
				app.SaveAccountInfo();
				app.AfterLogin();
			}
			catch (Exception e)
			{
				Logger.LogException(e, "Login");
				await DisplayAlert("loginErrorTitle", "errorText");
			}
			finally
			{
				isButtonClicked = false;
			}
		}
	}
}
