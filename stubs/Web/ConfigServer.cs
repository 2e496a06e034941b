// The app's configuration host: the config plist per device type, the string table per country,
// the settings texts and the error messages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace StandIn.Web
{
	static class ConfigServer
	{
		const string HOST = "config.streaming-portal.example";
		static readonly string[] DEVICES = { "iphone", "android" };

		public static void Register (WebServer server)
		{
			server.Route (HOST, "/app/", request => {
				var name = request.Path.Substring ("/app/".Length);
				if (name.EndsWith ("/config.plist") && DEVICES.Contains (name.Split ('/') [0]))
					return Response.Text (server.ReadData ("config.plist"), "application/xml");
				if (name.StartsWith ("strings_") && name.EndsWith (".plist"))
					return Strings (server, name.Substring (8, name.Length - 14));
				if (name == "errors.plist")
					return Response.Text (server.ReadData ("errors.plist"), "application/xml");
				if (name.StartsWith ("texts/") && name.EndsWith (".json")) {
					var text = JObject.Parse (server.ReadData ("texts.json")) [Path.GetFileNameWithoutExtension (name)];
					return text == null ? Response.NotFound (name) : Response.Text (text.ToString (), "application/json");
				}
				return Response.NotFound (name);
			});
		}

		/// <summary>
		/// The German table; for Austria with the Austrian texts of strings_at.plist in place.
		/// </summary>
		static Response Strings (WebServer server, string country)
		{
			if (country != "de" && country != "at")
				return Response.NotFound ("no strings for " + country);
			var table = ReadTable (server, "strings.plist");
			if (country == "at")
				foreach (var text in ReadTable (server, "strings_at.plist"))
					table [text.Key] = text.Value;
			var dict = new XElement ("dict", table.Select (text => new [] { new XElement ("key", text.Key), new XElement ("string", text.Value) }));
			return Response.Text (new XElement ("plist", new XAttribute ("version", "1.0"), dict).ToString (), "application/xml");
		}

		static Dictionary<string, string> ReadTable (WebServer server, string name)
		{
			var keys = XDocument.Parse (server.ReadData (name)).Root.Element ("dict").Elements ("key");
			return keys.ToDictionary (key => key.Value, key => ((XElement)key.NextNode).Value);
		}
	}
}
