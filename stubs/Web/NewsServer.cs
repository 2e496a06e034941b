// The newsticker and top news host, the Graph API's page feed and page picture, and Twitter's user timeline.
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StandIn.Web
{
	static class NewsServer
	{
		public static void Register (WebServer server)
		{
			// Newest first; an item's date is its age in hours before the request.
			server.Route ("news.streaming-portal.example", "/newsticker.json", request => Json (new JArray (
				News (server).Select (n => new JObject { { "title", n ["title"] }, { "text", n ["text"] } }))));

			server.Route ("news.streaming-portal.example", "/tops.json", request => Json (new JArray (
				News (server).Select (n => {
					var date = request.Now.AddHours (-(double)n ["hoursAgo"]);
					return new JObject {
						{ "Id", n ["id"] }, { "CategoryID", n ["category"] },
						{ "PublishDate", date }, { "ArticlePublishedDate", date }, { "ArticleCreateDate", date }
					};
				}))));

			server.Route ("graph.facebook.com", "/", request => {
				var parts = request.Path.Trim ('/').Split ('/');
				var pages = JObject.Parse (server.ReadData ("facebook.json"));
				var page = parts.Length == 2 ? pages [parts [0]] : null;
				if (page == null)
					return new Response { Status = 404, Body = "{\"error\":{\"message\":\"Unknown page\"}}" };
				// The picture edge always answers JSON with the URL; Facebook answers so only when
				// asked with redirect=false, and otherwise redirects to the image.
				if (parts [1] == "picture")
					return Json (new JObject { { "data", new JObject { { "url", page ["picture"] }, { "is_silhouette", false } } } });
				if (parts [1] != "feed")
					return Response.NotFound (request.Path);
				if (request.Query ["access_token"] != (string)pages ["_accessToken"])
					return new Response { Status = 400, Body = "{\"error\":{\"message\":\"Invalid OAuth access token.\"}}" };
				int limit;
				if (!int.TryParse (request.Query ["limit"], out limit))
					limit = 25;
				// Only the fields the request names are answered.
				var fields = (request.Query ["fields"] ?? "").Split (',');
				var posts = page ["posts"].Take (limit).Select (p => {
					var post = new JObject {
						{ "from", new JObject { { "name", page ["name"] } } },
						{ "created_time", request.Now.AddHours (-(double)p ["hoursAgo"]).ToUniversalTime ().ToString ("yyyy-MM-dd'T'HH:mm:ss+0000", CultureInfo.InvariantCulture) }
					};
					foreach (var field in new [] { "message", "story", "picture" })
						if (p [field] != null)
							post [field] = p [field];
					foreach (var field in post.Properties ().Select (f => f.Name).Except (fields).ToList ())
						post.Remove (field);
					return post;
				});
				return Json (new JObject { { "data", new JArray (posts) }, { "paging", new JObject () } });
			});

			// The account's tweets, newest first, each with its author's name and avatar.
			server.Route ("api.twitter.com", "/1.1/statuses/user_timeline.json", request => {
				var account = JObject.Parse (server.ReadData ("twitter.json")) [request.Query ["screen_name"] ?? ""];
				if (account == null)
					return new Response { Status = 404, Body = "{\"errors\":[{\"code\":34,\"message\":\"Sorry, that page does not exist.\"}]}" };
				// Each tweet holds only its text and user, without the id, creation time and other
				// fields Twitter's tweets carry, and no token or count parameter is read.
				return Json (new JArray (account ["tweets"].Select (text => new JObject { { "text", text },
					{ "user", new JObject { { "name", account ["name"] }, { "screen_name", request.Query ["screen_name"] }, { "profile_image_url", account ["picture"] } } } })));
			});
		}

		static JToken[] News (WebServer server)
		{
			return JArray.Parse (server.ReadData ("newsticker.json")).OrderBy (n => (double)n ["hoursAgo"]).ToArray ();
		}

		static Response Json (JToken o)
		{
			return Response.Text (o.ToString (), "application/json");
		}
	}
}
