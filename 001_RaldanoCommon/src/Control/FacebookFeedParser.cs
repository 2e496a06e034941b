using Raldano.Common.Control.Facebook;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Raldano.Common.Control
{
	public class FacebookFeedParser
	{
		//Property
		private string AccessToken { get; set; }

		//Ctor
		public FacebookFeedParser(string accessToken)
		{
			this.AccessToken = accessToken;
		}

		/// <summary>
		/// Method for loading the newest facebook posts of the defined facebook user. THIS
		/// METHOD IS ASYNCHRONOUS AND IT MAY TAKE SOME TIME TO LOAD ALL INFORMATION
		/// </summary>
		/// <param name="feedName">Facebook username. This is not the complete name of the user. This is just the username.</param>
		/// <param name="keyValue">Additional query parameters as string values. Put the key then the value. A list
		///		of query parameters can be found here: https://developers.facebook.com/docs/graph-api/reference/v2.5/user/feed
		///		You can leave this parameter blank or just ignore it.</param>
		/// <returns>A reference to a feedresult</returns>
		public async Task<FacebookFeed> GetFeedAsync(string feedName, params KeyValuePair<string, string>[] keyValue)
		{
			// Extra pairs are appended as given, each as "&key=value"; for example {limit, 5} adds
			// "&limit=5". With no pairs, nothing is appended.
			string url = string.Format (
				"https://graph.facebook.com/{0}/feed?fields=from,message,created_time,story&access_token={1}{2}", 
				feedName, 
				this.AccessToken,
				keyValue != null && keyValue.Length>0 ?"&" + string.Join("&", keyValue.Select(x => string.Format("{0}={1}", x.Key, x.Value)).ToArray()):"");
			
			string result = await AppLogic.Instance.GetModule<WebRequestorNew> (AppLogic.MODULE.WEB).LoadStringFromURLAsync (url, false);
			
			// A null result means the load failed, and the caller gets null instead of an empty
			// feed.
			if (result == null)
				return null;

			FacebookFeed resultList = JsonConvert.DeserializeObject<FacebookFeed> (result);

			// now we have got to the url of the feeds avatar
			result = await AppLogic.Instance.GetModule<WebRequestorNew> (AppLogic.MODULE.WEB).LoadStringFromURLAsync (
				string.Format("https://graph.facebook.com/{0}/picture?type=normal&redirect=false", feedName), false
			);

			// Because of redirect=false, this response is JSON that holds the picture URL rather
			// than the image itself.
			// A failed avatar request (null) leaves the posts without the avatar.
			FacebookProfileImage profileImage = result == null ? null : JsonConvert.DeserializeObject<FacebookProfileImage>(result);
			// - now we can set all feeds to the feed's avatar url - //
			resultList.data.ForEach((item) => {
				// Posts that already have their own picture keep it; all others get the feed
				// owner's avatar URL.
				if(item.picture == null && profileImage != null)
					item.picture = profileImage.data.url;
			});

			return resultList;
		}
	}
}
