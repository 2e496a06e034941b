using System.Collections.Generic;
using Newtonsoft.Json;

namespace Raldano.Common.Control.Newsticker
{
	/// <summary>
	/// Reads the newsticker feed: a JSON array of entries with title and text.
	/// </summary>
	public class JsonNewstickerParser
	{
		public List<NewstickerEntry> Parse (string json)
		{
			return JsonConvert.DeserializeObject<List<NewstickerEntry>> (json) ?? new List<NewstickerEntry> ();
		}
	}
}
