// Stand-in for the Android launcher: does what Android does when the app icon is tapped (creates
// the head's main launcher activity and calls OnCreate), after starting the Gateway stand-in at
// the setting GATEWAY_URL and pointing the app's config at it; then passes typed lines to the
// text screen. Usage: Launcher HWIDProtect|IDProtect
using System;
using System.Reflection;
using Core;
using Gateway;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

public static class Launcher
{
	public static int Main(string[] args)
	{
		if (args.Length != 1 || (args[0] != "HWIDProtect" && args[0] != "IDProtect"))
		{
			Console.Error.WriteLine("Usage: Launcher HWIDProtect|IDProtect");
			return 2;
		}
		var url = Environment.GetEnvironmentVariable("GATEWAY_URL") ?? GatewayServer.DefaultUrl;
		var gateway = GatewayServer.Build(url);
		gateway.StartAsync().GetAwaiter().GetResult();
		ActivityLauncher.Launch(Assembly.Load(args[0] + ".Droid"));
		((BaseConfig)DependencyService.Get<IConfig>()).BaseUrl = url;
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			TextScreen.Current.Execute(line);
		gateway.StopAsync().GetAwaiter().GetResult();
		return 0;
	}
}
