using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using ModernHttpClient;

namespace Raldano.Common.Control
{
	/// <summary>
	/// Loads text from web addresses, from the app's bundled assets (file:///android_asset/...) and from
	/// plain file paths. Every load answers null when it fails.
	/// </summary>
	public class WebRequestorNew
	{
		const string ASSET_PREFIX = "file:///android_asset/";

		readonly HttpClient client = new HttpClient (new NativeMessageHandler ());

		public async Task<string> LoadStringFromURLAsync (string url, bool noCache = false)
		{
			try {
				if (url.StartsWith (ASSET_PREFIX, StringComparison.Ordinal)) {
					using (var reader = new StreamReader (AppLogic.Context.Assets.Open (url.Substring (ASSET_PREFIX.Length))))
						return await reader.ReadToEndAsync ();
				}
				if (Path.IsPathRooted (url) || url.StartsWith ("file://", StringComparison.Ordinal))
					return await File.ReadAllTextAsync (url.StartsWith ("file://", StringComparison.Ordinal) ? new Uri (url).LocalPath : url);

				using (var request = new HttpRequestMessage (HttpMethod.Get, url)) {
					if (noCache)
						request.Headers.CacheControl = new System.Net.Http.Headers.CacheControlHeaderValue { NoCache = true };
					using (var response = await client.SendAsync (request)) {
						if (!response.IsSuccessStatusCode)
							return null;
						return await response.Content.ReadAsStringAsync ();
					}
				}
			} catch (Exception e) {
				NonBlockingConsole.WriteLine ("Error loading {0}: {1}", url, e.Message);
				return null;
			}
		}

		/// <summary>
		/// Starts the load and hands the result, null on failure, to the callback on a pool thread.
		/// </summary>
		public void BeginLoadStringFromURL (string url, Action<string> callback)
		{
			Task.Run (async () => callback (await LoadStringFromURLAsync (url)));
		}

		/// <summary>
		/// A non-empty answer is also written to the cache file, so it can stand in when the next load fails.
		/// </summary>
		public async Task<string> LoadStringFromUrlAndWriteToCacheAsync (string url, string cacheFile)
		{
			var result = await LoadStringFromURLAsync (url);
			if (!string.IsNullOrEmpty (result))
				await File.WriteAllTextAsync (cacheFile, result);
			return result;
		}
	}
}
