/*
 * Plain data models. One is an identity record that requires all four fields to be non-blank. The
 * other is a postal-code lookup result that converts to a Location and reports whether it is
 * usable.
 */
using Core.Services;

namespace Core.Models
{
	public class IdentityModel
	{
		public string ActivationCode { get; set; }
		public string SecurityAnswer { get; set; }
		public string UserName { get; set; }
		public string Password { get; set; }

		public bool HasGoodInfo()
		{
			return !string.IsNullOrWhiteSpace (ActivationCode) 
			&& !string.IsNullOrWhiteSpace (SecurityAnswer)
			&& !string.IsNullOrWhiteSpace (UserName)
			&& !string.IsNullOrWhiteSpace (Password)
			;
		}
	}

	public class PostalCodeLocation
	{
		public double Lat { get; set;}
		public double Lng { get; set; }
		public string City { get; set; }
		public string Region { get; set;}
	}

	public class LocationModel
	{
		public bool Found { get; set; }
		public PostalCodeLocation Location { get; set;}

		public Core.Services.Location GetLocation()
		{
			// A result without coordinates yields null rather than a Location at 0,0.
			if (Location == null)
				return null;
			return new Core.Services.Location (Location.Lat, Location.Lng);
		}

		public bool IsValid
		{
			// A latitude of exactly 0 counts as no result, even when Found is true.
			get { return (Found && Location != null && Location.Lat != 0); }
		}
	}
}
