// The maps host's geocoding, place autocomplete and directions APIs, from addresses.json. Addresses
// match when they hold every word of the query; a route is the straight line through its points.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace StandIn.Web
{
	static class GeoServer
	{
		const string HOST = "maps.googleapis.com";
		const double REVERSE_RADIUS_KM = 10;

		public static void Register (WebServer server)
		{
			server.Route (HOST, "/maps/api/geocode/json", request => {
				var addresses = JArray.Parse (server.ReadData ("addresses.json")).Cast<JObject> ();
				var latlng = Point (request.Query ["latlng"]);
				// Reverse geocoding answers only the stored addresses within 10 km of the point,
				// nearest first, whereas Google's geocoding API answers for any point.
				if (latlng != null)
					addresses = addresses.Where (a => Km (a, latlng) <= REVERSE_RADIUS_KM).OrderBy (a => Km (a, latlng));
				else if (request.Query ["address"] != null)
					addresses = Near (Matching (addresses, request.Query ["address"]), request.Query ["location"]);
				else
					return Json (new JObject { { "status", "INVALID_REQUEST" }, { "results", new JArray () } });
				return Answer ("results", addresses.Select (Result).ToArray ());
			});

			server.Route (HOST, "/maps/api/place/autocomplete/json", request => {
				var addresses = Matching (JArray.Parse (server.ReadData ("addresses.json")).Cast<JObject> (), request.Query ["input"] ?? "");
				return Answer ("predictions", Near (addresses, request.Query ["location"]).Take (5)
					.Select (a => new JObject { { "description", a ["street"] + " " + a ["nr"] + ", " + a ["city"] + ", " + a ["country"] } }).ToArray ());
			});

			server.Route (HOST, "/maps/api/directions/json", request => {
				var origin = Point (request.Query ["origin"]);
				var destination = Point (request.Query ["destination"]);
				// Origin and destination must both be lat,lng pairs; an address or place, which
				// Google's directions API also accepts, gives INVALID_REQUEST here.
				if (origin == null || destination == null)
					return Json (new JObject { { "status", "INVALID_REQUEST" }, { "routes", new JArray () } });
				var waypoints = (request.Query ["waypoints"] ?? "").Split ('|').Select (Point).Where (p => p != null);
				var points = new [] { origin }.Concat (waypoints).Concat (new [] { destination });
				// The one route is a single straight polyline through origin, waypoints and
				// destination, with no legs or steps, unlike Google's routes along roads.
				return Answer ("routes", new [] { new JObject { { "overview_polyline", new JObject { { "points", Encode (points) } } } } });
			});
		}

		static Response Answer (string name, JObject[] items)
		{
			return Json (new JObject { { "status", items.Length > 0 ? "OK" : "ZERO_RESULTS" }, { name, new JArray (items) } });
		}

		static IEnumerable<JObject> Matching (IEnumerable<JObject> addresses, string query)
		{
			var words = query.Split (new [] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
			return addresses.Where (a => words.All (w => Formatted (a).IndexOf (w, StringComparison.OrdinalIgnoreCase) >= 0));
		}

		/// <summary>With a location, the nearest matches come first.</summary>
		static IEnumerable<JObject> Near (IEnumerable<JObject> addresses, string location)
		{
			var point = Point (location);
			return point == null ? addresses : addresses.OrderBy (a => Km (a, point));
		}

		static string Formatted (JObject a)
		{
			return a ["street"] + " " + a ["nr"] + ", " + a ["zip"] + " " + a ["city"] + ", " + a ["country"];
		}

		static JObject Result (JObject a)
		{
			var components = new JArray ();
			// Each component also gets the political type, unlike Google's answers, where street
			// number, route and postal code carry only their own type.
			Action<string, string, string> add = (name, shortName, type) => {
				if (name != null)
					components.Add (new JObject { { "long_name", name }, { "short_name", shortName ?? name }, { "types", new JArray (type, "political") } });
			};
			add ((string)a ["nr"], null, "street_number");
			add ((string)a ["street"], null, "route");
			add ((string)a ["city"], null, "locality");
			add ((string)a ["district"], null, "administrative_area_level_2");
			add ((string)a ["state"], (string)a ["stateShort"], "administrative_area_level_1");
			add ((string)a ["country"], null, "country");
			add ((string)a ["zip"], null, "postal_code");
			return new JObject {
				{ "address_components", components },
				{ "formatted_address", Formatted (a) },
				{ "geometry", new JObject { { "location", new JObject { { "lat", a ["lat"] }, { "lng", a ["lon"] } } } } } };
		}

		static double[] Point (string text)
		{
			var parts = (text ?? "").Split (',');
			double lat, lon;
			if (parts.Length != 2 || !double.TryParse (parts [0], NumberStyles.Float, CultureInfo.InvariantCulture, out lat) ||
				!double.TryParse (parts [1], NumberStyles.Float, CultureInfo.InvariantCulture, out lon))
				return null;
			return new [] { lat, lon };
		}

		static double Km (JObject a, double[] p)
		{
			double dLat = (double)a ["lat"] - p [0], dLon = ((double)a ["lon"] - p [1]) * Math.Cos (p [0] * Math.PI / 180);
			return Math.Sqrt (dLat * dLat + dLon * dLon) * 111.2;
		}

		/// <summary>The encoded polyline format: each coordinate in 1e-5 degrees, as a difference to the one before.</summary>
		static string Encode (IEnumerable<double[]> points)
		{
			var sb = new StringBuilder ();
			long lastLat = 0, lastLon = 0;
			foreach (var p in points) {
				long lat = (long)Math.Round (p [0] * 1e5), lon = (long)Math.Round (p [1] * 1e5);
				Encode (sb, lat - lastLat);
				Encode (sb, lon - lastLon);
				lastLat = lat;
				lastLon = lon;
			}
			return sb.ToString ();
		}

		static void Encode (StringBuilder sb, long value)
		{
			value = value < 0 ? ~(value << 1) : value << 1;
			while (value >= 0x20) {
				sb.Append ((char)((0x20 | (value & 0x1f)) + 63));
				value >>= 5;
			}
			sb.Append ((char)(value + 63));
		}

		static Response Json (JToken o)
		{
			return Response.Text (o.ToString (), "application/json");
		}
	}
}
