// The picture hosts: an image the data names (a channel's logo, a live event's teaser, a club's logo, a
// venue's or its offer's picture, a social post's picture or avatar) answers 200 with an empty image/png body (the
// stand-in app shows a blank placeholder for any picture); any other path is not found.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace StandIn.Web
{
	static class ImageServer
	{
		public static void Register (WebServer server)
		{
			server.Route ("img.streaming-portal.example", "/", request => {
				var live = JObject.Parse (server.ReadData ("live.json"));
				var path = Regex.Match (request.Path, @"^/(channels/(\w+)(?:@2x)?\.png|live/(\d+)/teaser\.jpg|social/.+)$");
				bool found = path.Success && (path.Groups [2].Success ? live ["channels"].Any (c => (string)c ["code"] == path.Groups [2].Value.ToUpperInvariant ())
					: path.Groups [3].Success ? live ["events"].Any (e => (string)e ["id"] == path.Groups [3].Value)
					: (server.ReadData ("facebook.json") + server.ReadData ("twitter.json")).Contains ("\"http://img.streaming-portal.example" + request.Path + "\""));
				return Image (found, request);
			});

			server.Route ("img.rentetor.example", "/", request => {
				var path = Regex.Match (request.Path, @"^/(clubs/(.+)\.png|(venues|offers)/(\w+)\.jpg)$");
				bool found = path.Success && (path.Groups [2].Success
					? JObject.Parse (server.ReadData ("clubs.json")).Properties ().SelectMany (p => p.Value).Any (c => ((string)c).ToLowerInvariant ().Replace (' ', '-') == path.Groups [2].Value)
					: JArray.Parse (server.ReadData ("venues.json")).Any (v => (string)v ["id"] == path.Groups [4].Value));
				return Image (found, request);
			});
		}

		static Response Image (bool found, Request request)
		{
			return found ? Response.Text ("", "image/png") : Response.NotFound ("no picture " + request.Host + request.Path);
		}
	}
}
