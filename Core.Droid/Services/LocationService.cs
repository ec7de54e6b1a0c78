/*
 * Tracks the device position through a geolocator and keeps the latest fix. The constructor starts
 * listening for position changes and also makes one background request. Both paths feed
 * updateLocation, which stores the fix and raises OnLocationUpdated. GetLocation returns null
 * until a first fix arrives.
 */
using Core.Logging;
using Core.Services;
using Xamarin.Forms.Labs.Services.Geolocation;
using Xamarin.Forms.Labs.Droid.Services.Geolocation;
using System.Threading.Tasks;

namespace Core.Droid.Services
{
	public class LocationService : ILocationService
	{
		/// <summary>
		/// Holds the last constructed service. Each constructor overwrites it, and Init and
		/// Instance build one only while it is null.
		/// </summary>
		static LocationService instance;

		/// <summary>
		/// Raised when a new device location is received
		/// </summary>
		public event System.EventHandler<Core.Services.Location> OnLocationUpdated;

		/// <summary>
		/// Returns if the device can receive GPS data
		/// </summary>
		public bool IsServiceAvailable { get; private set; }

		Geolocator locator;

		private Core.Services.Location lastLocation;

		public LocationService()
		{
			instance = this;

			locator = new Geolocator { DesiredAccuracy = 10 }; // 10 meters
			IsServiceAvailable = locator.IsGeolocationAvailable && locator.IsGeolocationEnabled;
			locator.PositionChanged += HandlePositionChanged;
			// Updates come at most every 10 seconds, and only after at least 30 metres of
			// movement.
			locator.StartListening(10000, 30); // minTime - 10 sec, minDistance - 30 m

			// Makes a one-off 10-second request on a background task, so a fix can arrive before
			// the first listener update.
			Task.Run(async () =>
				{
					Position pos = await locator.GetPositionAsync(10000); // for 10 sec
					if (pos != null)
						updateLocation(pos);
				});
			Logger.Trace("here we goes");
		}

		void HandlePositionChanged(object sender, PositionEventArgs e)
		{
			Logger.Trace("got me a location");
			updateLocation(e.Position);
		}

		void updateLocation(Position p)
		{
			if (p != null)
			{
				lastLocation = new Core.Services.Location(p.Latitude, p.Longitude);
				if (OnLocationUpdated != null)
					OnLocationUpdated.Invoke(this, lastLocation);
			}
		}

		/// <summary>
		/// Returns the most fresh device location
		/// </summary>
		public Core.Services.Location GetLocation()
		{
			return lastLocation;
		}

		public void Init()
		{
			if (instance == null)
			{
				instance = new LocationService();
			}
		}

		public static LocationService Instance
		{
			get 
			{
				if (instance == null)
				{
					instance = new LocationService();
				}

				return instance; 
			}
		}

		public double getDistanceBetween(Core.Services.Location loc1, Core.Services.Location loc2)
		{
			if ((loc1 == null) || (loc2 == null))
			{
				// Returns -1 when either location is null, a value no real distance can take.
				return -1;
			}
			else
			{
				Position ourPosition = new Position
				{
					Latitude = loc1.Latitude,
					Longitude = loc1.Longitude
				};
				
				Position theirPosition = new Position
				{
					Latitude = loc2.Latitude,
					Longitude = loc2.Longitude
				};
				
				return ourPosition.DistanceFrom(theirPosition);
			}
		}

	}
}
