// Stand-in for the app's servers: one HTTP server on the loopback address answers for every host the
// app calls. Requests arrive as /HOST/PATH (see ModernHttpClient.NativeMessageHandler in stubs/Android);
// each answer is computed from the request and the data files.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace StandIn.Web
{
	public sealed class Request
	{
		public string Host { get; internal set; }
		public string Path { get; internal set; }
		public NameValueCollection Query { get; internal set; }
		/// <summary>The query as sent, for parameters encoded other than in UTF-8.</summary>
		public string RawQuery { get; internal set; }
		public DateTime Now { get; internal set; }
	}

	public sealed class Response
	{
		public int Status = 200;
		public string ContentType = "application/json";
		public string Body = "";

		public static Response Text (string body, string contentType)
		{
			return new Response { Body = body, ContentType = contentType };
		}

		public static Response NotFound (string why)
		{
			return new Response { Status = 404, ContentType = "text/plain", Body = why };
		}
	}

	public sealed class WebServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener ();
		readonly List<KeyValuePair<string, Func<Request, Response>>> routes = new List<KeyValuePair<string, Func<Request, Response>>> ();

		/// <summary>The folder the data files are read from.</summary>
		public string DataFolder { get; private set; }

		/// <summary>The address to put in STANDIN_WEB, e.g. http://127.0.0.1:PORT.</summary>
		public string BaseUrl { get; private set; }

		/// <summary>
		/// Starts on a free loopback port. The data folder is STANDIN_DATA, else the data copied beside
		/// this program.
		/// </summary>
		public static WebServer Start (string dataFolder = null, int port = 0)
		{
			dataFolder = dataFolder ?? Environment.GetEnvironmentVariable ("STANDIN_DATA");
			if (string.IsNullOrEmpty (dataFolder))
				dataFolder = Path.Combine (AppContext.BaseDirectory, "webdata");
			var server = new WebServer { DataFolder = dataFolder };
			if (port == 0) {
				var probe = new TcpListener (IPAddress.Loopback, 0);
				probe.Start ();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop ();
			}
			server.BaseUrl = "http://127.0.0.1:" + port;
			server.listener.Prefixes.Add (server.BaseUrl + "/");
			server.listener.Start ();
			AppServers.Register (server);
			Task.Run (server.Serve);
			return server;
		}

		/// <summary>Answers requests whose host is host and whose path starts with pathPrefix.</summary>
		public void Route (string host, string pathPrefix, Func<Request, Response> handler)
		{
			routes.Add (new KeyValuePair<string, Func<Request, Response>> (host + pathPrefix, handler));
		}

		public string ReadData (string name)
		{
			return File.ReadAllText (Path.Combine (DataFolder, name));
		}

		async Task Serve ()
		{
			while (listener.IsListening) {
				HttpListenerContext context;
				try {
					context = await listener.GetContextAsync ();
				} catch (Exception) {
					return;
				}
				_ = Task.Run (() => Answer (context));
			}
		}

		void Answer (HttpListenerContext context)
		{
			Response response;
			try {
				response = Handle (context.Request.Url.AbsolutePath, context.Request.Url.Query);
			} catch (Exception e) {
				response = new Response { Status = 500, ContentType = "text/plain", Body = e.ToString () };
			}
			var bytes = Encoding.UTF8.GetBytes (response.Body);
			context.Response.StatusCode = response.Status;
			context.Response.ContentType = response.ContentType + "; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write (bytes, 0, bytes.Length);
			context.Response.Close ();
		}

		/// <summary>Answers /HOST/PATH with the handler whose route is the longest prefix of HOST/PATH.</summary>
		public Response Handle (string hostAndPath, string query)
		{
			var target = Uri.UnescapeDataString (hostAndPath.TrimStart ('/'));
			var route = routes.Where (r => target.StartsWith (r.Key, StringComparison.OrdinalIgnoreCase))
				.OrderByDescending (r => r.Key.Length).FirstOrDefault ();
			if (route.Value == null)
				return Response.NotFound ("no server for " + target);
			int slash = target.IndexOf ('/');
			return route.Value (new Request {
				Host = slash < 0 ? target : target.Substring (0, slash),
				Path = slash < 0 ? "/" : target.Substring (slash),
				Query = System.Web.HttpUtility.ParseQueryString (query ?? ""),
				RawQuery = query ?? "",
				Now = DateTime.Now
			});
		}

		public void Dispose ()
		{
			listener.Close ();
		}
	}
}
