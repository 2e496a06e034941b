// The venue search host of RenteTor and its endpoint config: region search, details, fan clubs,
// single venues (bookmarks) and the simple search, from venues.json and clubs.json. A venue lists its
// types main type first; offers are dated in days relative to the request.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;

namespace StandIn.Web
{
	static class VenueServer
	{
		const string HOST = "api.rentetor.example";
		// The numbers the app reads a venue type from.
		static readonly string[] TYPES = { "NONE", "BAR", "HOTEL", "HOTELBAR", "THREE_D_BAR" };

		public static void Register (WebServer server)
		{
			server.Route ("config.example", "/app/config.plist", request => Response.Text (server.ReadData ("venues_config.plist"), "application/xml"));

			// Venues inside the corners of the asked types whose club contains the club filter,
			// nearest to the region's centre first, one entry per asked type of a venue.
			server.Route (HOST, "/search", request => {
				var query = Latin1Query (request);
				double lat1 = Number (query ["lat1"]), lon1 = Number (query ["lon1"]), lat2 = Number (query ["lat2"]), lon2 = Number (query ["lon2"]);
				var club = query ["club"] ?? "";
				var venues = Venues (server).Where (v => Between ((double)v ["lat"], lat1, lat2) && Between ((double)v ["lon"], lon1, lon2) &&
					((string)v ["club"] ?? "").IndexOf (club, StringComparison.OrdinalIgnoreCase) >= 0)
					.OrderBy (v => Distance (v, (lat1 + lat2) / 2, (lon1 + lon2) / 2));
				return Json (new JArray (venues.SelectMany (v => Pois (v, query))));
			});

			server.Route (HOST, "/bookmarks", request => {
				var query = Latin1Query (request);
				return Json (new JArray (Venues (server).Where (v => (string)v ["id"] == query ["id"]).SelectMany (v => Pois (v, query))));
			});

			server.Route (HOST, "/details", request => {
				var venue = Venues (server).FirstOrDefault (v => (string)v ["id"] == request.Query ["id"]);
				return venue == null ? Response.NotFound ("no venue " + request.Query ["id"]) : Json (Details (venue, request.Now));
			});

			// The Austrian clubs first, then the German ones.
			server.Route (HOST, "/clubs", request => {
				var clubs = JObject.Parse (server.ReadData ("clubs.json"));
				return Json (new JArray (new [] { "AT", "DE" }.Select (country => new JObject { { "clubs", new JArray (clubs [country].Select (name => new JObject {
					{ "name", name }, { "img", "http://img.rentetor.example/clubs/" + Uri.EscapeDataString (((string)name).ToLowerInvariant ().Replace (' ', '-')) + ".png" } })) } })));
			});

			// Venues whose name and address hold every word of the term (so also a venue's address line
			// as the app shows it), keyed by id.
			server.Route (HOST, "/simplesearch", request => {
				var words = (Latin1Query (request) ["term"] ?? "").Split (new [] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
				var found = Venues (server).Where (v => words.All (w => string.Join (" ", new [] { "name", "street", "nr", "zip", "city" }.Select (f => (string)v [f]))
					.IndexOf (w, StringComparison.OrdinalIgnoreCase) >= 0));
				return Json (new JObject { { "currentData", new JObject (found.Select (v => new JProperty ((string)v ["id"], new JObject {
					{ "id", v ["id"] }, { "name", v ["name"] },
					{ "mapdata", new JObject { { "latitude", v ["lat"] }, { "longitude", v ["lon"] } } },
					{ "description", new JObject { { "street", v ["street"] + " " + v ["nr"] }, { "city", v ["zip"] + " " + v ["city"] } } } }))) } });
			});
		}

		static JArray Venues (WebServer server)
		{
			return JArray.Parse (server.ReadData ("venues.json"));
		}

		/// <summary>The app encodes the club and the search term in ISO-8859-1.</summary>
		static System.Collections.Specialized.NameValueCollection Latin1Query (Request request)
		{
			return HttpUtility.ParseQueryString (request.RawQuery, Encoding.Latin1);
		}

		static double Number (string text)
		{
			return double.Parse (text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
		}

		static bool Between (double value, double a, double b)
		{
			return value >= Math.Min (a, b) && value <= Math.Max (a, b);
		}

		static double Distance (JToken venue, double lat, double lon)
		{
			double dLat = (double)venue ["lat"] - lat, dLon = ((double)venue ["lon"] - lon) * Math.Cos (lat * Math.PI / 180);
			return dLat * dLat + dLon * dLon;
		}

		/// <summary>The venue as a search result, once for each of its types that the query's flags ask for.</summary>
		static JObject[] Pois (JToken venue, System.Collections.Specialized.NameValueCollection query)
		{
			var flags = new [] { "bar", "hotel", "hotelbar", "threed" };
			return venue ["types"].Select (t => Array.IndexOf (TYPES, (string)t))
				.Where (type => bool.Parse (query [flags [type - 1]] ?? "false"))
				.Select (type => new JObject {
					{ "ID", venue ["id"] }, { "Name", venue ["name"] }, { "Club", venue ["club"] }, { "PioType", type },
					{ "Rating", venue ["rating"] ?? 0 }, { "Streetname", venue ["street"] }, { "Streetnumber", venue ["nr"] },
					{ "PostalCode", venue ["zip"] }, { "City", venue ["city"] }, { "AdministrativeArea", venue ["state"] },
					{ "Coordinate", new JObject { { "Lat", venue ["lat"] }, { "Lon", venue ["lon"] } } } }).ToArray ();
		}

		/// <summary>The venue's details as sections; the hotel-bar's own texts go in TagsHB.</summary>
		static JObject Details (JToken venue, DateTime now)
		{
			var picture = "http://img.rentetor.example/venues/" + venue ["id"] + ".jpg";
			var sections = new JArray ();
			Action<string, string, JToken, JToken> add = (id, name, tags, tagsHB) => {
				var section = new JObject { { "sectionId", id }, { "Name", name } };
				if (tags != null)
					section ["Tags"] = tags;
				if (tagsHB != null)
					section ["TagsHB"] = tagsHB;
				sections.Add (section);
			};
			Func<string, JToken> text = field => venue [field] == null ? null : new JObject { { "text", venue [field] } };
			add ("DETAILS", null, new JObject { { "bild", picture } }, null);
			add ("TAGS", "Ausstattung", venue ["tags"] ?? new JObject (), null);
			if (venue ["contact"] != null)
				add ("CONTACT", "Kontakt", venue ["contact"], null);
			if (venue ["connection"] != null)
				add ("CONNECTION", "Anfahrt", venue ["connection"], null);
			if (venue ["desc"] != null || venue ["descHB"] != null)
				add ("DESC", "Beschreibung", text ("desc"), text ("descHB"));
			if (venue ["times"] != null || venue ["timesHB"] != null)
				add ("OPENINGTIMES", "Öffnungszeiten", venue ["times"], venue ["timesHB"]);
			if (venue ["program"] != null)
				add ("PROGRAM", "Programm", venue ["program"], null);
			if (venue ["offers"] != null)
				add ("OFFERS", "Angebote", new JArray (venue ["offers"].Select (o => new JObject {
					{ "title", o ["title"] }, { "text", o ["text"] }, { "img", "http://img.rentetor.example/offers/" + venue ["id"] + ".jpg" },
					{ "validFrom", now.Date.AddDays ((int)o ["from"]).ToString ("dd.MM.yyyy, HH:mm", CultureInfo.InvariantCulture) },
					{ "validTo", now.Date.AddDays ((int)o ["to"]).AddHours (23).AddMinutes (59).ToString ("dd.MM.yyyy, HH:mm", CultureInfo.InvariantCulture) } })), null);
			var social = new JObject (new [] { "facebookId", "twitterId" }.Where (id => venue [id] != null).Select (id => new JProperty (id, venue [id])));
			if (social.HasValues)
				add ("SOCIALMEDIA", "Social Media", social, null);
			return new JObject {
				{ "Name", venue ["name"] }, { "StreetName", venue ["street"] }, { "StreetNumber", venue ["nr"] },
				{ "PostalCode", venue ["zip"] }, { "City", venue ["city"] }, { "Club", venue ["club"] },
				{ "PioType", Array.IndexOf (TYPES, (string)venue ["types"] [0]) }, { "Rating", venue ["rating"] ?? 0 },
				{ "Location", new JObject { { "Lat", venue ["lat"] }, { "Lon", venue ["lon"] } } },
				{ "AddressString", venue ["street"] + " " + venue ["nr"] + ", " + venue ["zip"] + " " + venue ["city"] },
				{ "HotelPicture", picture }, { "Details", sections } };
		}

		static Response Json (JToken o)
		{
			return Response.Text (o.ToString (), "application/json");
		}
	}
}
