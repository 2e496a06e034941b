// Stand-in for Android.Locations: a position fix, a geocoded address and the geocoder.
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
}
