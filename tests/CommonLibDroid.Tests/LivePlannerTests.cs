using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Raldano.Common.Control;
using Xunit;

namespace CommonLibDroid.Tests
{
	public class LivePlannerTests
	{
		[Fact]
		public async Task SectionsByTimeAndCategory_Channels_CategoriesAndCachedDetails ()
		{
			await Host.StartAsync ();
			var live = Host.Module<LiveLoader> (AppLogic.MODULE.LIVE_LOADER);

			var sections = await Host.Within (live.GetSectionedEventsAsync (true));
			var expected = new List<LiveEventSection.TYPE> { LiveEventSection.TYPE.NOW, LiveEventSection.TYPE.TODAY };
			// On a Sunday the week has no day left before next Monday.
			if (DateTime.Now.DayOfWeek != DayOfWeek.Sunday)
				expected.Add (LiveEventSection.TYPE.THIS_WEEK);
			expected.Add (LiveEventSection.TYPE.THIS_MONTH);
			Assert.Equal (expected, sections.Select (s => s.SectionType));
			Assert.Equal ("JETZT LIVE", sections [0].Name);
			Assert.Equal (new [] { 7101, 7102 }, sections [0].Events.Select (e => e.AssetID));
			Assert.StartsWith ("HEUTE, ", sections [1].Name);
			Assert.Equal ("http://img.streaming-portal.example/live/7101/teaser.jpg", sections [0].Events [0].Pictures [0].ImageURL);

			var categories = await Host.Within (live.GetLiveCategoriesAsync ());
			Assert.Equal (new [] { "Alle Live-Events", "Fußball", "Eishockey", "Tennis" }, categories.Select (c => c.Name));
			Assert.Null (categories [0].Id);
			var hockey = await Host.Within (live.GetSectionedEventsAsync (false, LiveEventSection.TYPE.ALL, categories [2]));
			Assert.Equal (new [] { 7102, 7105 }, hockey.SelectMany (s => s.Events).Select (e => e.AssetID));
			var later = await Host.Within (live.GetSectionedEventsAsync (false, LiveEventSection.TYPE.THIS_MONTH, categories [0]));
			Assert.Equal (LiveEventSection.TYPE.THIS_MONTH, Assert.Single (later).SectionType);

			var channels = await Host.Within (live.GetLiveEventChannelsAsync (true));
			Assert.Equal (new [] { "NS1", "NS2", "NSB" }, channels.Select (c => c.Code));
			Assert.Equal ("http://img.streaming-portal.example/channels/ns1@2x.png", channels [0].ImageUrl);

			var details = await Host.Within (live.LoadDetailsForArticleAsync (7103));
			Assert.Equal ("Das Abendspiel des Spieltags.", details.Description);
			// Within five minutes the events come from the cache, which now holds the details.
			var cached = await Host.Within (live.GetLiveEventsAsync ());
			Assert.Equal (details.Description, cached.Single (e => e.AssetID == 7103).Description);
		}
	}
}
