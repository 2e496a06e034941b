/*
 * Wraps a latitude/longitude pair and gathers the app's location services around it. These cover
 * conversions to and from the Android, Maps and Xamarin.Geolocation position types, forward and
 * reverse geocoding and autocomplete over Google's web APIs, coarse location via network country
 * or IP, directions, and spherical distance and destination math. The static LastPos is the shared
 * state: CurrentPosAsync and the listener started by LocationUpdates write it, and the geocoding
 * and autocomplete queries read it to add a location bias. Web calls go through the WEB module's
 * LoadStringFromURLAsync, and geocoding and autocomplete results are kept only for Germany or
 * Austria. The low-accuracy and IP lookups cache their last result in static fields until called
 * with force.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Json;
using System.Collections.Generic;
using Raldano.Common;
using System.Collections;
using Android.Locations;
using Android.Gms.Maps.Model;
using Raldano.Common.Control;
using System.Linq;
using System.Text;
using Xamarin.Geolocation;

namespace RenteTor
{
    [Serializable, Android.Runtime.Preserve(AllMembers = true)]
    public class GeoCoordinate
    {
        #region Const

        /// <summary>
        /// Passed as the key parameter of both autocomplete URLs.
        /// </summary>
        private const string GOOGLE_PLACES_KEY = "YOUR_GOOGLE_PLACES_API_KEY";
        /// <summary>
        /// The variants with a position are used whenever LastPos is set. Coordinates are inserted
        /// with the invariant culture so the decimal separator is a dot; a German locale would
        /// otherwise produce a comma and break the query.
        /// </summary>
        private const string LOCATION_QUERY_URL = @"http://maps.googleapis.com/maps/api/geocode/json?address={0}&sensor=true&language=de&location={1},{2}&radius=1300"; //{0}=adresse, {1}=Lat, {2}=Lon
        private const string LOCATION_QUERY_URL_WITHOUT_POS = @"http://maps.googleapis.com/maps/api/geocode/json?address={0}&sensor=false&language=de"; //{0}=adresse
        private const string LOCATION_QUERY_REVERSE_URL_WITHOUT_POS = @"https://maps.googleapis.com/maps/api/geocode/json?latlng={0},{1}&sensor=false&language=de";
        private const string LOCATION_QUERY_REVERSE_URL = @"https://maps.googleapis.com/maps/api/geocode/json?latlng={0},{1}&sensor=true&language=de&location={2},{3}"; //{0}=Lat, {1}=Lon
        private const string AUTOCOMPLETE_QUERY_URL = @"https://maps.googleapis.com/maps/api/place/autocomplete/json?input={0}&types=geocode&language=de&sensor=false&key={1}"; //{0}=input {1}=key
        private const string AUTOCOMPLETE_QUERY_WITH_POSITION_URL = @"https://maps.googleapis.com/maps/api/place/autocomplete/json?input={0}&location={2},{3}&radius=1300&types=geocode&language=de&sensor=true&key={1}"; //{0}=input {1}=key {2}=Lat {3}=Lon

        static Geocoder geoCoder = new Geocoder(AppLogic.Context);
        /// <summary>
        /// Shared by CurrentPosAsync for one-shot fixes and by LocationUpdates for continuous
        /// listening. Its IsListening state decides whether CurrentPosAsync returns LastPos or asks
        /// for a new fix.
        /// </summary>
        public static Xamarin.Geolocation.Geolocator locator = new Xamarin.Geolocation.Geolocator(AppLogic.Context) { DesiredAccuracy = 500 };

        public static readonly GeoCoordinate DefPos = new GeoCoordinate(50.48547, 10.638316);
        #endregion
        #region Props

        public static event EventHandler<PositionEventArgs> PositionChange;
        public static event EventHandler<PositionErrorEventArgs> PositionError;


        public double Lat { get; set; }
        public double Lon { get; set; }
        #endregion
        public static bool IsGeolocationEnabled => locator.IsGeolocationEnabled;
        public static bool IsGeolocationAvailable => locator.IsGeolocationAvailable;
        public static bool IsGeolocationListening => locator.IsListening;

        #region Construktor/Types
        /// <summary>
        /// Written by CurrentPosAsync, including a null from ExternalPosProvider, and by
        /// HandlePosChanged. While it is null, queries are sent without a location bias.
        /// </summary>
        public static GeoCoordinate LastPos { get; set; }

        public GeoCoordinate(double lat, double lon) { Lat = lat; Lon = lon; }
        public GeoCoordinate() : this(0, 0) { }
        public GeoCoordinate(Xamarin.Geolocation.Position pos) : this(pos.Latitude, pos.Longitude) { }
        public static implicit operator GeoCoordinate(Xamarin.Geolocation.Position pos) { return new GeoCoordinate(pos); }
        public static implicit operator GeoCoordinate(LatLng latlng) { return new GeoCoordinate(latlng.Latitude, latlng.Longitude); }

        /// <summary>
        /// A null Android Location converts to a null GeoCoordinate.
        /// </summary>
        public static implicit operator GeoCoordinate(Android.Locations.Location loc)
        {
            if (loc != null)
            {
                return new GeoCoordinate(loc.Latitude, loc.Longitude);
            }
            return null;
        }
        public static implicit operator LatLng(GeoCoordinate coord) { return new LatLng(coord.Lat, coord.Lon); }

        /// <summary>
        /// Compares with exact double equality, so positions differing by any rounding are unequal;
        /// GetHashCode XORs the same two fields so equal instances hash alike.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (!(obj is GeoCoordinate)) return false;

            var p = obj as GeoCoordinate;
            return (Lat == p.Lat) && (Lon == p.Lon);
        }
        public override int GetHashCode()
        {
            return Lat.GetHashCode() ^ Lon.GetHashCode();
        }

        #region Geocoding

        /// <summary>
        /// Joins the non-empty parts of an Android Address into one line: feature name, street with
        /// the house number after a space, postal code with the city after a space, then admin
        /// area, with ", " only between parts that exist. Example: feature "A", street "Main",
        /// number "5", postal code "123", city "Town" and no admin area give "A, Main 5, 123 Town".
        /// </summary>
        private static string LocationToString(Address placemark)
        {
            var sb = new StringBuilder();

            if (placemark.FeatureName != null && placemark.FeatureName.Length > 0)
            {
                sb.Append(placemark.FeatureName);
            }
            if (placemark.Thoroughfare != null && placemark.Thoroughfare.Length > 0)
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(placemark.Thoroughfare);
            }
            if (placemark.SubThoroughfare != null && placemark.SubThoroughfare.Length > 0)
            {
                sb.Append(" ").Append(placemark.SubThoroughfare);
            }
            if (placemark.PostalCode != null && placemark.PostalCode.Length > 0)
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(placemark.PostalCode);
            }
            if (placemark.Locality != null && placemark.Locality.Length > 0)
            {
                if (placemark.PostalCode != null && placemark.PostalCode.Length > 0)
                {
                    sb.Append(" ");
                }
                else if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(placemark.Locality);
            }

            if (placemark.AdminArea != null && placemark.AdminArea.Length > 0)
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(placemark.AdminArea);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Copies only non-empty Address fields into a new Location, so blank fields keep
        /// Location's own values; the coordinate and the one-line address from LocationToString are
        /// always set.
        /// </summary>
        private static Location ConvertLocation(Android.Locations.Address address)
        {
            Location location = new Location();
            if (address.FeatureName != null && address.FeatureName.Length > 0)
            {
                location.Name = address.FeatureName;
            }
            if (address.AdminArea != null && address.AdminArea.Length > 0)
            {
                location.AdministrativeArea = address.AdminArea;
            }
            if (address.Thoroughfare != null && address.Thoroughfare.Length > 0)
            {
                location.Streetname = address.Thoroughfare;
            }
            if (address.SubThoroughfare != null && address.SubThoroughfare.Length > 0)
            {
                location.Streetnumber = address.SubThoroughfare;
            }
            if (address.PostalCode != null && address.PostalCode.Length > 0)
            {
                location.PostalCode = address.PostalCode;
            }
            if (address.Locality != null && address.Locality.Length > 0)
            {
                location.City = address.Locality;
            }
            location.Coordinate = new GeoCoordinate(address.Latitude, address.Longitude);
            location.AddressString = LocationToString(address);

            return location;
        }

        /// <summary>
        /// Returns the coordinate of the first kept forward-geocoding result. A null or empty
        /// result list gives null, and so does any exception, after its stack trace is written to
        /// the console.
        /// </summary>
        public static async Task<GeoCoordinate> SearchForLocationSingleAsync(string address)
        {
            try
            {
                IList<Location> res = await SearchForLocationResultsAsync(address, 1);
                return res == null || res.Count == 0 ? null : res.First().Coordinate;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.StackTrace);
            }
            return null;
        }
        /// <summary>
        /// True when any entry of the types array matches value through Tools.EqualsIgnoreCase;
        /// used to decide which Location field an address component fills.
        /// </summary>
        private static bool CheckIfContains(JsonArray array, string value)
        {
            return array.FirstOrDefault(v => Tools.EqualsIgnoreCase((string)v, value)) != null;
        }

        /// <summary>
        /// Forward geocoding by address text. The address is URL-encoded, and when LastPos is known
        /// it is sent with a radius of 1300 so nearby matches can be preferred. A maxResults of
        /// zero or less means no limit.
        /// </summary>
        public static async Task<IList<Location>> SearchForLocationResultsAsync(string address, int maxResults = -1)
        {
            string url;
            GeoCoordinate curr = LastPos;
            if (curr != null)
            {
                url = string.Format(LOCATION_QUERY_URL, System.Web.HttpUtility.UrlEncode(address), curr.Lat.ToString(CultureInfo.InvariantCulture), curr.Lon.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                url = string.Format(LOCATION_QUERY_URL_WITHOUT_POS, System.Web.HttpUtility.UrlEncode(address));
            }

            string resp = await AppLogic.Instance.GetModule<WebRequestorNew>(AppLogic.MODULE.WEB).LoadStringFromURLAsync(url);
            return ParseGoogleLocationResponse(resp, maxResults);

        }

        /// <summary>
        /// Reverse geocoding for the given coordinate; LastPos, when set, is sent as an extra
        /// location parameter, as in the forward search.
        /// </summary>
        public static async Task<IList<Location>> SearchForLocationResultsAsync(double lat, double lon, int maxResults = -1)
        {
            string url;
            var curr = LastPos;
            if (curr != null)
            {
                url = string.Format(LOCATION_QUERY_REVERSE_URL, lat.ToString(CultureInfo.InvariantCulture), lon.ToString(CultureInfo.InvariantCulture), curr.Lat.ToString(CultureInfo.InvariantCulture), curr.Lon.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                url = string.Format(LOCATION_QUERY_REVERSE_URL_WITHOUT_POS, lat.ToString(CultureInfo.InvariantCulture), lon.ToString(CultureInfo.InvariantCulture));
            }

            string resp = await AppLogic.Instance.GetModule<WebRequestorNew>(AppLogic.MODULE.WEB).LoadStringFromURLAsync(url);
            return ParseGoogleLocationResponse(resp, maxResults);

        }

        /// <summary>
        /// Turns a Google geocode JSON response into Locations. Status OK maps the results, and
        /// ZERO_RESULTS gives an empty list. A null response or any other status gives null, so
        /// callers must tell null apart from empty.
        /// </summary>
        private static IList<Location> ParseGoogleLocationResponse(string resp, int maxResults = -1)
        {
            if (resp != null)
            {
                JsonValue obj = JsonValue.Parse(resp);
                string status = (string)obj["status"];
                if (status.Equals("OK"))
                {
                    // An address component can carry several types and fills every matching field,
                    // and a later component of the same type overwrites an earlier one. The
                    // first-level administrative area takes the short name, and every other field
                    // takes the long name.
                    IEnumerable<Location> results = ((JsonArray)obj["results"]).Select(prediction =>
                    {
                        Location loc = new Location();
                        foreach (JsonObject component in (IEnumerable)prediction["address_components"])
                        {
                            JsonArray types = component["types"] as JsonArray;

                            if (CheckIfContains(types, "route"))
                            {
                                loc.Name = (string)component["long_name"];
                            }
                            if (CheckIfContains(types, "locality"))
                            {
                                loc.City = (string)component["long_name"];
                            }
                            if (CheckIfContains(types, "country"))
                            {
                                loc.Country = (string)component["long_name"];
                            }
                            if (CheckIfContains(types, "administrative_area_level_1"))
                            {
                                loc.AdministrativeArea = (string)component["short_name"];
                            }
                            if (CheckIfContains(types, "postal_code"))
                            {
                                loc.PostalCode = (string)component["long_name"];
                            }
                            if (CheckIfContains(types, "administrative_area_level_2"))
                            {
                                loc.AreaOfInterest = (string)component["long_name"];
                            }
                        }
                        loc.AddressString = (string)prediction["formatted_address"];
                        var lat = prediction["geometry"]["location"]["lat"];
                        var lon = prediction["geometry"]["location"]["lng"];
                        loc.Coordinate = new GeoCoordinate((double)lat, (double)lon);
                        return loc;
                    }).Where(l => l.Country == "Deutschland" || l.Country == "Österreich");

                    // Filtering runs before Take and the query is lazy, so maxResults counts only
                    // kept results and parsing stops once enough are found. Example: with
                    // maxResults 1, a first result in another country and a second in Germany, the
                    // second is returned.
                    if (maxResults > 0)
                    {
                        return results.Take(maxResults).ToList();
                    }
                    else
                    {
                        return results.ToList();
                    }
                }
                else if (status.Equals("ZERO_RESULTS"))//no results found;
                {
                    return new List<Location>(0);
                }
            }

            return null;
        }

        /// <summary>
        /// Forward search capped at ten kept results.
        /// </summary>
        public static async Task<IList<Location>> SearchForLocationAsync(string address)
        {
            return await SearchForLocationResultsAsync(address, 10);
        }

        /// <summary>
        /// Place autocomplete. It returns the description strings of predictions whose text
        /// contains Deutschland or Österreich. Status OK gives that list, ZERO_RESULTS an empty
        /// list, and a null response or any other status null.
        /// </summary>
        public static async Task<IList<string>> SearchForLocationAutocompleteAsync(string address)
        {
            string url;
            GeoCoordinate curr = LastPos;
            if (curr != null)
            {
                url = string.Format(AUTOCOMPLETE_QUERY_WITH_POSITION_URL, System.Web.HttpUtility.UrlEncode(address), GOOGLE_PLACES_KEY, curr.Lat.ToString(CultureInfo.InvariantCulture), curr.Lon.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                url = string.Format(AUTOCOMPLETE_QUERY_URL, System.Web.HttpUtility.UrlEncode(address), GOOGLE_PLACES_KEY);
            }
            string resp = await AppLogic.Instance.GetModule<WebRequestorNew>(AppLogic.MODULE.WEB).LoadStringFromURLAsync(url);
            if (resp != null)
            {
                JsonValue obj = JsonValue.Parse(resp);
                string status = (string)obj["status"];
                if (status.Equals("OK"))
                {
                    return ((JsonArray)obj["predictions"]).Select(prediction => (string)prediction["description"]).Where(s => s.Contains("Deutschland") || s.Contains("Österreich")).ToList();
                }
                else if (status.Equals("ZERO_RESULTS"))
                {
                    return new List<string>(0);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the address line of the first reverse-geocoded result for this coordinate.
        /// </summary>
        public async Task<string> QueryAddressStringAsync()
        {
            Location res = await QueryLocationAsync();
            return res.AddressString;
        }

        /// <summary>
        /// Reverse-geocodes this coordinate: no results give a new empty Location, while an
        /// exception gives null.
        /// </summary>
        public async Task<Location> QueryLocationAsync()
        {
            try
            {
                IList<Location> res = await SearchForLocationResultsAsync(Lat, Lon);
                return res == null || res.Count == 0 ? new Location() : res.First();
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Cache for CurrentLocationViaIPAsync. A lookup that finds no result stores null, so the
        /// next call queries again.
        /// </summary>
        static Location ipGeoLocation;
        /// <summary>
        /// Locates the current IP-Adress
        /// </summary>
        /// <returns>The location via IP</returns>
        /// <param name="force">If set to <c>true</c> forces a geocode update.</param>
        public static async Task<Location> CurrentLocationViaIPAsync(bool force = false)
        {
            if (ipGeoLocation != null && !force)
            {
                return ipGeoLocation;
            }

            // The response is read as JSON whose region_name and country_name are joined as
            // "region, country" and forward geocoded; the first kept result is cached and
            // returned.
            string publicIP = await AppLogic.Instance.GetModule<WebRequestorNew>(AppLogic.MODULE.WEB).LoadStringFromURLAsync("http://freegeoip.net/json/");
            if (publicIP != null && publicIP.Length > 0)
            {
                try
                {
                    Newtonsoft.Json.Linq.JObject json = Newtonsoft.Json.Linq.JObject.Parse(publicIP);
                    return ipGeoLocation = (await SearchForLocationResultsAsync(json["region_name"].ToString() + ", " + json["country_name"].ToString())).FirstOrDefault();
                }
                catch (Exception)
                {
                    // Parse or lookup failures return null without changing the cache.
                    System.Console.WriteLine("Error could not receive ip address");
                }
            }
            return null;
        }

        /// <summary>
        /// Cache for CurrentLocationLowAccuracyAsync; a stored null makes the next call look up
        /// again.
        /// </summary>
        static Location lowAccLocation;
        /// <summary>
        /// Locates the via low precision , but faster than ip
        /// </summary>
        /// <returns>The location low accuracy.</returns>
        /// <param name="force">If set to <c>true</c> forces a geocode update.</param>
        public static async Task<Location> CurrentLocationLowAccuracyAsync(bool force = false)
        {
            if (lowAccLocation != null && !force)
            {
                return lowAccLocation;
            }
            // Uses the mobile network's country code: "at" searches for Austria and any other
            // non-empty code for Germany. When that search finds nothing, or no network country is
            // available, the IP lookup is used without force, so its own cache applies. The result
            // is cached even when it is null.
            var telManager = AppLogic.Context.GetSystemService(Android.Content.Context.TelephonyService) as Android.Telephony.TelephonyManager;
            if (telManager != null && telManager.NetworkCountryIso != null && telManager.NetworkCountryIso.Length > 0)
            {
                IList<Location> locations = await SearchForLocationAsync(telManager.NetworkCountryIso.Equals("at") ? "Austria" : "Germany");
                Location location = locations != null ? locations.FirstOrDefault() : null;
                if (location == null)
                {
                    location = await CurrentLocationViaIPAsync();
                }
                return lowAccLocation = location;
            }
            else
            {
                return lowAccLocation = await CurrentLocationViaIPAsync();
            }
        }

        /// <summary>
        /// When set, CurrentPosAsync takes this result instead of asking the device locator.
        /// </summary>
        public static Func<GeoCoordinate> ExternalPosProvider { get; set; }


        /// <summary>
        /// Gets the curr position, must be run on the UI-Thread
        /// </summary>
        /// <returns>The position.</returns>
        /// <param name="force">If set to <c>true</c> forces a position update.</param>
        public static async Task<GeoCoordinate> CurrentPosAsync(bool force = false)
        {
            // While the locator is listening and force is false, LastPos is returned, kept current
            // by HandlePosChanged. Otherwise an external provider wins if one is set; failing
            // that, the locator is asked for one fix with a 10000 ms timeout.
            if (!locator.IsListening || force)
            {
                if (ExternalPosProvider != null)
                {
                    var pos = ExternalPosProvider();
                    LastPos = pos;
                    return pos;
                }

                try
                {
                    // The cast goes through the implicit conversion from Position.
                    GeoCoordinate coord = (GeoCoordinate)await locator.GetPositionAsync(timeout: 10000);
                    LastPos = coord;
                    return coord;
                }
                catch (GeolocationException exc)
                {
                    System.Console.WriteLine("Position not available ({0})", exc.Message);
                    PositionError?.Invoke(null, new PositionErrorEventArgs(exc.Error));
                }
                catch (Exception exc)
                {
                    System.Console.WriteLine("Position not available ({0})", exc.Message);
                    PositionError?.Invoke(null, new PositionErrorEventArgs(GeolocationError.PositionUnavailable));
                }
                return null;
            }
            return LastPos;
        }

        #endregion
        #endregion
        #region "directions/maps"



        const string DIRECTIONS_URL = "http://maps.googleapis.com/maps/api/directions/json?origin=";


        /// <param name="src">From.lat/lon as startpoint</param>
        /// <param name="dest">Dest.lat/lon as wayend</param>
        /// <param name="otherDest">Additional waypoints</param>
        /// <returns>Directions Object with route info</returns>
        public static async Task<Directions> GetDirectionsAsync(GeoCoordinate src, GeoCoordinate dest, params GeoCoordinate[] otherDest)
        {
            // Origin, destination and any waypoints are written as lat,lon pairs in the invariant
            // culture. Example: src (1.5, 2) and dest (3, 4.25) give
            // origin=1.5,2&destination=3,4.25&sensor=true.
            StringBuilder sb = new StringBuilder();
            sb.Append(DIRECTIONS_URL);
            sb.Append(src.Lat.ToString(CultureInfo.InvariantCulture));
            sb.Append(",");
            sb.Append(src.Lon.ToString(CultureInfo.InvariantCulture));
            sb.Append("&");
            sb.Append("destination=");
            sb.Append(dest.Lat.ToString(CultureInfo.InvariantCulture));
            sb.Append(",");
            sb.Append(dest.Lon.ToString(CultureInfo.InvariantCulture));
            sb.Append("&sensor=true");
            // Waypoints are added whenever extra points are given, separated by "|".
            if (otherDest != null && otherDest.Length > 0)
            {
                sb.Append("&waypoints=");
                for (int i = 0; i < otherDest.Length; i++)
                {
                    if (i > 0)
                    {
                        sb.Append("|");
                    }
                    sb.Append(otherDest[i].Lat.ToString(CultureInfo.InvariantCulture));
                    sb.Append(",");
                    sb.Append(otherDest[i].Lon.ToString(CultureInfo.InvariantCulture));
                }
            }
            // A null response gives null; otherwise Json.NET deserializes the JSON into
            // Directions.
            string resp = await GetDirections(sb.ToString());
            if (resp != null)
            {
                return JsonConvert.DeserializeObject<Directions>(resp);
            }
            return null;
        }

        static async Task<string> GetDirections(string url)
        {
            return await AppLogic.Instance.GetModule<WebRequestorNew>(AppLogic.MODULE.WEB).LoadStringFromURLAsync(url);
        }
        #endregion
        /// <summary>
        /// Distance from this point to point in the given unit, via the law-of-cosines helper
        /// below.
        /// </summary>
        public double Distance(GeoCoordinate point, UNIT unit)
        {
            return distance(Lat, Lon, point.Lat, point.Lon, unit);
        }

        /// <summary>
        /// true starts listening and subscribes both forwarders only when not already listening, so
        /// repeated starts add no duplicate handlers. false always unsubscribes and stops.
        /// </summary>
        public static void LocationUpdates(bool startStop)
        {
            if (startStop && !locator.IsListening)
            {
                locator.StartListening(minTime:2000, minDistance:200);
                locator.PositionChanged += HandlePosChanged;
                locator.PositionError += HandlePositionError;
            }
            else if (!startStop)
            {
                locator.PositionChanged -= HandlePosChanged;
                locator.PositionError -= HandlePositionError;
                locator.StopListening();
            }
        }
        static void HandlePositionError (object sender, PositionErrorEventArgs e)
        {
            PositionError?.Invoke(sender, e);
        }

        /// <summary>
        /// Subscribers run before LastPos is updated, so inside a PositionChange handler LastPos
        /// still holds the previous position.
        /// </summary>
        static void HandlePosChanged(object sender, PositionEventArgs e)
        {
            if (PositionChange != null)
            {
                PositionChange(sender, e);
            }
            LastPos = (GeoCoordinate)e.Position;
        }

        #region Calculation

        /// <summary>
        /// Spherical law of cosines. The central angle in degrees times 60 gives nautical miles,
        /// and times 1.1515 statute miles, which MILES returns unchanged; KM and N_MILES rescale
        /// from there. Example: two points one degree of latitude apart on one meridian give an
        /// angle of 1, so 69.09 miles, 111.19 km or 60.0 nautical miles.
        /// </summary>
        private static double distance(double lat1, double lon1, double lat2, double lon2, UNIT unit)
        {
            double theta = lon1 - lon2;
            double dist = Math.Sin(deg2rad(lat1)) * Math.Sin(deg2rad(lat2)) + Math.Cos(deg2rad(lat1)) * Math.Cos(deg2rad(lat2)) * Math.Cos(deg2rad(theta));
            // Rounding can push the cosine slightly above 1 for identical points, so it is capped
            // at 1 before Acos, which would return NaN.
            dist = Math.Acos(Math.Min(dist, 1));
            dist = rad2deg(dist);
            dist = dist * 60 * 1.1515;
            if (unit == UNIT.KM)
            {
                dist = dist * 1.609344;
            }
            else if (unit == UNIT.N_MILES)
            {

                dist = dist * 0.8684;
            }

            return (dist);
        }

        public enum UNIT { KM = 0, MILES, N_MILES }

        private static double deg2rad(double deg)
        {
            return (deg * Math.PI / 180.0);
        }
        private static double rad2deg(double rad)
        {
            return (rad / Math.PI * 180.0);
        }

        public override string ToString()
        {
            return $"[GeoCoordinate: Lat={Lat}, Lon={Lon}]";
        }
        #endregion

        /// <summary>
        /// Each doubling of the radius lowers the zoom by one level, rounded to the nearest whole
        /// level. Example: radius 1 gives 14 and radius 4 gives 12, while radius 3 gives 14 − 1.58
        /// = 12.42, rounded to 12. A radius of zero or less gives no finite level.
        /// </summary>
        public static float RadiusToZoom(float radius)
        {
            return (float) Math.Round(14 - Math.Log(radius) / Math.Log(2));
        }

        /// <summary>
        /// Destination point on a sphere. Range is divided by the earth radius in meters, so it is
        /// in meters, and bearing is in degrees clockwise from north. Example: range 0 returns the
        /// same coordinate.
        /// </summary>
        public GeoCoordinate CalculateDerivedPosition(double range, double bearing)
        {
            double latA = deg2rad(Lat);
            double lonA = deg2rad(Lon);
            double angularDistance = range / EARTH_RADIUS_M;
            double trueCourse = deg2rad(bearing);

            double lat = Math.Asin(
                Math.Sin(latA) * Math.Cos(angularDistance) +
                Math.Cos(latA) * Math.Sin(angularDistance) * Math.Cos(trueCourse));

            double dlon = Math.Atan2(
                Math.Sin(trueCourse) * Math.Sin(angularDistance) * Math.Cos(latA),
                Math.Cos(angularDistance) - Math.Sin(latA) * Math.Sin(lat));

            // Wraps a longitude that passes 180°: in degrees, 179 plus a 2 degree step gives (181
            // + 180) % 360 − 180 = −179.
            double lon = ((lonA + dlon + Math.PI) % (Math.PI * 2)) - Math.PI;

            return new GeoCoordinate(rad2deg(lat), rad2deg(lon));
        }

        //EARTH_RADIUS_M  Earth radius in meters
        private const double EARTH_RADIUS_M = 6.37E6;
    }
}
