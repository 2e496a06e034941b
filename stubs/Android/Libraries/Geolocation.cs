// Stand-in for Xamarin.Mobile's Xamarin.Geolocation: the device position is the setting
// STANDIN_LOCATION=lat,lon; unset means the location providers are off.
using System;
using System.Threading.Tasks;
using Android.Content;

namespace Xamarin.Geolocation
{
	public enum GeolocationError
	{
		PositionUnavailable,
		Unauthorized,
	}

	public class GeolocationException : Exception
	{
		public GeolocationException (GeolocationError error) : base ("A geolocation error occured: " + error)
		{
			Error = error;
		}

		public GeolocationError Error { get; private set; }
	}

	public class Position
	{
		public double Latitude { get; set; }

		public double Longitude { get; set; }
	}

	public class PositionEventArgs : EventArgs
	{
		public PositionEventArgs (Position position)
		{
			Position = position;
		}

		public Position Position { get; private set; }
	}

	public class PositionErrorEventArgs : EventArgs
	{
		public PositionErrorEventArgs (GeolocationError error)
		{
			Error = error;
		}

		public GeolocationError Error { get; private set; }
	}

	public class Geolocator
	{
		public Geolocator (Context context) { }

		public double DesiredAccuracy { get; set; }

		/// <summary>
		/// This stub always answers true, while Xamarin.Mobile answers from the device's location
		/// providers.
		/// </summary>
		public bool IsGeolocationAvailable { get { return true; } }

		public bool IsGeolocationEnabled { get { return Current () != null; } }

		public bool IsListening { get; private set; }

		public event EventHandler<PositionEventArgs> PositionChanged;

		public event EventHandler<PositionErrorEventArgs> PositionError;

		/// <summary>
		/// The timeout is ignored and the answer comes at once, while Xamarin.Mobile waits up to
		/// timeout milliseconds for a fix.
		/// </summary>
		public Task<Position> GetPositionAsync (int timeout)
		{
			var position = Current ();
			if (position == null)
				return Task.FromException<Position> (new GeolocationException (GeolocationError.PositionUnavailable));
			return Task.FromResult (position);
		}

		/// <summary>Reports the position (or that there is none) once the listeners are attached.</summary>
		public void StartListening (int minTime, double minDistance)
		{
			IsListening = true;
			Task.Delay (minTime).ContinueWith (_ => {
				var position = Current ();
				if (!IsListening)
					return;
				if (position != null)
					PositionChanged?.Invoke (this, new PositionEventArgs (position));
				else
					PositionError?.Invoke (this, new PositionErrorEventArgs (GeolocationError.PositionUnavailable));
			});
		}

		public void StopListening ()
		{
			IsListening = false;
		}

		static Position Current ()
		{
			var fix = Android.Locations.LocationManager.DeviceFix ();
			return fix == null ? null : new Position { Latitude = fix.Latitude, Longitude = fix.Longitude };
		}
	}
}
