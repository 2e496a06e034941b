using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;

using Raldano.Common.Control.Tops;

namespace Raldano.Common.Control
{
	/// <summary>
	/// Loads the top news feed named in the config (a JSON array of entries), merges it into the cache
	/// and hands the cached top news to the callback.
	/// </summary>
	public class TopsLoader
	{
		DateTime lastUpdate;

		/// <summary>
		/// Without force, the feed is read at most every five minutes; the cache answers in between.
		/// </summary>
		public async void AsyncLoadTopNews (Action<List<TopEntry>> callback, bool force)
		{
			var cache = AppLogic.Instance.GetModule<ICache> (AppLogic.MODULE.CACHE);
			if (force || DateTime.Now.Subtract (lastUpdate).TotalMinutes >= 5) {
				var url = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).GetTopNewsUrl ();
				var json = await AppLogic.Instance.GetModule<WebRequestorNew> (AppLogic.MODULE.WEB).LoadStringFromURLAsync (url);
				if (!string.IsNullOrEmpty (json)) {
					cache.MergeArticles (JsonConvert.DeserializeObject<List<TopEntry>> (json));
					lastUpdate = DateTime.Now;
				}
			}
			callback (cache.GetTopNews ());
		}
	}
}
