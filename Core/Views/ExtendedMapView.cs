/*
 * A Xamarin.Forms map that turns a bindable Source of location items into place pins and centres
 * itself on one chosen location. Binding-context changes and every property change both run
 * ShowPins. ShowPins rebuilds the whole pin list on the main thread. ZoomToUser picks a location
 * and moves the map to a half-degree region around it. On property changes the zoom runs only when
 * ZoomToLocation is set; on a binding-context change it always runs.
 */
namespace Core.Views
{
	using Core.Logging;
	using Core.Models;
	using Core.Services;

	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;

	using Xamarin.Forms;
	using Xamarin.Forms.Maps;

	public class ExtendedMapView : Map
	{
		public static readonly BindableProperty ShowInfoLinkProperty = BindableProperty.Create<ExtendedMapView, bool>(p => p.ShowInfoLink, false);

		public static readonly BindableProperty ZoomToLocationProperty = BindableProperty.Create<ExtendedMapView, bool>(p => p.ZoomToLocation, false);

		/// <summary>
		/// Centre used by ZoomToUser when ZoomToLocation is off; if it is null, the first Source
		/// item is used instead.
		/// </summary>
		public static readonly BindableProperty LocationProperty = BindableProperty.Create<ExtendedMapView, ILocation>(p => p.Location, default(ILocation));

		public static readonly BindableProperty OnItemDetailsCommandProperty = BindableProperty.Create<ExtendedMapView, Command>(p => p.OnItemDetailsCommand, default(Command));

		/// <summary>
		/// Items to pin; each supplies latitude, longitude, a title, a subtitle and an optional
		/// OnSelected callback.
		/// </summary>
		public static readonly BindableProperty SourceProperty = BindableProperty.Create<ExtendedMapView, IEnumerable<IMapLocationInfo>>(p => p.Source, default(IEnumerable<IMapLocationInfo>));

		public bool ShowInfoLink
		{
			get { return (bool)GetValue(ShowInfoLinkProperty); }
			set { SetValue(ShowInfoLinkProperty, value); }
		}

		public bool ZoomToLocation
		{
			get { return (bool)GetValue(ZoomToLocationProperty); }
			set { SetValue(ZoomToLocationProperty, value); }
		}

		public ILocation Location
		{
			get { return (ILocation)GetValue(LocationProperty); }
			set { SetValue(LocationProperty, value); }
		}

		public Command OnItemDetailsCommand
		{
			get { return (Command)GetValue(OnItemDetailsCommandProperty); }
			set { SetValue(OnItemDetailsCommandProperty, value); }
		}

		public IEnumerable<IMapLocationInfo> Source
		{
			get { return (IEnumerable<IMapLocationInfo>)GetValue(SourceProperty); }
			set { SetValue(SourceProperty, value); }
		}

		public ExtendedMapView()
		{
			this.IsShowingUser = true;
			this.MapType = MapType.Street;
			this.HasZoomEnabled = true;

			// Runs the handler once by hand so that a context already present at construction gets
			// pins and a zoom; it does nothing while BindingContext is null.
			this.MapBindingContextChanged(this, null);
			this.BindingContextChanged += this.MapBindingContextChanged;
			// This fires for any property, so the pins are rebuilt even when an unrelated property
			// changes.
			this.PropertyChanged += this.HandlePropertyChanged;
		}

		private void MapBindingContextChanged(object sender, EventArgs e)
		{
			if (this.BindingContext != null)
			{
				this.ShowPins();
				this.ZoomToUser();
			}
		}

		private void ShowPins()
		{
			if (this.Source != null)
			{
				// Pin edits are posted to the main thread, and exceptions inside the callback are
				// logged rather than rethrown.
				Device.BeginInvokeOnMainThread(
					() =>
					{
						try
						{
							if (this.Pins != null)
							{
								// Clearing first keeps pins from piling up, since this runs again
								// on every property change.
								this.Pins.Clear();
								foreach (var mapLocation in this.Source)
								{
									var pin =
										new Pin
										{
											Position = new Position(mapLocation.Latitude, mapLocation.Longitude),
											Label = mapLocation.PinTitle,
											Address = mapLocation.PinSubTitle,
											Type = PinType.Place,
										};

									// The lambda captures this iteration's mapLocation, so each
									// pin calls its own item's callback, and only when one is set.
									pin.Clicked +=
										(sender, e) =>
										{
											Logger.Trace("Map pin was clicked");

											if (mapLocation.OnSelected != null)
											{
												mapLocation.OnSelected();
											}
										};

									this.Pins.Add(pin);
								}
							}
						}
						catch (Exception ex)
						{
							Logger.LogException(ex);
						}
					});
			}
			else
			{
				// A null Source still removes any pins left from an earlier Source.
				Device.BeginInvokeOnMainThread(
					() =>
					{
						try
						{
							if (this.Pins != null)
							{
								this.Pins.Clear();
							}
						}
						catch (Exception ex)
						{
							Logger.LogException(ex);
						}
					});
			}
		}

		private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
		{ 
			this.ShowPins();

			if (this.ZoomToLocation)
			{
				this.ZoomToUser();
			}
		}

		private void ZoomToUser()
		{
			var location = this.Location;

			// With ZoomToLocation set, the first Source item wins even over a set Location. An
			// empty Source then leaves location null, so the map does not move.
			if (this.Source != null && (this.ZoomToLocation || (this.Location == null && this.Source.Count() > 0)))
			{
				location = this.Source.FirstOrDefault();
			}

			// With no Location and a null or empty Source, location stays null and the map is not
			// moved.
			if (location != null)
			{
				var position = new Position(location.Latitude, location.Longitude);
				// The span covers 0.5 degrees of latitude and 0.5 of longitude centred on the
				// location, about 55 km north to south.
				var mapSpan = new MapSpan(position, 0.5d, 0.5d);
				Device.BeginInvokeOnMainThread(() => this.MoveToRegion(mapSpan));
			}
		}
	}
}
