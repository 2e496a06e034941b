// Stand-in for Android.Locations: a position fix, a geocoded address, the geocoder and the location
// manager. The device position is the setting STANDIN_LOCATION=lat,lon; unset means the gps and
// network providers are off.
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Content;

namespace Android.Locations
{
	public class Location : Java.Lang.Object
	{
		public double Latitude { get; set; }

		public double Longitude { get; set; }
	}

	public class Address : Java.Lang.Object
	{
		public string FeatureName { get; set; }
		public string Thoroughfare { get; set; }
		public string SubThoroughfare { get; set; }
		public string PostalCode { get; set; }
		public string Locality { get; set; }
		public string AdminArea { get; set; }
		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}

	public class Geocoder : Java.Lang.Object
	{
		public Geocoder (Context context) { }
	}

	/// <summary>
	/// The device's providers, in the order a device lists them: passive (always on, it only relays
	/// fixes others request), gps and network (on while STANDIN_LOCATION names a position).
	/// </summary>
	public class LocationManager : Java.Lang.Object
	{
		public const string PassiveProvider = "passive";

		const string GpsProvider = "gps";
		const string NetworkProvider = "network";

		/// <summary>The one location service of the device.</summary>
		internal static readonly LocationManager Instance = new LocationManager ();

		LocationManager () { }

		public static LocationManager FromContext (Context context)
		{
			return Instance;
		}

		public IList<string> AllProviders {
			get { return new List<string> { PassiveProvider, GpsProvider, NetworkProvider }; }
		}

		public bool IsProviderEnabled (string provider)
		{
			switch (provider) {
			case PassiveProvider:
				return true;
			case GpsProvider:
			case NetworkProvider:
				return DeviceFix () != null;
			}
			return false;
		}

		/// <summary>The device position from STANDIN_LOCATION ("lat,lon"), or null when it is unset.</summary>
		internal static Location DeviceFix ()
		{
			var setting = Environment.GetEnvironmentVariable ("STANDIN_LOCATION");
			var parts = string.IsNullOrEmpty (setting) ? null : setting.Split (',');
			if (parts == null || parts.Length != 2)
				return null;
			return new Location {
				Latitude = double.Parse (parts [0], CultureInfo.InvariantCulture),
				Longitude = double.Parse (parts [1], CultureInfo.InvariantCulture)
			};
		}
	}
}
