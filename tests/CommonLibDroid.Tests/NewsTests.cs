using System.Collections.Generic;
using System.Threading.Tasks;
using Raldano.Common;
using Raldano.Common.Control;
using Raldano.Common.Control.Newsticker;
using Xunit;

namespace CommonLibDroid.Tests
{
	public class NewsTests
	{
		[Fact]
		public async Task NewstickerRaisesTheFeedsTitlesAndTexts ()
		{
			await Host.StartAsync ();
			var changed = new TaskCompletionSource<TickerTextHasChangedEventArgs> ();
			Host.Module<NewstickerLoader> (AppLogic.MODULE.NEWSTICKER_LOADER).TickerTextChanged += (sender, e) => changed.TrySetResult (e);
			Host.Module<NewstickerLoader> (AppLogic.MODULE.NEWSTICKER_LOADER).LoadNewstickerData (true);

			var ticker = await Host.Within (changed.Task);
			Assert.Equal (new [] { "BUNDESLIGA", "EISHOCKEY", "TENNIS" }, ticker.Type);
			Assert.Equal ("Hafenstadt gewinnt das Nordderby mit 2:1.", ticker.Text [0]);
		}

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
