using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Core;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Android.App;
using Core.Droid.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Starts Forms and the services as a head does, with the app's files in a fresh folder.
	/// </summary>
	static class Phone
	{
		static Phone()
		{
			var home = Path.Combine(Path.GetTempPath(), "idprotect-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(home);
			Environment.SetEnvironmentVariable("HOME", home);
			TextScreen.Current.Out = TextWriter.Null;
		}

		public static void Start()
		{
			Forms.Init(new Activity(), null);
			AppHelper.SetIoc();
		}

		static WebApplication gateway;

		/// <summary>
		/// The Gateway stand-in, started once on a free port, and its URL.
		/// </summary>
		public static WebApplication Gateway
		{
			get
			{
				if (gateway == null)
				{
					gateway = global::Gateway.GatewayServer.Build("http://127.0.0.1:0/Gateway.svc");
					gateway.StartAsync().GetAwaiter().GetResult();
					GatewayUrl = gateway.Services.GetService(typeof(IServer)) is IServer server
						? server.Features.Get<IServerAddressesFeature>().Addresses.First() + "/Gateway.svc" : null;
				}
				return gateway;
			}
		}

		public static string GatewayUrl { get; private set; }

		/// <summary>
		/// Starts the app as a head does, pointed at the Gateway stand-in; freshInstall drops
		/// what an earlier run saved.
		/// </summary>
		public static void StartApp(bool freshInstall = true)
		{
			var store = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create), ".idprotect");
			if (freshInstall && Directory.Exists(store))
				Directory.Delete(store, true);
			Start();
			var gatewayReady = Gateway;
			MainThread.Invoke(() =>
			{
				new FormsApplicationActivity().LoadApplication(Syvator.IDProtect.App.Create());
				return 0;
			});
			((BaseConfig)DependencyService.Get<IConfig>()).BaseUrl = GatewayUrl;
		}

		/// <summary>
		/// Types into the entry, or taps the item, shown on the screen with this text.
		/// </summary>
		public static void Use(string shown, string typed = "")
		{
			var match = Regex.Match(Screen, @"^\[(\d+)\] " + Regex.Escape(shown), RegexOptions.Multiline);
			if (!match.Success)
				throw new InvalidOperationException(shown + " is not on the screen:\n" + Screen);
			TextScreen.Current.Execute(match.Groups[1].Value + " " + typed);
		}

		public static void LogIn(string activationCode, string securityAnswer, string userName, string password)
		{
			Use("Activation code:", activationCode);
			Use("Security answer:", securityAnswer);
			Use("User name:", userName);
			Use("Password:", password);
			Use("(Log in)");
		}

		public static string Screen => TextScreen.Current.Text;

		public static void WaitFor(Func<bool> condition, string what)
		{
			var deadline = DateTime.UtcNow.AddSeconds(20);
			while (!condition())
			{
				if (DateTime.UtcNow > deadline)
					throw new TimeoutException("Timed out waiting for " + what + ". Screen:\n" + Screen);
				Thread.Sleep(20);
			}
		}
	}
}
