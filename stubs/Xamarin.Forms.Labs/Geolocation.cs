// Stand-in for Xamarin.Forms.Labs.Services.Geolocation (package not served): a position, its
// change event and the distance between two positions.
using System;

namespace Xamarin.Forms.Labs.Services.Geolocation
{
	public class Position
	{
		public double Latitude { get; set; }

		public double Longitude { get; set; }

		/// <summary>
		/// Great-circle distance to another position, in miles.
		/// </summary>
		public double DistanceFrom(Position other)
		{
			const double earthRadiusMiles = 3958.8;
			double dLat = ToRadians(other.Latitude - Latitude);
			double dLon = ToRadians(other.Longitude - Longitude);
			double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
				Math.Cos(ToRadians(Latitude)) * Math.Cos(ToRadians(other.Latitude)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
			return earthRadiusMiles * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
		}

		static double ToRadians(double degrees)
		{
			return degrees * Math.PI / 180;
		}
	}

	public class PositionEventArgs : EventArgs
	{
		public PositionEventArgs(Position position)
		{
			Position = position;
		}

		public Position Position { get; private set; }
	}
}
