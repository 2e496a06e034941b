// Stand-in for ModernHttpClient: every request goes to the web stand-in named by STANDIN_WEB,
// keeping the original host as the first path segment (http://HOST/a?b -> STANDIN_WEB/HOST/a?b).
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace ModernHttpClient
{
	public class NativeMessageHandler : HttpClientHandler
	{
		public static Uri Redirect (Uri uri)
		{
			var web = Environment.GetEnvironmentVariable ("STANDIN_WEB");
			if (string.IsNullOrEmpty (web))
				throw new HttpRequestException ("STANDIN_WEB names no web stand-in.");
			return new Uri (web.TrimEnd ('/') + "/" + uri.Host + uri.PathAndQuery);
		}

		static int inFlight;

		/// <summary>The requests sent and not yet answered in full: the device driver waits for none.</summary>
		internal static int InFlight { get { return inFlight; } }

		protected override async Task<HttpResponseMessage> SendAsync (HttpRequestMessage request, CancellationToken cancellationToken)
		{
			request.RequestUri = Redirect (request.RequestUri);
			Interlocked.Increment (ref inFlight);
			try {
				var response = await base.SendAsync (request, cancellationToken);
				await response.Content.LoadIntoBufferAsync ();
				return response;
			} finally {
				Interlocked.Decrement (ref inFlight);
			}
		}
	}
}
