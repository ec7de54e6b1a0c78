using System;

namespace Core.Services
{
	public interface ILocation
	{
		double Latitude { get; }

		double Longitude { get; }
	}

	/// <summary>
	/// An item shown as a pin on an ExtendedMapView.
	/// </summary>
	public interface IMapLocationInfo : ILocation
	{
		string PinTitle { get; }

		string PinSubTitle { get; }

		Action OnSelected { get; }
	}
}
