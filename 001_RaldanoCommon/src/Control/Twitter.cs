using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Raldano.Common.Control
{
	public static class Twitter
	{
		/// <summary>
		/// The newest tweets of the account with this screen name, newest first. THIS METHOD IS
		/// ASYNCHRONOUS. A failed load gives an empty stream.
		/// </summary>
		public static async Task<List<TwitterFeedItem>> RequestTwitterStreamAsync (string screenName)
		{
			string url = string.Format ("https://api.twitter.com/1.1/statuses/user_timeline.json?screen_name={0}", screenName);

			string result = await AppLogic.Instance.GetModule<WebRequestorNew> (AppLogic.MODULE.WEB).LoadStringFromURLAsync (url, false);

			if (result == null)
				return new List<TwitterFeedItem> ();

			// Each status carries its text and, in "user", the author's name and avatar.
			return JArray.Parse (result).Select (status => new TwitterFeedItem {
				user_name = (string)status ["user"] ["name"],
				text = (string)status ["text"],
				user_image = (string)status ["user"] ["profile_image_url"]
			}).ToList ();
		}
	}
}
