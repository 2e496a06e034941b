// The live planner's host: navigation XML, the listing and details JSON and the channels XML. Events
// are dated relative to the request time by their "when": now (running), today (later today), week
// (from tomorrow to Sunday) or later (from next Monday on).
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace StandIn.Web
{
	static class LiveServer
	{
		const string HOST = "live.streaming-portal.example";

		public static void Register (WebServer server)
		{
			server.Route (HOST, "/navigation.xml", request => Response.Text (new XElement ("navigation",
				new XElement ("section", new XAttribute ("structureType", "HomeSection"), new XElement ("item", new XAttribute ("path", "home"))),
				new XElement ("section", new XAttribute ("structureType", "LiveplannerSection"), new XElement ("item", new XAttribute ("path", "liveplanner/navigation.json")))
			).ToString (), "application/xml"));

			server.Route (HOST, "/liveplanner/navigation.json", request => Json (Listing (new JObject (new JProperty ("item", new JObject (new JProperty ("path", "liveplanner/listing.json")))))));

			server.Route (HOST, "/liveplanner/listing.json", request => {
				var data = JObject.Parse (server.ReadData ("live.json"));
				var assets = data ["events"].Select (e => Asset (data, (JObject)e, request.Now, false)).OrderBy (a => (string)a ["on_air"] ["start_date"] + (string)a ["on_air"] ["start_time"]);
				return Json (Listing (new JObject (new JProperty ("asset", new JArray (assets)))));
			});

			server.Route (HOST, "/liveplanner/asset/", request => {
				var data = JObject.Parse (server.ReadData ("live.json"));
				var id = request.Path.Substring ("/liveplanner/asset/".Length).Replace (".json", "");
				var e = data ["events"].FirstOrDefault (x => (string)x ["id"] == id);
				return e == null ? Response.NotFound ("no event " + id) : Json (new JObject (new JProperty ("asset", Asset (data, (JObject)e, request.Now, true))));
			});

			server.Route (HOST, "/channels.xml", request => {
				var data = JObject.Parse (server.ReadData ("live.json"));
				return Response.Text (new XElement ("channels", data ["channels"].Select (c => new XElement ("channel",
					new XAttribute ("code", (string)c ["code"]), new XElement ("name", (string)c ["name"]), new XElement ("img", (string)c ["img"])))).ToString (), "application/xml");
			});
		}

		static Response Json (JObject o)
		{
			return Response.Text (o.ToString (), "application/json");
		}

		static JObject Listing (JObject content)
		{
			return new JObject (new JProperty ("listing", new JObject (new JProperty ("listing", content))));
		}

		/// <summary>When the event starts, as the live planner sorts it into its sections.</summary>
		static DateTime Start (JObject e, DateTime now)
		{
			int length = (int)e ["length"], day = (int?)e ["day"] ?? 0;
			var hour = TimeSpan.Parse ((string)e ["at"] ?? "20:15", CultureInfo.InvariantCulture);
			var tomorrow = now.Date.AddDays (1);
			var nextMonday = now.Date.AddDays (7 - ((int)now.DayOfWeek + 6) % 7);
			switch ((string)e ["when"]) {
			case "now":
				// Half of it has run, but it started today.
				var running = now.AddMinutes (-length / 2);
				return running < now.Date ? now.Date : running;
			case "today":
				// Between now and midnight, on a whole minute after now.
				var start = now.AddTicks ((tomorrow - now).Ticks * (day + 1) / 4);
				return start.AddMinutes (1).AddSeconds (-start.Second);
			case "week":
				int daysLeft = (nextMonday - tomorrow).Days;
				return daysLeft == 0 ? nextMonday.Add (hour) : tomorrow.AddDays (day % daysLeft).Add (hour);
			default:
				return nextMonday.AddDays (day).Add (hour);
			}
		}

		static JObject Asset (JObject data, JObject e, DateTime now, bool details)
		{
			var start = Start (e, now);
			var end = start.AddMinutes ((int)e ["length"]);
			var channel = data ["channels"].First (c => (string)c ["code"] == (string)e ["channel"]);
			int id = (int)e ["id"];
			var asset = new JObject {
				{ "type", "asset" },
				{ "id", id },
				{ "title", e ["title"] },
				{ "subtitle", e ["subtitle"] },
				{ "lenght", e ["length"] },
				{ "current_type", start <= now && now < end ? "live" : "upcoming" },
				{ "on_air", new JObject {
					{ "start_date", start.ToString ("yyyy/MM/dd", CultureInfo.InvariantCulture) },
					{ "start_time", start.ToString ("HH:mm", CultureInfo.InvariantCulture) },
					{ "end_date", end.ToString ("yyyy/MM/dd", CultureInfo.InvariantCulture) },
					{ "end_time", end.ToString ("HH:mm", CultureInfo.InvariantCulture) } } },
				{ "flag_live", start <= now && now < end ? "yes" : "no" },
				{ "main_picture", new JObject { { "picture", new JArray (new JObject {
					{ "type", "teaser" }, { "contenttype", "image/jpeg" }, { "path", "/live/" + id },
					{ "file", "teaser.jpg" }, { "width", 640 }, { "height", 360 } }) } } },
				{ "category", new JObject { { "main", new JObject { { "content", e ["category"] ["name"] }, { "id", e ["category"] ["id"] } } } } },
				{ "asset_type", e ["type"] },
				{ "channel_name", channel ["name"] },
				{ "channel_code", channel ["code"] },
				{ "media_url_hls", "http://stream.streaming-portal.example/live/" + id + ".m3u8" },
				{ "apix_id", 50000 + id },
				{ "package_code", channel ["package"] },
				{ "webvod_canonical_url", "http://www.streaming-portal.example/live/" + id },
				{ "license", new JObject { { "internet", true }, { "mobile", true } } },
			};
			if (details)
				asset ["synopsis"] = e ["synopsis"];
			return asset;
		}
	}
}
