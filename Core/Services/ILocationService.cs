/*
 * Contract for a location source with updates, availability, initialization and distance between
 * points.
 */
using System;

namespace Core.Services
{
	public interface ILocationService
	{
		event EventHandler<Location> OnLocationUpdated;

		bool IsServiceAvailable { get; }

		Location GetLocation();

		void Init();

		double getDistanceBetween(Location loc1, Location loc2);
	}
}
