/*
 * Tests the live features: the home newsticker and carousel, the live planner with its sections,
 * filter and pull to refresh, the event details with sharing, and the watch list of favourite
 * events. Several tests keep the data folder handed to editData and edit its files while the app
 * runs, so a later load, pull or timer pass shows the change. Page reads the carousel title from a
 * screen dump, and WaitFor polls the host screen for content that arrives asynchronously. Row and
 * button numbers refer to fixed positions in the test data.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Raldano.Common.Control;
using Raldano.Common.Control.Newsticker;
using RenteTor;
using Xunit;

namespace Device.Tests
{
	/// <summary>Live events: the home newsticker and carousel, the live planner with its filter, the event details and the watch list.</summary>
	public class LiveTests
	{
		/// <summary>
		/// Titles of the two events that fall on today in the data. Row 5 of the planner is Today1,
		/// whose asset id 7103 several tests rewrite.
		/// </summary>
		const string Today1 = "Rot-Weiß Auental - TSV Lindenberg", Today2 = "Hallenmasters Finale";

		/// <summary>The title of the carousel page shown, or null on the ad page once its ad has loaded.</summary>
		static string Page (string screen)
		{
			// The top text is missing once the ad page shows its loaded ad, so a failed match
			// yields null rather than an empty title.
			var title = Regex.Match (screen, "dfp_top_text \"([^\"]*)\"");
			return title.Success ? title.Groups [1].Value : null;
		}

		/// <summary>The screen as soon as it shows text, looking for at most ten seconds.</summary>
		static string WaitFor (string text)
		{
			// Polls every 100 ms. After ten seconds it returns the last screen anyway, so the
			// caller's assertion reports the missing text.
			var deadline = DateTime.Now.AddSeconds (10);
			string screen;
			do {
				Thread.Sleep (100);
				screen = Device.Host.Screen ();
			} while (!screen.Contains (text) && DateTime.Now < deadline);
			return screen;
		}

		[Fact]
		public void Newsticker_ShowsTheFirstItem_MovesOnAfterItsRun_TakesNewDataOnTheNextPass ()
		{
			string data = null;
			// Before start, changes the first 1.0 real in config.plist to 0.1 and keeps the data
			// folder for the later newsticker edit.
			var screen = Device.Start (editData: folder => Device.Edit (data = folder, "config.plist", "<real>1.0</real>", "<real>0.1</real>"));
			Assert.Contains ("TextView newsticker_title \"BUNDESLIGA\"", screen);
			Assert.Contains ("TextView newsticker_label1 \"Hafenstadt gewinnt das Nordderby mit 2:1.\"", screen);
			Assert.Contains ("newsticker_title \"EISHOCKEY\"", WaitFor ("newsticker_label1 \"Talsee übernimmt die Tabellenführung der Alpenliga.\""));

			// Replaces the first item's title and text in the data. The app shows the new item
			// only after the load triggered below.
			Device.Edit (data, "newsticker.json", "\"BUNDESLIGA\", \"text\": \"Hafenstadt gewinnt das Nordderby mit 2:1.\"", "\"EILMELDUNG\", \"text\": \"Bergdorf trennt sich vom Trainer.\"");
			// As the loader's timer does each minute.
			AppLogic.Instance.GetModule<NewstickerLoader> (AppLogic.MODULE.NEWSTICKER_LOADER).LoadNewstickerData (true);
			Assert.Contains ("newsticker_title \"EILMELDUNG\"", WaitFor ("newsticker_label1 \"Bergdorf trennt sich vom Trainer.\""));
		}

		[Fact]
		public void LiveGlimpse_EventPagesWithTheAdSecond_ArrowsSwipesAndTheTimerTurnThem_TapsOpenTheEventOrTheAd ()
		{
			var screen = Device.StartAtHome ();
			var first = Page (screen);
			Assert.NotNull (first);
			// The bottom text carries a two-digit date and a start-to-end time range.
			Assert.Matches ("dfp_bottom_text \"\\d\\d\\.\\d\\d\\.\\d\\d, \\d{1,2}:\\d\\d - \\d{1,2}:\\d\\d Uhr\"", screen);
			Assert.Contains ("ImageView image [image http://img.streaming-portal.example/live/", screen);

			screen = Device.Run ("tap liveRightArrow");
			// The second page is the ad page: after one right arrow the banner shows and Page
			// finds no title.
			Assert.Contains ("SASBannerView banner_view", screen);
			Assert.Null (Page (screen));
			// On the ad page, a tap on the overlay opens the ad's click URL in a view intent.
			Assert.Contains ("intent: android.intent.action.VIEW http://ad.galrelio.example/click?siteid=61258&pageid=474565&formatid=17402",
				Device.Run ("tap liveFragmentOverlay"));

			var third = Page (Device.Run ("swipe liveFragmentOverlay left"));
			Assert.NotNull (third);
			Assert.NotEqual (first, third);
			// Five seconds without input let the timer turn the page, so the title must differ
			// from the third page.
			Thread.Sleep (5000);
			Assert.NotEqual (third, Page (Device.Run ("screen")));
			// The left arrow steps back one page from where the timer left off, which is the third
			// page again.
			Assert.Equal (third, Page (Device.Run ("tap liveLeftArrow")));

			screen = Device.Run ("tap liveFragmentOverlay");
			// A tap on an event page logs a carousel click and opens that event's details.
			Assert.Contains ("analytics: action carousel click livevent.assetid=", screen);
			Assert.Contains ("TextView title_textview \"" + third + "\"", screen);
		}

		[Fact]
		public void LiveGlimpse_HoldsTodaysAndTomorrowsEventsOnly ()
		{
			var pages = new List<string> { Page (Device.StartAtHome ()) };
			// Steps right at most twelve times, until the first page comes round again. The ad
			// page is recorded as "ad".
			for (int i = 0; i < 12; i++) {
				var page = Page (Device.Run ("tap liveRightArrow")) ?? "ad";
				if (page == pages [0])
					break;
				pages.Add (page);
			}
			// The ad page sits second and appears only once in the cycle.
			Assert.Equal ("ad", pages [1]);
			Assert.Single (pages, "ad");
			Assert.Contains (Today1, pages);
			Assert.Contains (Today2, pages);
			// Both start five days or more after next Monday, so never tomorrow.
			Assert.DoesNotContain ("TSV Lindenberg - FC Hafenstadt", pages);
			Assert.DoesNotContain ("Mannschafts-Cup", pages);
		}

		[Fact]
		public void LiveGlimpse_AdPage_WithIdsTheAdServiceCannotServe_KeepsItsDefaultTexts ()
		{
			// Replaces 61258, the value that appears as siteid in the ad click URL, with 0. The ad
			// page then keeps its default texts, and a tap opens nothing.
			Device.Start (editData: folder => Device.Edit (folder, "strings.plist", "<string>61258</string>", "<string>0</string>"));
			Device.Run ("dialog OK");
			var screen = Device.Run ("tap liveRightArrow");
			Assert.Contains ("SASBannerView banner_view", screen);
			Assert.Contains ("TextView dfp_top_text \"Live-Sport in Ihrer RenteTor-Bar\"", screen);
			Assert.Contains ("TextView dfp_bottom_text \"Alle Live-Events auf www.rentetor.de\"", screen);
			Assert.DoesNotContain ("intent:", Device.Run ("tap liveFragmentOverlay"));
		}

		[Fact]
		public void LivePlanner_ShowsItsSectionsAndEvents_APullReloadsAndEndsTheRefresh ()
		{
			string data = null;
			Device.Start (editData: folder => data = folder);
			Device.Run ("dialog OK");
			var screen = Device.Run ("tap liveButton");
			Assert.Contains ("TextView dialog_title_textview \"Live\"", screen);
			// Section titles in their expected order. The today title carries the date formatted
			// as dd.MM.yyyy.
			var sections = new List<string> { "JETZT LIVE", "HEUTE, " + DateTime.Today.ToString ("dd.MM.yyyy") };
			// The week runs from tomorrow to Sunday, so on a Sunday it has no events.
			if (DateTime.Today.DayOfWeek != DayOfWeek.Sunday)
				sections.Add ("DIESE WOCHE");
			sections.Add ("DEMNÄCHST");
			// Each title must sit after the previous one. A missing title gives IndexOf -1, and a
			// title at position 0 would fail as well, since at starts at 0.
			int at = 0;
			foreach (var section in sections) {
				int next = screen.IndexOf ("TextView sectionTitle \"" + section + "\"", StringComparison.Ordinal);
				Assert.True (next > at, section);
				at = next;
			}
			// Row 2 is a running event. The pattern checks its category icon, teaser, titles,
			// channel image, and a progress bar between start and stop times.
			Assert.Matches ("row 2:\\n.*RelativeLayout front\\n.*ImageView catImageView \\[icon_entertainment\\]\\n"
				+ ".*ImageView ContentImageView \\[image http://img.streaming-portal.example/live/7101/teaser.jpg\\]\\n"
				+ ".*TextView EventTitle \"FC Hafenstadt - SV Bergdorf\"\\n.*TextView EventSubTitle \"Bundesliga, 14. Spieltag\"\\n"
				+ ".*ImageView EventChannelImageView \\[image http://img.streaming-portal.example/channels/nsb@2x.png\\]\\n"
				+ ".*TextView startLabel \"\\d\\d:\\d\\d\"\\n.*ProgressBar timerBar \\[\\d+/100\\]\\n.*TextView stopLabel \"\\d\\d:\\d\\d\"", screen);
			// Today's later event shows a time range, and the far-off Mannschafts-Cup adds its
			// full date.
			Assert.Matches ("EventTitle \"" + Today2 + "\"\\n.*\\n.*\\n.*LongTimelabel \"\\d\\d:\\d\\d - \\d\\d:\\d\\d\"", screen);
			Assert.Matches ("EventTitle \"Mannschafts-Cup\"\\n.*\\n.*\\n.*LongTimelabel \".* \\d\\d\\.\\d\\d\\.\\d{4}, 19:00 - 21:30\"", screen);

			// Two edits, each followed by a pull, show that every pull loads again rather than
			// only the first refresh.
			Device.Edit (data, "live.json", Today2, "Hallenmasters Endspiel");
			Assert.Contains ("EventTitle \"Hallenmasters Endspiel\"", Device.Run ("pull listView"));
			Device.Edit (data, "live.json", "Hallenmasters Endspiel", "Hallenmasters Halbfinale");
			Assert.Contains ("EventTitle \"Hallenmasters Halbfinale\"", Device.Run ("pull listView"));
		}

		[Fact]
		public void LivePlanner_LeavesOutAnEventWithAMistypedField_ShowsTheOthers ()
		{
			// Today1's title becomes a number, so only that event fails to read while the others
			// still show.
			Device.Start (editData: folder => Device.Edit (folder, "live.json", "\"title\": \"" + Today1 + "\"", "\"title\": 2026"));
			Device.Run ("dialog OK");
			var screen = Device.Run ("tap liveButton");
			Assert.Contains ("EventTitle \"" + Today2 + "\"", screen);
			Assert.Contains ("EventTitle \"Mannschafts-Cup\"", screen);
		}

		[Fact]
		public void LivePlanner_ResumedAgainAfterDetails_ListensToTheFavouritesOnce ()
		{
			Device.StartAtHome ();
			Device.Run ("tap liveButton");
			// Opening details and returning resumes the planner twice.
			for (int i = 0; i < 2; i++) {
				Device.Run ("row listView 5");
				Device.Run ("back");
			}
			// Each handler refreshes the list once per change of the favourites.
			var changed = (Action)typeof (Favourites).GetField ("Changed", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (Favourites.Instance);
			// Reads the private Changed delegate by reflection. The planner must appear just once
			// among its handlers, so a resume does not subscribe again.
			Assert.Single (changed.GetInvocationList (), handler => handler.Target is SolviRia.UI.LivePlannerFragment);
		}

		[Fact]
		public void LiveFilter_ShowsTheCategories_ChoosingOneShowsItsEventsOnly_AllShowsAllAgain ()
		{
			Device.StartAtHome ();
			Device.Run ("tap liveButton");
			var screen = Device.Run ("menu menu_item_filter");
			Assert.Contains ("TextView FilterFragmentHeaderTextView \"Kategorie wählen\"", screen);
			// The filter opens with "Alle Live-Events" selected as row 0, followed by the
			// categories.
			Assert.Matches ("row 0:\\n.*RadioButton LiveFilterButtonRadioButton \\[on\\]\\n.*TextView LiveFilterButtonTextView \"Alle Live-Events\"\\n"
				+ ".*row 1:\\n.*RadioButton LiveFilterButtonRadioButton \\[off\\]\\n.*TextView LiveFilterButtonTextView \"Fußball\"", screen);

			// Row 2 is Eishockey. Choosing it must log the selection exactly once, close the
			// filter and show only that category's events.
			screen = Device.Run ("row LiveFilterFragmentListView 2");
			Assert.Single (Regex.Matches (screen, "analytics: action live filter selected live.filter=Eishockey"));
			Assert.DoesNotContain ("LiveFilterFragmentListView", screen);
			Assert.Contains ("TextView dialog_title_textview \"Live: Eishockey\"", screen);
			// The filter item's icon marks that a filter applies.
			Assert.Contains ("menu menu_item_filter \"Filter\" [action_filter_applied]", screen);
			Assert.Contains ("EventTitle \"EC Talsee - Wiener Eisbären\"", screen);
			Assert.Contains ("EventTitle \"Graz 99ers - EC Talsee\"", screen);
			Assert.DoesNotContain ("FC Hafenstadt - SV Bergdorf", screen);
			Assert.DoesNotContain (Today2, screen);

			Assert.Contains ("FilterFragmentHeaderTextView \"Eishockey\"", Device.Run ("menu menu_item_filter"));
			// Row 0 restores all events, the plain title and the plain filter icon.
			screen = Device.Run ("row LiveFilterFragmentListView 0");
			Assert.DoesNotContain ("LiveFilterFragmentListView", screen);
			Assert.Contains ("TextView dialog_title_textview \"Live\"", screen);
			Assert.Contains ("menu menu_item_filter \"Filter\" [action_filter]", screen);
			Assert.Contains ("EventTitle \"FC Hafenstadt - SV Bergdorf\"", screen);
			Assert.Contains ("EventTitle \"" + Today2 + "\"", screen);
		}

		[Fact]
		public void LiveFilter_AfterAReloadWithFewerCategories_OpensAgainOnItsDefaultHeader ()
		{
			string data = null;
			Device.Start (editData: folder => data = folder);
			Device.Run ("dialog OK");
			Device.Run ("tap liveButton");
			Device.Run ("menu menu_item_filter");
			// Row 3 selects Tennis before the data loses that category.
			Device.Run ("row LiveFilterFragmentListView 3");
			// Tennis leaves the listing, so the pull loads one category fewer.
			Device.Edit (data, "live.json", "\"id\": 30, \"name\": \"Tennis\"", "\"id\": 10, \"name\": \"Fußball\"");
			Device.Run ("pull listView");
			// The filter still shows Tennis right after the pull. It is closed next, and the third
			// opening starts over on the default header without Tennis.
			Assert.Contains ("FilterFragmentHeaderTextView \"Tennis\"", Device.Run ("menu menu_item_filter"));
			Device.Run ("menu menu_item_filter");
			var screen = Device.Run ("menu menu_item_filter");
			Assert.Contains ("TextView FilterFragmentHeaderTextView \"Kategorie wählen\"", screen);
			Assert.Contains ("LiveFilterButtonTextView \"Eishockey\"", screen);
			Assert.DoesNotContain ("LiveFilterButtonTextView \"Tennis\"", screen);
		}

		[Fact]
		public void LiveDetails_ShowsTheEvent_WithItsLoadedDescription_ShareSendsTitleAndUrl_TheLoadedDetailsAreCached ()
		{
			string data = null;
			Device.Start (editData: folder => data = folder);
			Device.Run ("dialog OK");
			Device.Run ("tap liveButton");
			var screen = Device.Run ("row listView 5");
			// Opening details logs a state with the planner as section and the event's asset id.
			Assert.Contains ("analytics: state liveplaner::details site.pagename=details, section.level1=liveplaner, livevent.assetid=7103", screen);
			Assert.Matches ("TextView textview_header \"Live\"\\n.*ImageView image \\[image http://img.streaming-portal.example/live/7103/teaser.jpg\\]\\n"
				+ ".*ImageView imageview_cat \\[icon_entertainment\\]\\n.*TextView title_textview \"" + Today1 + "\"\\n"
				+ ".*ImageView imageview_channel \\[image http://img.streaming-portal.example/channels/nsb@2x.png\\]\\n"
				+ ".*TextView time_textview \"Heute, \\d{1,2}:\\d\\d Uhr - \\d{1,2}:\\d\\d Uhr\"\\n"
				+ ".*TextView content_textview \"Bundesliga, 14. Spieltag\\\\n\\\\nDas Abendspiel des Spieltags.\"", screen);

			// Share sends the title and event URL through a chooser and logs an action with both.
			screen = Device.Run ("menu action_share");
			Assert.Contains ("intent: android.intent.action.CHOOSER EXTRA_INTENT=[android.intent.action.SEND text/plain EXTRA_TEXT=" + Today1
				+ "\\nhttp://www.streaming-portal.example/live/7103] EXTRA_TITLE=Diesen Event teilen:", screen);
			Assert.Contains ("analytics: action share share.title=" + Today1 + ", share.url=http://www.streaming-portal.example/live/7103", screen);

			// Within five minutes the events come from the cache, which now holds the details: no second load.
			Device.Run ("back");
			// The id is rewritten after the first details load, yet opening row 5 again must still
			// show the loaded description.
			Device.Edit (data, "live.json", "\"id\": 7103", "\"id\": 97103");
			Assert.Contains ("content_textview \"Bundesliga, 14. Spieltag\\n\\nDas Abendspiel des Spieltags.\"", Device.Run ("row listView 5"));
		}

		[Fact]
		public void LiveDetails_WhenItsDetailsFailToLoad_KeepTheEvent_ShareSendsItsTitleAndUrl ()
		{
			string data = null;
			Device.Start (editData: folder => data = folder);
			Device.Run ("dialog OK");
			Device.Run ("tap liveButton");
			// The event's asset answers 404 once the listing has loaded.
			Device.Edit (data, "live.json", "\"id\": 7103", "\"id\": 97103");
			// The details keep the listing's title, and share still builds its URL from the
			// original id 7103.
			Assert.Contains ("title_textview \"" + Today1 + "\"", Device.Run ("row listView 5"));
			Assert.Contains ("EXTRA_TEXT=" + Today1 + "\\nhttp://www.streaming-portal.example/live/7103]", Device.Run ("menu action_share"));
		}

		[Fact]
		public void LiveDetails_TimeText_ARunningEventIsLive_ALaterOneShowsItsDate ()
		{
			Device.StartAtHome ();
			Device.Run ("tap liveButton");
			// Row 2's event is running, so its time reads as live.
			Assert.Contains ("TextView time_textview \"Jetzt Live\"", Device.Run ("row listView 2"));
			// Back returns to the list, whose last row is the far-off Mannschafts-Cup.
			var rows = Regex.Matches (Device.Run ("back"), "row (\\d+):");
			var screen = Device.Run ("row listView " + rows [rows.Count - 1].Groups [1].Value);
			Assert.Contains ("title_textview \"Mannschafts-Cup\"", screen);
			Assert.Matches ("TextView time_textview \"\\d\\d\\.\\d\\d\\.\\d{4}, 19:00 - 21:30 Uhr\"", screen);
		}

		[Fact]
		public void WatchList_APlannerRowAddsAfterItsDialog_TheFavouritesListItAcrossARestart_ASwipeDeletes ()
		{
			var home = Device.NewHome ();
			Device.Start (home);
			Device.Run ("dialog OK");
			Device.Run ("tap liveButton");
			// The FavButton numbered 2 adds Today1's event, as the pattern after the dialog
			// confirms. Adding shows a confirmation dialog first.
			var screen = Device.Run ("tap FavButton#2");
			Assert.Contains ("TextView alert_text \"Der Eintrag steht jetzt auf Ihrer Merkliste.\"", screen);
			Assert.Contains ("Button alert_ok_button \"Schließen\"", screen);
			Assert.Matches ("EventTitle \"" + Today1 + "\"\\n(.*\\n){3}.*ImageButton FavButton \\[downloads_in_progress_button\\]", Device.Run ("dialog Schließen"));

			// Restarting with the same home keeps the favourite, and opening the favourites logs
			// one live entry.
			Device.Start (home);
			Device.Run ("dialog OK");
			screen = Device.Run ("tap favButton");
			Assert.Contains ("favs_live.nr=1", screen);
			Assert.Matches ("FrameLayout fav_live_container\\n(.*\\n)*.*row 2:\\n.*RelativeLayout front\\n(.*\\n){2}.*EventTitle \"" + Today1 + "\"", screen);

			// A swipe reveals the row's delete button. Tapping it empties the live favourites and
			// shows the empty container.
			screen = Device.Run ("swipe listView 2");
			Assert.Matches ("row 2:\\n.*LinearLayout back\\n.*Button backDeleteButton \"Löschen\"", screen);
			screen = Device.Run ("tap backDeleteButton");
			Assert.Equal (0, Favourites.Instance.LiveCount);
			Assert.Contains ("RelativeLayout emptyListContainer", screen);
			Assert.DoesNotContain (Today1, screen);
		}

		[Fact]
		public void WatchList_TheDetailsFavouriteItem_RemovesOnlyWhenItsDialogIsConfirmed ()
		{
			Device.StartAtHome ();
			Device.Run ("tap liveButton");
			Device.Run ("row listView 5");
			// Adding from the details menu shows a dialog. After it closes, the item offers
			// removal.
			Device.Run ("menu actionFavourite");
			Assert.Contains ("menu actionFavourite \"Von Merkliste löschen\" [icon_action_star]", Device.Run ("dialog Schließen"));

			var screen = Device.Run ("menu actionFavourite");
			Assert.Contains ("TextView alert_text \"Möchten Sie diesen Eintrag von Ihrer Merkliste löschen?\"\n      Button alert_cancel_button \"Abbrechen\"\n      Button alert_ok_button \"Löschen\"", screen);
			// Cancel keeps the entry. Only Löschen removes it and restores the add item.
			Assert.Contains ("menu actionFavourite \"Von Merkliste löschen\"", Device.Run ("dialog Abbrechen"));
			Assert.Equal (1, Favourites.Instance.LiveCount);

			Device.Run ("menu actionFavourite");
			Assert.Contains ("menu actionFavourite \"Auf Merkliste setzen\" [favorite]", Device.Run ("dialog Löschen"));
			Assert.Equal (0, Favourites.Instance.LiveCount);
		}

		[Fact]
		public async Task WatchList_WithOnlyVenuesWatched_TheLivePartSaysItHasNone ()
		{
			Device.StartAtHome ();
			// Only a venue is added, so the expanded live part shows its empty text as row 0.
			await Favourites.Instance.AddToFavAsync (await RenteTorAPI.Instance.GetSingleItemAsync ("b201"));
			Device.Run ("tap favButton");
			var screen = Device.Run ("tap btnExpand");
			Assert.Contains ("ToggleButton btnExpand [on]", screen);
			Assert.Matches ("RefreshSwipeListView listView\\n.*row 0:\\n.*TextView \"Sie haben noch keine Live-Events auf Ihrer Merkliste.\"\\n", screen);
		}
	}
}
