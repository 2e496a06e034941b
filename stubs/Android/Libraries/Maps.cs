// Stand-in for Google Play services maps: the map fragment and a map that holds its camera, markers,
// polylines and padding, with no tiles drawn. The map's view is a fixed 720 x 1280 px viewport over
// 256-px Web-Mercator tiles, from which the projection and the visible region are computed; a finger
// dragged over it moves the camera.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Views;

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

	public sealed class CameraPosition : Java.Lang.Object
	{
		CameraPosition (LatLng target, float zoom)
		{
			Target = target;
			Zoom = zoom;
		}

		public LatLng Target { get; private set; }

		public float Zoom { get; private set; }

		public static CameraPosition FromLatLngZoom (LatLng target, float zoom)
		{
			return new CameraPosition (target, zoom);
		}
	}

	/// <summary>An icon for a marker: a drawable resource, or the default pin.</summary>
	public sealed class BitmapDescriptor : Java.Lang.Object
	{
		internal BitmapDescriptor (int resourceId)
		{
			ResourceId = resourceId;
		}

		/// <summary>The drawable resource of the icon (for the device driver: there is no picture to show).</summary>
		internal int ResourceId { get; private set; }
	}

	public static class BitmapDescriptorFactory
	{
		public static BitmapDescriptor FromResource (int resourceId)
		{
			return new BitmapDescriptor (resourceId);
		}
	}

	public sealed class MarkerOptions : Java.Lang.Object
	{
		internal LatLng position;
		internal BitmapDescriptor icon;
		internal string snippet;

		public MarkerOptions SetPosition (LatLng latlng)
		{
			position = latlng;
			return this;
		}

		public MarkerOptions InvokeIcon (BitmapDescriptor icon)
		{
			this.icon = icon;
			return this;
		}

		public MarkerOptions SetSnippet (string snippet)
		{
			this.snippet = snippet;
			return this;
		}
	}

	/// <summary>A marker on its map; the options it was made from are copied.</summary>
	public sealed class Marker : Java.Lang.Object
	{
		readonly GoogleMap map;

		internal Marker (GoogleMap map, MarkerOptions options)
		{
			if (options.position == null)
				throw new ArgumentException ("no position in marker options");
			this.map = map;
			Position = options.position;
			Icon = options.icon;
			Snippet = options.snippet;
		}

		public LatLng Position { get; set; }

		public string Snippet { get; set; }

		/// <summary>The icon set, or null for the default pin (for the device driver: the map has no getter for it).</summary>
		public BitmapDescriptor Icon { get; private set; }

		public void SetIcon (BitmapDescriptor icon)
		{
			Icon = icon;
		}

		public void Remove ()
		{
			map.Remove (this);
		}
	}

	public sealed class PolylineOptions : Java.Lang.Object
	{
		internal readonly List<LatLng> points = new List<LatLng> ();

		public PolylineOptions Add (params LatLng[] points)
		{
			this.points.AddRange (points);
			return this;
		}

		/// <summary>Nothing is drawn, so the line's look is not kept.</summary>
		public PolylineOptions InvokeColor (int color)
		{
			return this;
		}

		public PolylineOptions InvokeWidth (float width)
		{
			return this;
		}

		public PolylineOptions Geodesic (bool geodesic)
		{
			return this;
		}
	}

	/// <summary>A line on its map, with the points of the options it was made from.</summary>
	public sealed class Polyline : Java.Lang.Object
	{
		internal Polyline (PolylineOptions options)
		{
			Points = new List<LatLng> (options.points);
		}

		internal IList<LatLng> Points { get; private set; }
	}
}

namespace Android.Gms.Maps
{
	public sealed class GoogleMapOptions : Java.Lang.Object
	{
		internal bool zoomControlsEnabled = true;
		internal bool compassEnabled = true;
		internal bool rotateGesturesEnabled = true;

		public GoogleMapOptions InvokeZoomControlsEnabled (bool enabled)
		{
			zoomControlsEnabled = enabled;
			return this;
		}

		public GoogleMapOptions InvokeCompassEnabled (bool enabled)
		{
			compassEnabled = enabled;
			return this;
		}

		public GoogleMapOptions InvokeRotateGesturesEnabled (bool enabled)
		{
			rotateGesturesEnabled = enabled;
			return this;
		}
	}

	/// <summary>
	/// A map in a support fragment. Its map exists while its view does (a plain FrameLayout): from
	/// OnCreateView until OnDestroyView; each new view brings a new, empty map.
	/// </summary>
	public class SupportMapFragment : Android.Support.V4.App.Fragment
	{
		static readonly ConditionalWeakTable<View, GoogleMap> maps = new ConditionalWeakTable<View, GoogleMap> ();

