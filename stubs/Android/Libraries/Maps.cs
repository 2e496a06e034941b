// Stand-in for Google Play services maps' model types: a position, a bounding box and the visible region.
namespace Android.Gms.Maps.Model
{
	public class LatLng : Java.Lang.Object
	{
		public LatLng (double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public double Latitude { get; private set; }

		public double Longitude { get; private set; }
	}

	public class LatLngBounds : Java.Lang.Object
	{
		public LatLngBounds (LatLng southwest, LatLng northeast)
		{
			Southwest = southwest;
			Northeast = northeast;
		}

		public LatLng Southwest { get; private set; }

		public LatLng Northeast { get; private set; }
	}

	public class VisibleRegion : Java.Lang.Object
	{
		public VisibleRegion (LatLngBounds latLngBounds)
		{
			LatLngBounds = latLngBounds;
		}

		public LatLngBounds LatLngBounds { get; private set; }
	}
}
