/*
 * Reads a page's feed through the parser with the token from the loaded global config: a limit of
 * two gives two items, each with its sender, message or story and the page picture, and a token
 * that isn't accepted gives null rather than a feed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Raldano.Common;
using Raldano.Common.Control;
using Xunit;

namespace CommonLibDroid.Tests
{
	public class NewsTests
	{
		[Fact]
		public async Task FacebookFeedItemsCarryThePagePicture_AndAWrongTokenGivesNull ()
		{
			await Host.StartAsync ();
			var token = Host.Module<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).GetFacebookToken ();

			var feed = await new FacebookFeedParser (token).GetFeedAsync ("skybar.hafenstadt", new KeyValuePair<string, string> ("limit", "2"));
			Assert.Equal (2, feed.data.Count);
			Assert.Equal ("Skybar Hafenstadt", feed.data [0].from.name);
			Assert.Equal ("Heute Abend zeigen wir das Nordderby auf der großen Leinwand!", feed.data [0].message);
			Assert.Equal ("Skybar Hafenstadt hat ein neues Foto hinzugefügt.", feed.data [1].story);
			Assert.All (feed.data, item => Assert.Equal ("http://img.streaming-portal.example/social/skybar-hafenstadt.jpg", item.picture));

			Assert.Null (await new FacebookFeedParser ("expired").GetFeedAsync ("skybar.hafenstadt"));
		}
	}
}
