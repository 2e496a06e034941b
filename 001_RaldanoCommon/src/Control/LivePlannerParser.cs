/*
 * Turns server data into LiveEvent lists, in one of two modes chosen at construction. In listing
 * mode the input is navigation XML. ParseJsonAsync finds the live-planner item, fetches an
 * intermediate JSON listing to learn the planner's path, then downloads the planner JSON and maps
 * each asset. In details mode the input is already JSON, and Parse maps its single root asset.
 * GetCategories reads whichever JSON document is held, so it returns data only after details
 * construction or a completed ParseJsonAsync.
 */
using Raldano.Common.Control;
using Newtonsoft.Json;
using System;
using System.Json;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Linq;
using System.Threading.Tasks;
using System.Globalization;

namespace Raldano.Common.Control
{
	/// <summary>
	///   Parse Incoming XML Data, to fit into the application structur
	/// </summary>
	public class LivePlannerParser
	{
		/// <summary>
		/// Set only in listing mode. It is null in details mode, which makes ParseNavigationXML do
		/// nothing.
		/// </summary>
		XDocument document;
		/// <summary>
		/// Set by the details constructor, or replaced by ParseJsonAsync with the downloaded
		/// planner. Parse and GetCategories read it.
		/// </summary>
		JsonValue jsonDoc;

		/// <summary>
		/// Stays null until GetLivePlannerJsonUrl gets a response, and ParseJsonAsync returns null
		/// while it is null.
		/// </summary>
		string livePlannerUrl;

		public LivePlannerParser (string data, bool details = false)
		{
			if (details) {
				jsonDoc = JsonObject.Parse (data);
				return;
			}
			XmlReaderSettings settings = new XmlReaderSettings ();
			// With no resolver and DTDs prohibited, input that carries a DOCTYPE makes the reader
			// throw rather than expand entities or load external resources.
			settings.XmlResolver = null;
			settings.DtdProcessing = DtdProcessing.Prohibit;

			using (StringReader stringReader = new StringReader (data))
			using (XmlReader xmlReader = XmlReader.Create (stringReader, settings)) {
				document = XDocument.Load (xmlReader);

			}
		}

		public async Task<List<LiveEvent>> ParseJsonAsync ()
		{
			// This runs before the first await and blocks on a network request inside
			// GetLivePlannerJsonUrl.
			ParseNavigationXML ();
			if (livePlannerUrl == null)
				return null;

			var json = await AppLogic.Instance.GetModule<WebRequestorNew> (AppLogic.MODULE.WEB).LoadStringFromURLAsync (livePlannerUrl);

			// A missing or empty download gives null rather than an empty list, so callers must
			// treat null as no data.
			if (json == null || json.Length == 0)
				return null;
			jsonDoc = JsonObject.Parse (json);

			// The path listing.listing.asset must exist and be an array. Otherwise the lookup or
			// Select throws out of this method, because only the per-asset mapping is guarded.
			return (jsonDoc ["listing"]["listing"]["asset"] as JsonArray).Select (n => {
				LiveEvent x = new LiveEvent ();
				// A missing or mistyped field throws here, and the event is left out of the list.
				try {
					x.Type = (string)n ["type"];
					x.AssetID = (int)n ["id"];
					x.Title = (string)n ["title"];
					x.SubTitle = (string)n ["subtitle"];
					x.Lenght = (int)n ["lenght"];
					x.CurrentType = (string)n ["current_type"];

					// Each time comes from separate date and time strings; GetTime gives the exact
					// format.
					x.StartDate = GetTime (n ["on_air"] ["start_date"], n ["on_air"] ["start_time"]);
					x.EndDate = GetTime (n ["on_air"] ["end_date"], n ["on_air"] ["end_time"]);
					// Only the exact string "yes" counts as live, so any other value, including
					// "Yes", gives false.
					x.IsLive = (string)n ["flag_live"] == "yes";

					var pictures = n ["main_picture"];
					// Pictures are read only when main_picture is a JSON object holding a
					// "picture" array.
					if (pictures.JsonType == JsonType.Object) {
						var picture = pictures ["picture"] as JsonArray;
						if (picture != null) {
							x.Pictures = (from pictureNode in picture
								select (GetPicture (pictureNode))).ToList ();
						}
					}
					// An asset without pictures gets an empty list.
					if (x.Pictures == null)
						x.Pictures = new List<PictureStruct> ();

					x.CategoryName = (string)n ["category"] ["main"] ["content"];
					x.CategoryID = n ["category"] ["main"] ["id"].ToString ();

					x.AssetType = (string)n ["asset_type"];
					x.IsSport = (string)n ["asset_type"] != "Bundesliga";
					x.ChannelName = (string)n ["channel_name"];
					x.ChannelCode = (string)n ["channel_code"];
					x.MediaURLHLS = (string)n ["media_url_hls"];
					x.ApixID = (int)n ["apix_id"];
					x.PackageCode = (string)n ["package_code"];

					x.WebvodCanonicalURL = (string)n ["webvod_canonical_url"];

					x.LicenseInternet = n ["license"] ["internet"].ToString ();
					x.LicenseMobile = n ["license"] ["mobile"].ToString ();

					x.Description = "";
				} catch (Exception) {
					return null;
				}
				return x;
			}).Where (x => x != null).ToList ();
		}

