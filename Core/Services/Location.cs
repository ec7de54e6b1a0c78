/*
 * A mutable latitude and longitude pair implementing ILocation, with value equality against any
 * ILocation implementation.
 */
namespace Core.Services
{
	public class Location : ILocation
	{
		public Location()
		{
			
		}

		public Location(ILocation source)
		{
			Latitude = source.Latitude;
			Longitude = source.Longitude;
		}

		public Location(double lat, double lng)
		{
			Latitude = lat;
			Longitude = lng;
		}

		public double Latitude { get; set;}

		public double Longitude { get; set; }

		public override string ToString ()
		{
			return string.Format ("[Location: Latitude={0}, Longitude={1}]", Latitude, Longitude);
		}

		public bool IsValid
		{
			// Only the exact point 0,0 counts as invalid.
			get { return Latitude != 0 || Longitude != 0;}
		}

		public override bool Equals (object obj)
		{
			var cast = obj as ILocation;
			if (cast == null)
				return false;
			// Coordinates are compared as exact doubles, with no tolerance.
			return (Latitude == cast.Latitude && Longitude == cast.Longitude);
		}

		public override int GetHashCode()
		{
			// Sums both hashes, so locations that are equal here always hash equally.
			return Latitude.GetHashCode () + Longitude.GetHashCode ();
		}
	
	}
}
