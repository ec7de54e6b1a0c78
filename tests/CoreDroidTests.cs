/*
 * Tests of the Android-side services resolved through DependencyService after Phone.Start: the
 * loading service, whose overlay appears on the text screen as "*** text ***", and the location
 * service, fed by the Geolocator's GEOLOCATOR_POSITION setting.
 */
using System;
using Core;
using Core.Droid.Services;
using Core.Services;
using Xamarin.Forms;
using Xunit;

namespace Tests
{
	public class CoreDroidTests
	{
		[Fact]
		public void LoadingServiceShowsAndHidesTheOverlay()
		{
			Phone.Start();
			var loading = DependencyService.Get<ILoadingService>();
			loading.Show("Checking your identity");
			Phone.WaitFor(() => Phone.Screen.Contains("*** Checking your identity ***"), "the overlay");
			loading.Hide();
			Phone.WaitFor(() => !Phone.Screen.Contains("Checking your identity"), "the overlay to go");
		}

		[Fact]
		public void LocationServiceReportsTheDeviceFix()
		{
			Phone.Start();
			var service = DependencyService.Get<ILocationService>();
			Assert.IsType<LocationService>(service);
			Location updated = null;
			service.OnLocationUpdated += (sender, location) => updated = location;
			// Set after subscribing so the next timer tick reports it; the finally block clears it
			// so later tests find no fix.
			Environment.SetEnvironmentVariable("GEOLOCATOR_POSITION", "51.5,-0.12");
			try
			{
				Phone.WaitFor(() => updated != null, "a location update");
				Assert.Equal(new Location(51.5, -0.12), updated);
				Assert.Same(updated, service.GetLocation());
				// Either location being null gives -1.
				Assert.Equal(-1, service.getDistanceBetween(updated, null));
				Assert.Equal(-1, service.getDistanceBetween(null, updated));
				// London to Paris is about 213 miles along the great circle, so this range fits a
				// result in miles.
				Assert.InRange(service.getDistanceBetween(updated, new Location(48.86, 2.35)), 200, 220);
			}
			finally
			{
				Environment.SetEnvironmentVariable("GEOLOCATOR_POSITION", null);
			}
		}
	}
}