		readonly GoogleMapOptions options;
		View view;

		public SupportMapFragment () : this (new GoogleMapOptions ()) { }

		SupportMapFragment (GoogleMapOptions options)
		{
			this.options = options;
		}

		public static SupportMapFragment NewInstance ()
		{
			return new SupportMapFragment ();
		}

		public static SupportMapFragment NewInstance (GoogleMapOptions options)
		{
			return new SupportMapFragment (options);
		}

		/// <summary>The map, or null while the fragment has no view.</summary>
		public GoogleMap Map { get; private set; }

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			Map = new GoogleMap (options);
			view = new MapView (this.Activity, Map) { LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent) };
			maps.AddOrUpdate (view, Map);
			return view;
		}

		public override void OnDestroyView ()
		{
			if (view != null)
				maps.Remove (view);
			view = null;
			Map = null;
			base.OnDestroyView ();
		}

		/// <summary>The map's view: a finger dragged over it drags the map along.</summary>
		sealed class MapView : Android.Widget.FrameLayout
		{
			readonly GoogleMap map;
			float downX, downY;

			public MapView (Android.Content.Context context, GoogleMap map) : base (context)
			{
				this.map = map;
			}

			public override bool OnTouchEvent (MotionEvent e)
			{
				if (e.Action == MotionEventActions.Down) {
					downX = e.GetX ();
					downY = e.GetY ();
				} else if (e.Action == MotionEventActions.Up && (e.GetX () != downX || e.GetY () != downY))
					map.Drag (downX - e.GetX (), downY - e.GetY ());
				return true;
			}
		}

		/// <summary>
		/// For the device driver: the map shown by this view when it is a map fragment's view, else
		/// null. Walking the screen's views finds the maps on it.
		/// </summary>
		internal static GoogleMap MapOf (View view)
		{
			GoogleMap map;
			return view != null && maps.TryGetValue (view, out map) ? map : null;
		}
	}

	public sealed class UiSettings : Java.Lang.Object
	{
		internal UiSettings () { }

		public bool MyLocationButtonEnabled { get; set; }

		public bool ZoomControlsEnabled { get; set; }
	}

	/// <summary>A camera change: it computes the new camera from the map's.</summary>
	public sealed class CameraUpdate : Java.Lang.Object
	{
		internal CameraUpdate (Func<GoogleMap, CameraPosition> apply)
		{
			Apply = apply;
		}

		internal Func<GoogleMap, CameraPosition> Apply { get; private set; }
	}

	public static class CameraUpdateFactory
	{
		public static CameraUpdate NewCameraPosition (CameraPosition cameraPosition)
		{
			return new CameraUpdate (map => cameraPosition);
		}

		public static CameraUpdate NewLatLng (LatLng latLng)
		{
			return new CameraUpdate (map => CameraPosition.FromLatLngZoom (latLng, map.CameraPosition.Zoom));
		}

		public static CameraUpdate NewLatLngZoom (LatLng latLng, float zoom)
		{
			return new CameraUpdate (map => CameraPosition.FromLatLngZoom (latLng, zoom));
		}

		/// <summary>The camera that shows the bounds as large as fits the map, less the padding (px) on each side.</summary>
		public static CameraUpdate NewLatLngBounds (LatLngBounds bounds, int padding)
		{
			return new CameraUpdate (map => map.Fit (bounds, padding));
		}
	}

	/// <summary>Screen points and the visible region for the camera and padding the map had when it was taken.</summary>
	public sealed class Projection : Java.Lang.Object
	{
		readonly double targetX, targetY, centerX, centerY, worldSize;

		internal Projection (CameraPosition camera, int[] padding)
		{
			worldSize = GoogleMap.WorldSize (camera.Zoom);
			targetX = GoogleMap.MercatorX (camera.Target.Longitude) * worldSize;
			targetY = GoogleMap.MercatorY (camera.Target.Latitude) * worldSize;
			// The camera target is in the middle of the part of the view the padding leaves.
			centerX = padding [0] + (GoogleMap.ViewWidth - padding [0] - padding [2]) / 2.0;
			centerY = padding [1] + (GoogleMap.ViewHeight - padding [1] - padding [3]) / 2.0;
		}

		public Android.Graphics.Point ToScreenLocation (LatLng location)
		{
			var x = GoogleMap.MercatorX (location.Longitude) * worldSize - targetX + centerX;
			var y = GoogleMap.MercatorY (location.Latitude) * worldSize - targetY + centerY;
			return new Android.Graphics.Point ((int)Math.Round (x), (int)Math.Round (y));
		}

		internal LatLng FromScreen (double x, double y)
		{
			var lon = GoogleMap.Longitude ((x - centerX + targetX) / worldSize);
			var lat = GoogleMap.Latitude ((y - centerY + targetY) / worldSize);
			return new LatLng (lat, Math.Max (-180, Math.Min (180, lon)));
		}

		/// <summary>The whole view, from its bottom-left to its top-right corner.</summary>
		public VisibleRegion VisibleRegion {
			get {
				var southwest = FromScreen (0, GoogleMap.ViewHeight);
				var northeast = FromScreen (GoogleMap.ViewWidth, 0);
				return new VisibleRegion (new LatLngBounds (southwest, northeast));
			}
		}
	}

	/// <summary>
	/// The map: camera, markers, polylines, padding and the my-location layer. Camera animations end on
	/// the main looper, where CameraChange is raised and the animation's callback told.
	/// </summary>
	public sealed class GoogleMap : Java.Lang.Object
	{
		internal const int ViewWidth = 720;
		internal const int ViewHeight = 1280;
		const int TileSize = 256;
		const float MinZoom = 2, MaxZoom = 21;
		const double MaxLatitude = 85.05112878;

		readonly List<Marker> markers = new List<Marker> ();
		readonly List<Polyline> polylines = new List<Polyline> ();
		readonly int[] padding = new int [4];
		CameraPosition camera = CameraPosition.FromLatLngZoom (new LatLng (0, 0), MinZoom);
		int animation;
		ICancelableCallback animationCallback;

		internal GoogleMap (GoogleMapOptions options)
		{
			UiSettings = new UiSettings {
				MyLocationButtonEnabled = true,
				ZoomControlsEnabled = options.zoomControlsEnabled
			};
		}

		/// <summary>For the device driver: the markers on the map, in the order they were added.</summary>
		internal IReadOnlyList<Marker> Markers { get { return markers; } }

		/// <summary>For the device driver: the lines on the map, in the order they were added.</summary>
		internal IReadOnlyList<Polyline> Polylines { get { return polylines; } }

		public event EventHandler<MarkerClickEventArgs> MarkerClick;

		public event EventHandler<MapClickEventArgs> MapClick;

		public event EventHandler<CameraChangeEventArgs> CameraChange;

		public CameraPosition CameraPosition { get { return camera; } }

		public Projection Projection { get { return new Projection (camera, (int[])padding.Clone ()); } }

		public UiSettings UiSettings { get; private set; }

		public bool MyLocationEnabled { get; set; }

		/// <summary>The position the my-location layer shows: the device position, null when there is none.</summary>
		public Android.Locations.Location MyLocation {
			get {
				if (!MyLocationEnabled)
					throw new InvalidOperationException ("MyLocation layer not enabled");
				return Android.Locations.LocationManager.DeviceFix ();
			}
		}

		public void SetPadding (int left, int top, int right, int bottom)
		{
			padding [0] = left;
			padding [1] = top;
			padding [2] = right;
			padding [3] = bottom;
		}

		public Marker AddMarker (MarkerOptions options)
		{
			var marker = new Marker (this, options);
			markers.Add (marker);
			return marker;
		}

		public Polyline AddPolyline (PolylineOptions options)
		{
			var polyline = new Polyline (options);
			polylines.Add (polyline);
			return polyline;
		}

		internal void Remove (Marker marker)
		{
			markers.Remove (marker);
		}

		/// <summary>Removes every marker and line.</summary>
		public void Clear ()
		{
			markers.Clear ();
			polylines.Clear ();
		}

		public void AnimateCamera (CameraUpdate update)
		{
			AnimateCamera (update, null);
		}

		/// <summary>
		/// Moves the camera when the animation ends, on the main looper: then CameraChange is raised and
		/// the callback finishes. A newer animation cancels this one first.
		/// </summary>
		public void AnimateCamera (CameraUpdate update, ICancelableCallback callback)
		{
			var target = update.Apply (this);
			var cancelled = animationCallback;
			int current = ++animation;
			animationCallback = callback;
			if (cancelled != null)
				cancelled.OnCancel ();
			Looper.MainLooper.Post (() => {
				if (current != animation)
					return;
				animationCallback = null;
				camera = CameraPosition.FromLatLngZoom (target.Target, Math.Max (MinZoom, Math.Min (MaxZoom, target.Zoom)));
				if (CameraChange != null)
					CameraChange (this, new CameraChangeEventArgs (camera));
				if (callback != null)
					callback.OnFinish ();
			});
		}

		/// <summary>A finger moved over the map by dx, dy px: the camera moves that far the other way, as an animation.</summary>
		internal void Drag (float dx, float dy)
		{
			var projection = Projection;
			var center = projection.ToScreenLocation (camera.Target);
			AnimateCamera (CameraUpdateFactory.NewLatLng (projection.FromScreen (center.X + dx, center.Y + dy)));
		}

		/// <summary>
		/// For the device driver: a tap on marker <paramref name="index"/> of <see cref="Markers"/>, on the
		/// main looper. Unless a MarkerClick handler handles it, the camera centres on the marker.
		/// </summary>
		internal void TapMarker (int index)
		{
			var marker = markers [index];
			Action tap = () => {
				var e = new MarkerClickEventArgs (true, marker);
				if (MarkerClick != null)
					MarkerClick (this, e);
				if (MarkerClick == null || !e.Handled)
					AnimateCamera (CameraUpdateFactory.NewLatLng (marker.Position));
			};
			if (Looper.MainLooper.IsCurrentThread)
				tap ();
			else
				Looper.MainLooper.Post (tap);
		}

		/// <summary>The camera that shows the bounds in the padded view less <paramref name="padding"/> on each side.</summary>
		internal CameraPosition Fit (LatLngBounds bounds, int padding)
		{
			var west = MercatorX (bounds.Southwest.Longitude);
			var east = MercatorX (bounds.Northeast.Longitude);
			var north = MercatorY (bounds.Northeast.Latitude);
			var south = MercatorY (bounds.Southwest.Latitude);
			double width = ViewWidth - this.padding [0] - this.padding [2] - 2 * padding;
			double height = ViewHeight - this.padding [1] - this.padding [3] - 2 * padding;
			if (width <= 0 || height <= 0)
				throw new InvalidOperationException ("Error using newLatLngBounds(LatLngBounds, int): View size is too small after padding is applied.");
			double spanX = (east - west) * TileSize, spanY = (south - north) * TileSize;
			double zoom = MaxZoom;
			if (spanX > 0 || spanY > 0)
				zoom = Math.Log (Math.Min (spanX > 0 ? width / spanX : double.MaxValue, spanY > 0 ? height / spanY : double.MaxValue), 2);
			var center = new LatLng (Latitude ((north + south) / 2), Longitude ((west + east) / 2));
			return CameraPosition.FromLatLngZoom (center, (float)Math.Max (MinZoom, Math.Min (MaxZoom, zoom)));
		}

		internal static double WorldSize (float zoom)
		{
			return TileSize * Math.Pow (2, zoom);
		}

		/// <summary>The Web-Mercator x of a longitude, 0 at 180° W to 1 at 180° E.</summary>
		internal static double MercatorX (double longitude)
		{
			return (longitude + 180) / 360;
		}

		/// <summary>The Web-Mercator y of a latitude, 0 at the top (85° N) to 1 at the bottom.</summary>
		internal static double MercatorY (double latitude)
		{
			var sin = Math.Sin (Math.Max (-MaxLatitude, Math.Min (MaxLatitude, latitude)) * Math.PI / 180);
			return 0.5 - Math.Log ((1 + sin) / (1 - sin)) / (4 * Math.PI);
		}

		internal static double Longitude (double x)
		{
			return x * 360 - 180;
		}

		internal static double Latitude (double y)
		{
			var lat = 90 - 360 * Math.Atan (Math.Exp ((y - 0.5) * 2 * Math.PI)) / Math.PI;
			return Math.Max (-MaxLatitude, Math.Min (MaxLatitude, lat));
		}

		public interface ICancelableCallback : Android.Runtime.IJavaObject
		{
			void OnCancel ();

			void OnFinish ();
		}

		public class MarkerClickEventArgs : EventArgs
		{
			public MarkerClickEventArgs (bool handled, Marker marker)
			{
				Handled = handled;
				Marker = marker;
			}

			public bool Handled { get; set; }

			public Marker Marker { get; private set; }
		}

		public class MapClickEventArgs : EventArgs
		{
			public MapClickEventArgs (LatLng point)
			{
				Point = point;
			}

			public LatLng Point { get; private set; }
		}

		public class CameraChangeEventArgs : EventArgs
		{
			public CameraChangeEventArgs (CameraPosition position)
			{
				Position = position;
			}

			public CameraPosition Position { get; private set; }
		}
	}
}