		/// <summary>
		/// Details mode: expects a root "asset" object and returns a one-element list, or an empty
		/// one when a field is missing or mistyped.
		/// </summary>
		public List<LiveEvent> Parse ()
		{
			// This lookup is outside the try, so a document without a root "asset" throws to the
			// caller instead of giving an empty list.
			var n = jsonDoc ["asset"];
			LiveEvent x = new LiveEvent ();
			try {
				x.Type = (string)n ["type"];
				x.AssetID = (int)n ["id"];
				x.Title = (string)n ["title"];
				x.SubTitle = (string)n ["subtitle"];
				x.Lenght = (int)n ["lenght"];
				x.CurrentType = (string)n ["current_type"];

				x.StartDate = GetTime (n ["on_air"] ["start_date"], n ["on_air"] ["start_time"]);
				x.EndDate = GetTime (n ["on_air"] ["end_date"], n ["on_air"] ["end_time"]);
				x.IsLive = (string)n ["flag_live"] == "yes";

				var pictures = n ["main_picture"];
				if (pictures.JsonType == JsonType.Object) {
					var picture = pictures ["picture"] as JsonArray;
					if (picture != null) {
						x.Pictures = (from pictureNode in picture
							select (GetPicture (pictureNode))).ToList ();
					}
				}
				if (x.Pictures == null)
					x.Pictures = new List<PictureStruct> ();

				x.CategoryName = (string)n ["category"] ["main"] ["content"];
				x.CategoryID = n ["category"] ["main"] ["id"].ToString ();

				x.AssetType = (string)n ["asset_type"];
				x.IsSport = (string)n ["asset_type"] != "Bundesliga";
				x.ChannelName = (string)n ["channel_name"];
				x.ChannelCode = (string)n ["channel_code"];
				x.MediaURLHLS = (string)n ["media_url_hls"];
				x.ApixID = (int)n ["apix_id"];
				x.PackageCode = (string)n ["package_code"];

				x.WebvodCanonicalURL = (string)n ["webvod_canonical_url"];

				x.LicenseInternet = n ["license"] ["internet"].ToString ();
				x.LicenseMobile = n ["license"] ["mobile"].ToString ();

				// Unlike the listing parse, this reads the description from "synopsis". A missing
				// synopsis empties the whole result.
				x.Description = (string)n ["synopsis"];

			} catch (Exception) {
				return new List<LiveEvent> ();
			}
			return new List<LiveEvent> { x };
		}

		void ParseNavigationXML ()
		{
			if (document != null) {
				// Takes the first section whose structureType is LiveplannerSection, then that
				// section's first item. If either is missing the method stops here and
				// livePlannerUrl stays null.
				XElement itemPlaner = document.Descendants ("section").Where (n => (string)n.Attribute ("structureType") == "LiveplannerSection").FirstOrDefault ()?.Elements ("item").FirstOrDefault ();
				if (itemPlaner == null)
					return;
				// The short base URL is used as a format string. For example, a base of "B{0}" and
				// a path attribute "p" give "Bp".
				var intermediatUrl = string.Format (AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).GetShortBaseUrl (), ((string)itemPlaner.Attribute ("path")).ToString ());
				GetLivePlannerJsonUrl (intermediatUrl);
			}
		}

		void GetLivePlannerJsonUrl (String intermediatUrl)
		{
			// Result blocks the calling thread until the download finishes.
			var json = AppLogic.Instance.GetModule<WebRequestorNew> (AppLogic.MODULE.WEB).LoadStringFromURLAsync (intermediatUrl).Result;
			if (json != null) {
				var listing = JsonObject.Parse (json);
				// Reads listing.listing.item.path from the intermediate JSON and puts it into the
				// same base format to build the planner URL.
				String path = (string)listing ["listing"]["listing"]["item"]["path"];
				var urlbase = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).GetShortBaseUrl ();
				livePlannerUrl = String.Format (urlbase, path);
			}
		}

		public List<FilterCategory> GetCategories ()
		{
			// With no JSON held this returns null, for example in listing mode before
			// ParseJsonAsync has run.
			if (jsonDoc != null) {
				var nodes = jsonDoc ["listing"]["listing"]["asset"] as JsonArray;
				// Duplicates are removed by FilterCategory's own equality, so two assets in the
				// same category give one entry only if that type compares by value.
				return (from n in nodes
					let category = new FilterCategory () {
					Name = (string)n ["category"] ["main"] ["content"],
					Id = n ["category"] ["main"] ["id"].ToString ()
				}
					select category).Distinct ().ToList ();
			}

			return null;
		}

		PictureStruct GetPicture (JsonValue pic)
		{
			PictureStruct picture = new PictureStruct ();

			picture.Type = (string)pic ["type"];
			picture.ContentType = (string)pic ["contenttype"];
			string path = (string)pic ["path"];
			picture.Path = path;
			string file = (string)pic ["file"];
			picture.File = file;
			// The URL is the image base joined directly to path, then "/", then file. For example,
			// base "I", path "/p" and file "a.jpg" give "I/p/a.jpg".
			picture.ImageURL = String.Format ("{0}/{1}", AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).GetImgUrl () + path, file);
			// A missing or non-numeric width or height throws, and the calling parse then drops
			// the whole event.
			picture.Width = (int)pic ["width"];
			picture.Height = (int)pic ["height"];
			return picture;
		}

		DateTime GetTime (JsonValue date, JsonValue time)
		{
			// Joins date and time with one space and parses the result as yyyy/MM/dd HH:mm in the
			// invariant culture. Any other shape, such as dashes or seconds, throws and drops the
			// event.
			return DateTime.ParseExact ((string)date + " " + (string)time, "yyyy'/'MM'/'dd HH':'mm", CultureInfo.InvariantCulture);
		}

	}
}
