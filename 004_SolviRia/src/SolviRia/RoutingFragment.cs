/*
 * Shows a route on a Google map nested in the fragment, with source and destination markers, a
 * polyline from the directions service and a camera fitted to the route. It also has an info alert
 * and a button that opens the same route in Google Maps, and one shared instance is created lazily
 * through Instance. Control passes through posted steps: Resume adds the map fragment once per
 * view and posts InitMap, which clears the map and posts InitRoute. InitRoute places the markers,
 * defaults the source to the device location and starts ShowInstructions without awaiting it.
 * Pause unhooks the click handlers and clears the map, and OnDestroyView removes the map fragment
 * and releases the views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Raldano.Common.Control;
using Android.Views;
using Raldano.Common.UI;
using Android.OS;
using Android.Gms.Maps;
using RenteTor;
using Android.Gms.Maps.Model;
using Raldano.Common;
using Android.Graphics;
using System.Threading.Tasks;
using Android.Support.V4.App;
using Android.Views.InputMethods;
using Android.Widget;
using System.Globalization;
using SolviRia.UI;

namespace SolviRia
{
    public class RoutingFragment : NavigationFragment
    {
        /// <summary>
        /// This static is shared by all instances; OnCreate sets it and it is used as the camera
        /// padding around the route bounds.
        /// </summary>
        private static int PADDING = 0;
        private View view;
        private TextView textView;
        private ImageButton infoButton;
        private ImageButton arrowButton;
        public const string ROUTING_FRAGMENT_TAG = "routing_screen_fragment";      
        AlertFragment alert;
        /// <summary>
        /// Tracks whether mapFragment has been added for the current view; OnCreateView resets it
        /// so that each new view gets the map again.
        /// </summary>
        bool mapAdded;
        private GoogleMap Map { get; set; }
        private SupportMapFragment mapFragment { get; set; }

        private List<LatLng> Lines { get; set; }

        /// <summary>
        /// Backing field for the lazily created single instance; the constructor is private, so
        /// Instance is the only way to get one.
        /// </summary>
        static RoutingFragment instance { get; set; }
        public static RoutingFragment Instance
        {
            get
            {
                if (instance == null)
                {
                    return instance = new RoutingFragment();
                }
                else
                {
                    return instance;
                }
            }
        }

        /// <summary>
        /// Marker handles for the current map. InitMap nulls them after Map.Clear so that SetRoute
        /// creates fresh markers instead of moving removed ones.
        /// </summary>
        Marker dest;
        Marker src;
        public POI DestPoi { get; set; }
        public GeoCoordinate DestCoord { get; set; }
        public GeoCoordinate SrcCoord { get; set; }

        private RoutingFragment()
            : base(true)
        {
            mapFragment = new SupportMapFragment();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Converts 30 with UIUtils.ToDip against the activity and stores the result in the
            // shared PADDING.
            PADDING = UIUtils.ToDip(30, this.Activity);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.routing_fragment_layout, container, false);
            textView = view.FindViewById<TextView>(Resource.Id.tv_info);
            textView.Text = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL)
                    .Strings.GetString("routingBottomText");
            infoButton = view.FindViewById<ImageButton>(Resource.Id.focused_view);            
            arrowButton = view.FindViewById<ImageButton>(Resource.Id.iv_send);            
            // A freshly inflated view has no map yet, so Resume must add the map fragment again.
            mapAdded = false;
            view.BringToFront();
            view.RequestFocus();
            return view;
        }

        IMenu HandleMenuCreate(IMenu menu)
        {
            // Prevents menu items leaking from previous states
            menu.Clear();


            return menu;
        }


        /// <summary>
        /// Runs from a post in InitMap, so Map is already set. SetRoute runs before SrcCoord is
        /// defaulted, so a source marker appears only when SrcCoord was given explicitly.
        /// </summary>
        void InitRoute()
        {
            // A destination POI wins over DestCoord so that the marker gets its type-specific
            // icon; its coordinate becomes DestCoord for the directions and the arrow button.
            if (DestPoi != null)
            {
                DestCoord = DestPoi.Coordinate;
                SetRoute(DestPoi, SrcCoord);
            }
            else if (DestCoord != null || SrcCoord != null)
            {
                SetRoute(DestCoord, SrcCoord);
            }

            GeoCoordinate currentCoords = null;
            // The device location is read here and used only if no SrcCoord was supplied.
            using (var location = Map.MyLocation)
                currentCoords = location;

            if (SrcCoord == null)
                SrcCoord = currentCoords;

            // ShowInstructions is async void and not awaited, so TriggerResume runs before the
            // directions arrive.
            ShowInstructions(SrcCoord, DestCoord);

            TriggerResume();
        }


        /// <summary>
        /// Every click builds and shows a new alert with the configured routing info text.
        /// </summary>
        private void HandleInfoButtonClick(object sender, EventArgs e)
        {
                alert = new AlertFragment(false);
                alert.message = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL)
                    .Strings.GetString("routingInfoText");
                alert.Show();
        }

        /// <summary>
        /// Latitude and longitude are formatted with nine decimals in the invariant culture, so the
        /// decimal mark is always a dot; for example, 48.2 becomes "48.200000000". Values stay
        /// under 1000, so no group separators appear.
        /// </summary>
        const string LAT_LONG_FORMAT = "N9";
        private const string ROUTE_QUERY_URL_COORD = "http://maps.google.com/maps?saddr={0},{1}&daddr={2},{3}";

        private void HandleToGoogleMapsClick(object sender, EventArgs e)
        {
            // Both ends are needed: DestCoord stays null when the planner found no destination.
            if(SrcCoord != null && DestCoord != null)
            {
                
                string url = string.Format(ROUTE_QUERY_URL_COORD,
                                SrcCoord.Lat.ToString(LAT_LONG_FORMAT, CultureInfo.InvariantCulture),
                                SrcCoord.Lon.ToString(LAT_LONG_FORMAT, CultureInfo.InvariantCulture),
                                DestCoord.Lat.ToString(LAT_LONG_FORMAT, CultureInfo.InvariantCulture),
                                DestCoord.Lon.ToString(LAT_LONG_FORMAT, CultureInfo.InvariantCulture)
                                );
                var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
                // The intent is addressed directly to the Maps app activity instead of being left
                // to the system chooser.
                intent.SetClassName("com.google.android.apps.maps", "com.google.android.maps.MapsActivity");
                this.StartActivity(intent);
            }             
            
        }


        /// <summary>
        /// Each resume takes over the activity's menu and back button, then schedules the map, the
        /// route and the keyboard hiding.
        /// </summary>
        protected override void Resume()
        {
            (Activity as MainActivity).CreateMenu = HandleMenuCreate;
            (Activity as MainActivity).BackButtonShown = true;
            Activity.InvalidateOptionsMenu();

            if (!mapAdded)
            {
                FragmentTransaction trans = FragmentManager.BeginTransaction();
                //to fix known android issue with nested fragment and map view http://code.google.com/p/gmaps-api-issues/issues/detail?id=63
                if (Activity.SupportFragmentManager.FindFragmentById(Resource.Id.map_view) != null)
                    trans.Remove(Activity.SupportFragmentManager.FindFragmentById(Resource.Id.map_view));
                // The map fragment goes into the map_fragment container, and mapAdded keeps a
                // repeated Resume from adding it twice.
                trans.Add(Resource.Id.map_fragment, mapFragment);
                trans.CommitAllowingStateLoss();
                mapAdded = true;
            }

            // InitMap is deferred so that it runs after the queued fragment transaction.
            View.Post(InitMap);
            View.ClearFocus();


            if(Lines != null)
                Lines.Clear();
            
            View.RequestFocus();
            // Hides the soft keyboard 400 ms after the resume.
            View.PostDelayed(() => {
                InputMethodManager imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                imm.HideSoftInputFromWindow(View.WindowToken, HideSoftInputFlags.None);
            }, 400);

           
            // Handlers are attached on every Resume and detached in Pause, and this pairing keeps
            // a single subscription each.
            arrowButton.Click += HandleToGoogleMapsClick;
            infoButton.Click += HandleInfoButtonClick;            
        }

        protected override void Pause()
        {
            (this.Activity as MainActivity).CreateMenu = null;            
            arrowButton.Click -= HandleToGoogleMapsClick;
            infoButton.Click -= HandleInfoButtonClick;

            // Removes the markers and polyline; Map must already have been set by InitMap.
            Map.Clear();
        }

        public override void Refresh()
        {
           
        }

        public override void TrackPageVisit()
        {
        }



        private void InitMap()
        {
            // Clearing removes the previous markers and polyline, so the marker fields are nulled
            // to match.
            if (mapFragment != null)
            {
                Map = mapFragment.Map;
                Map.Clear();
                dest = null;
                src = null;
                Map.MyLocationEnabled = true;

                using (var settings = Map.UiSettings)
                { 
                    settings.MyLocationButtonEnabled = false;
                    settings.ZoomControlsEnabled = false;
                }
            }

            // InitRoute is posted rather than called, so it runs after this initialization step
            // completes.
            View.Post(InitRoute);
        }

       
        /// <summary>
        /// Loads the response body at url as a string through the WEB module.
        /// </summary>
        private async static Task<string> GetDirections(string url)
        {
            return await AppLogic.Instance.GetModule<WebRequestorNew>(AppLogic.MODULE.WEB).LoadStringFromURLAsync(url);            
        }

        /// <summary>
        /// Fetches directions, decodes each route's overview polyline, fits the camera to the
        /// points plus both endpoints and draws the line. Nothing happens if either endpoint is
        /// null, no directions come back, the view is gone after the await, or Map is null.
        /// </summary>
        private async void ShowInstructions(GeoCoordinate src, GeoCoordinate dest)
        {
            if (Lines == null)
                Lines = new List<LatLng>();

            if (Lines.Count > 0)
                Lines.Clear();

            // Extreme starting values, so that the first real coordinate replaces each of them.
            double maxLat = Double.MinValue,
                   minLat = Double.MaxValue,
                   maxLon = Double.MinValue,
                   minLon = Double.MaxValue;

            Directions directions = null;
            if (src != null && dest != null)
                directions = await GeoCoordinate.GetDirectionsAsync(src, dest);

            if (directions != null)
            {
                if (this.View != null)
                {
                    if (Map != null)
                    {
                        foreach (var route in directions.routes)
                        {
                            var list = DecodePoly(route.overview_polyline.points);
                            list.ForEach((point) =>
                                    {
                                        double lat = point.Latitude,
                                                lon = point.Longitude;
                                        maxLat = Math.Max(lat, maxLat);
                                        maxLon = Math.Max(lon, maxLon);
                                        minLat = Math.Min(lat, minLat);
                                        minLon = Math.Min(lon, minLon);
                                    });

                            Lines.AddRange(list);
                        }

                        // Both endpoints widen the bounds as well, so they stay in view even if
                        // the polyline does not reach them.
                        double destLat = dest.Lat,
                               destLon = dest.Lon;
                        GeoCoordinate currentCoords = null;
                        using (var location = Map.MyLocation)
                            currentCoords = location;
                        GeoCoordinate coords = src ?? currentCoords;

                        double srcLat = coords.Lat,
                               srcLon = coords.Lon;


                        maxLat = Math.Max(Math.Max(destLat, srcLat), maxLat);
                        maxLon = Math.Max(Math.Max(destLon, srcLon), maxLon);
                        minLat = Math.Min(Math.Min(destLat, srcLat), minLat);
                        minLon = Math.Min(Math.Min(destLon, srcLon), minLon);


                        // The south-west corner takes the minimums and the north-east corner the
                        // maximums; for example, the points (48.1, 16.3) and (48.3, 16.5) give SW
                        // (48.1, 16.3) and NE (48.3, 16.5).
                        LatLng swLatLng = new LatLng(minLat, minLon);
                        LatLng neLatLng = new LatLng(maxLat, maxLon);

                        using (var bounds = new LatLngBounds(swLatLng, neLatLng))
                        using (var camera = CameraUpdateFactory.NewLatLngBounds(bounds, PADDING))
                            Map.AnimateCamera(camera);


                        if(Map != null)
                            using (var polyLineOptions = new PolylineOptions()
                                .InvokeColor((int)UIUtils.WithAlpha(Color.Blue, 0.5f))
                                .InvokeWidth(10)
                                .Geodesic(true))
                            {
                                Lines.ForEach(latLng => polyLineOptions.Add(latLng));
                                Map.AddPolyline(polyLineOptions);
                            }

                        
                    }
                }
            }

        }

        /// <summary>
        /// The first call for an end creates its marker and later calls move it. A null coordinate
        /// leaves that end's marker untouched.
        /// </summary>
        void SetRoute(GeoCoordinate destCoord, GeoCoordinate srcCoord)
        {
            if (destCoord != null)
            {
                if (dest == null)
                    dest = SetMarker(destCoord);
                else
                   dest.Position = destCoord;
            }

            if (srcCoord != null)
            {
                if (src == null)
                    src = SetMarker(srcCoord);
                else
                {
                    if (srcCoord != null)
                        src.Position = srcCoord;
                }
            }
        }

        /// <summary>
        /// Places the markers first, then replaces the destination icon with the pin for the POI
        /// type; types without a pin keep the default marker.
        /// </summary>
        void SetRoute(POI destPoi, GeoCoordinate srcCoord)
        {
            if (destPoi != null)
            {
                this.SetRoute(destPoi.Coordinate, srcCoord);
                int resId = GetDestMarkerId(destPoi);

                if (resId != 0)
                {
                    using (var icon = BitmapDescriptorFactory.FromResource(resId))
                        dest.SetIcon(icon);

                    resId = 0;
                }
            }
        }

        /// <summary>
        /// Maps the POI type to a pin drawable, and returns 0 for types that have no specific pin.
        /// </summary>
        private int GetDestMarkerId(POI poi)
        {
            int resId;
           switch(poi.PioType)
           {
               case RenteTor.POI.TYPE.BAR:
                   resId = Resource.Drawable.bar_pin;
                   break; 
               case RenteTor.POI.TYPE.HOTEL:
                   resId = Resource.Drawable.hotel_pin;
                   break;
               case RenteTor.POI.TYPE.HOTELBAR:
                   resId = Resource.Drawable.hotel_bar_pin;
                   break;
               case RenteTor.POI.TYPE.THREE_D_BAR:
                   resId = Resource.Drawable.three_d_bar;
                   break;
               default:
                   resId = 0;
                   break;
           }

           return resId;
        }

        /// <summary>
        /// Adds a plain marker at coord and needs Map to be set.
        /// </summary>
        Marker SetMarker(GeoCoordinate coord)
        {
            using (var markerOptions = new MarkerOptions())
            {
                markerOptions.SetPosition(coord);
                return Map.AddMarker(markerOptions);
            }
        }

        /// <summary>
        /// Decodes an encoded polyline. Each value is read in 5-bit groups, each character minus
        /// 63, and bit 0x20 marks that more groups follow. Bit 0 of the collected result gives the
        /// sign through ~(result &gt;&gt; 1), each value is a delta added to the running total, and
        /// the total is divided by 1E5. For example, "A" gives 2, hence +1, or 0.00001 degrees, and
        /// "@" gives 1, hence -1. A string that ends mid-value throws IndexOutOfRangeException.
        /// </summary>
        private List<LatLng> DecodePoly(String encoded)
        {

            List<LatLng> poly = new List<LatLng>();
            int index = 0, len = encoded.Length;
            int lat = 0, lng = 0;

            while (index < len)
            {
                int b, shift = 0, result = 0;
                do
                {
                    b = encoded[index++] - 63;
                    result |= (b & 0x1f) << shift;
                    shift += 5;
                } while (b >= 0x20);
                int dlat = ((result & 1) != 0 ? ~(result >> 1) : (result >> 1));
                lat += dlat;

                shift = 0;
                result = 0;
                do
                {
                    b = encoded[index++] - 63;
                    result |= (b & 0x1f) << shift;
                    shift += 5;
                } while (b >= 0x20);
                int dlng = ((result & 1) != 0 ? ~(result >> 1) : (result >> 1));
                lng += dlng;


                LatLng p = new LatLng(((double)lat / 1E5), ((double)lng / 1E5));
                poly.Add(p);
            }

            return poly;
        }

       

        /// <summary>
        /// Removing mapFragment here lets the next view add it again, since the single instance
        /// keeps the same fragment object. Views and the map are then disposed and their fields
        /// nulled.
        /// </summary>
        public override void OnDestroyView()
        {
            FragmentTransaction trans = FragmentManager.BeginTransaction();
            trans.Remove(mapFragment);
            trans.CommitAllowingStateLoss();

            base.OnDestroyView();
            UIUtils.ClearAndDispose(view, arrowButton, infoButton, textView, Map);
            view = null;
            arrowButton = null;
            infoButton = null;
            Map = null;
        }

    }
}
