// IConfig resolves to the app's configuration.
[assembly: Xamarin.Forms.Dependency(typeof(Syvator.IDProtect.IDProtectConfig))]
