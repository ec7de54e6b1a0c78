/*
 * End-to-end tests that start the app from a fresh install through Phone.StartApp, drive its text
 * screen by typing into numbered entries and tapping numbered items, and check both the screen and
 * the Gateway server's state. The app answers on other threads, so every expected screen is polled
 * with Phone.WaitFor rather than read at once.
 */
using Core;
using Core.Droid.Services;
using Core.Models;
using Gateway;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Tests
{
	public class AppTests
	{
		[Fact]
		public void EmptyFieldGivesTheAlert()
		{
			Phone.StartApp();
			Phone.WaitFor(() => Phone.Screen.Contains("=== Log in ==="), "the login page");
			// The password is a single space; the expected alert is the app's own text, not the
			// server's refusal, so a whitespace-only field counts as unfilled.
			Phone.LogIn("ACT-1001", "blue", "alice", " ");
			Phone.WaitFor(() => Phone.Screen.Contains("!!! Login failed\n    Please fill in every field."), "the alert");
			// Typing "1" taps the alert's only button; no "!!!" dialog marker should remain
			// afterwards.
			TextScreen.Current.Execute("1");
			Assert.DoesNotContain("!!!", Phone.Screen);
		}

		[Fact]
		public void WrongPasswordGivesTheServersRefusal()
		{
			Phone.StartApp();
			Phone.LogIn("ACT-1001", "blue", "alice", "not-the-password");
			// This is the Message the Gateway's Login returns when no account matches all four
			// fields, shown as the alert body.
			Phone.WaitFor(() => Phone.Screen.Contains("!!! Login failed\n    The user name, password, activation code or security answer is wrong."), "the refusal");
			Assert.Contains("=== Log in ===", Phone.Screen);
			// Dismisses the refusal so no dialog stays open on the screen.
			TextScreen.Current.Execute("1");
		}

		[Fact]
		public void LogInShowsTheDashboardAndLogOutEndsTheSession()
		{
			Phone.StartApp();
			// Sessions is the singleton the Gateway registers, so the test reads its open tokens
			// directly; the Gateway is built once per run, so Assert.Single needs no other test to
			// leave a session open.
			var sessions = (Sessions)Phone.Gateway.Services.GetService(typeof(Sessions));
			Phone.LogIn("ACT-1001", "blue", "alice", "wonderland");
			// The dashboard loads RegCardAppWaiting, whose title names the user only while the
			// session token is still in Sessions.
			Phone.WaitFor(() => Phone.Screen.Contains("[web page: Registration card of alice: waiting for the app]"), "the dashboard");
			Assert.Contains("=== Dashboard ===", Phone.Screen);
			Assert.Contains("--- menu ---", Phone.Screen);
			Assert.Single(sessions);

			Phone.Use("(Log out)");
			Phone.WaitFor(() => Phone.Screen.Contains("!!! Log out\n    Are you sure you want to log out?"), "the question");
			TextScreen.Current.Execute("1");
			Phone.WaitFor(() => Phone.Screen.Contains("=== Log in ===") && Phone.Screen.Contains("You have logged out."), "the login page");
			// Logout removed the token through TryRemove.
			Assert.Empty(sessions);

			var config = DependencyService.Get<IConfig>();
			// The saved credentials keep the activation code but lose the password, and the login
			// page shows the kept code.
			var saved = new AccountStore().Get<IdentityModel>(config.UserCredsKey, config.ServiceId);
			Assert.Equal("ACT-1001", saved.ActivationCode);
			Assert.True(string.IsNullOrEmpty(saved.Password));
			Assert.Contains("[1] Activation code: ACT-1001", Phone.Screen);
		}
	}
}
