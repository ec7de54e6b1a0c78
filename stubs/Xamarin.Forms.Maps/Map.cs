// Stand-in for Xamarin.Forms.Maps (package not served): only what Core's ExtendedMapView calls.
// The map draws nothing; it keeps its pins and the region it was moved to.
using System;
using System.Collections.ObjectModel;

namespace Xamarin.Forms.Maps
{
	public enum MapType
	{
		Street,
		Satellite,
		Hybrid
	}

	public enum PinType
	{
		Generic,
		Place
	}

	public struct Position
	{
		public Position(double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public double Latitude { get; }

		public double Longitude { get; }
	}

	public class MapSpan
	{
		public MapSpan(Position center, double latitudeDegrees, double longitudeDegrees)
		{
			Center = center;
			LatitudeDegrees = latitudeDegrees;
			LongitudeDegrees = longitudeDegrees;
		}

		public Position Center { get; }

		public double LatitudeDegrees { get; }

		public double LongitudeDegrees { get; }
	}

	public class Pin
	{
		public Position Position { get; set; }

		public string Label { get; set; }

		public string Address { get; set; }

		public PinType Type { get; set; }

		public event EventHandler Clicked;

		/// <summary>
		/// What a tap on the pin does: raises Clicked.
		/// </summary>
		public void SendTap()
		{
			Clicked?.Invoke(this, EventArgs.Empty);
		}
	}

	public class Map : View
	{
		public bool IsShowingUser { get; set; }

		public bool HasZoomEnabled { get; set; }

		public MapType MapType { get; set; }

		public ObservableCollection<Pin> Pins { get; } = new ObservableCollection<Pin>();

		public MapSpan VisibleRegion { get; private set; }

		public void MoveToRegion(MapSpan mapSpan)
		{
			VisibleRegion = mapSpan;
		}
	}
}
