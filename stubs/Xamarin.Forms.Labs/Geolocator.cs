// Stand-in for the Android Geolocator of Xamarin.Forms.Labs.Droid (a device, not served). Its
// position comes from the environment variable GEOLOCATOR_POSITION, holding "lat,lon"; with none
// set the device has no fix.
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Labs.Services.Geolocation;

namespace Xamarin.Forms.Labs.Droid.Services.Geolocation
{
	public class Geolocator
	{
		public const string PositionSetting = "GEOLOCATOR_POSITION";

		Timer timer;
		Position lastReported;

		public event EventHandler<PositionEventArgs> PositionChanged;

		public double DesiredAccuracy { get; set; }

		public bool IsGeolocationAvailable { get { return true; } }

		public bool IsGeolocationEnabled { get { return true; } }

		/// <summary>
		/// Reads the device's fix now and every minTime milliseconds, and raises PositionChanged
		/// for the first fix and whenever it has moved at least minDistance meters.
		/// </summary>
		public void StartListening(int minTime, double minDistance)
		{
			timer = new Timer(_ =>
			{
				var pos = ReadFix();
				if (pos == null)
					return;
				if (lastReported != null && lastReported.DistanceFrom(pos) * 1609.344 < minDistance)
					return;
				lastReported = pos;
				PositionChanged?.Invoke(this, new PositionEventArgs(pos));
			}, null, 0, minTime);
		}

		/// <summary>
		/// The current fix, or null when the device has none.
		/// </summary>
		public Task<Position> GetPositionAsync(int timeout)
		{
			return Task.FromResult(ReadFix());
		}

		static Position ReadFix()
		{
			var parts = (Environment.GetEnvironmentVariable(PositionSetting) ?? "").Split(',');
			double lat, lon;
			if (parts.Length != 2
				|| !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
				|| !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out lon))
				return null;
			return new Position { Latitude = lat, Longitude = lon };
		}
	}
}
