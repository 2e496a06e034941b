using System;

namespace Raldano.Common.Control
{
	/// <summary>
	/// One tweet of a stream: lowercase names as in the Facebook items; user_name and user_image
	/// come from the tweet's user.
	/// </summary>
	[Serializable()]
	public class TwitterFeedItem
	{
		public string user_name { get; set; }
		public string text { get; set; }
		public string user_image { get; set; }
	}
}
