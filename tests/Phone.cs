using System;
using System.IO;
using System.Threading;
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
