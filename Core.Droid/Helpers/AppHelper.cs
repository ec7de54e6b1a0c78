using Core.Droid.Services;
using Core.Services;
using Xamarin.Forms;

namespace Core.Droid.Helpers
{
	public static class AppHelper
	{
		/// <summary>
		/// Registers the Android implementations of the services Core and the app resolve.
		/// </summary>
		public static void SetIoc()
		{
			DependencyService.Register<IAccountStore, AccountStore>();
			DependencyService.Register<ILocalize, Localize>();
			DependencyService.Register<ILoadingService, LoadingService>();
			DependencyService.Register<ILocationService, LocationService>();
			DependencyService.Register<IHttpService, HttpService>();
		}
	}
}
