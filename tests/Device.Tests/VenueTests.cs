/*
 * Opens venues through deep links with Device and checks their details groups, contact intents,
 * social feeds, sharing and favourites in the screen dumps. Favourites.Instance is shared across
 * tests, so tests that count favourites first empty it with ClearFavourites. They also add venues
 * through RenteTorAPI and Favourites directly rather than through the UI. "row poiDetailsExpandedX
 * g" taps group g, and "g.c" taps child c of that group, with the group numbers taken from the
 * H104 constants and literals. Count measures repeated elements such as open and closed arrows,
 * images and titles.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using RenteTor;
using Xunit;

namespace Device.Tests
{
	/// <summary>Venue details with their contact actions and social feeds, the venue favourites, sharing and deep links.</summary>
	public class VenueTests
	{
		/// <summary>
		/// Appending a venue id gives the deep link to that venue's details.
		/// </summary>
		const string LINK = "open http://www.streaming-guide.example/rentetor/rentetor.html?id=";

		// The groups of Hotel Seeblick (h104): details, tags, contact, connection, the hotel's and the bar's
		// descriptions and opening times, program, offers, reserve, social media.
		const int H104_PROGRAM = 8, H104_OFFERS = 9, H104_RESERVE = 10, H104_SOCIAL = 11;

		/// <summary>
		/// Reads every type of favourite, then removes each one in turn.
		/// </summary>
		static async Task ClearFavourites ()
		{
			foreach (var poi in await Favourites.Instance.GetFavsAsync (POI.TYPE.ALL))
				await Favourites.Instance.RemoveFromFavAsync (poi);
		}

		/// <summary>
		/// Splitting yields one more piece than the number of matches: "x[on]y[on]" split on "[on]"
		/// gives 3 pieces, so the result is 2.
		/// </summary>
		static int Count (string text, string part)
		{
			return text.Split (part).Length - 1;
		}

		[Fact]
		public void Details_OneGroupPerSection_TheFirstFourAndTheOneAfterConnectionOpen_OthersToggle_UpScrollsToTheTop ()
		{
			Device.StartAtHome ();
			var screen = Device.Run (LINK + "h104");
			Assert.Contains ("POIHeaderTitleTextView \"Hotel Seeblick\"", screen);
			Assert.Contains ("POIImageImageView [image http://img.rentetor.example/venues/h104.jpg]", screen);
			Assert.Contains ("POIIconOneImageView [ic_h]", screen);
			Assert.Contains ("POIIconTwoImageView [ic_b]", screen);
			Assert.Contains ("star4 [star_on]", screen);
			Assert.DoesNotContain ("star5 [star_on]", screen);
			Assert.Contains ("POIHorDescriptionTextView \"Lohmühlenstraße, 5 Minuten\"", screen);
			Assert.Contains ("\"Ruhiges Haus an der Alster mit 80 Zimmern.\"", screen);
			// Eight arrows show at the start, and only one of them is open.
			Assert.Equal (1, Count (screen, "ArrowButton [on]"));
			Assert.Equal (7, Count (screen, "ArrowButton [off]"));
			Assert.DoesNotContain ("Bundesliga-Konferenz", screen);

			// Up to connection the groups stay open when tapped and only the contact rows act; the one after it closes.
			foreach (var group in new [] { 0, 1, 2, 3 })
				screen = Device.Run ("row poiDetailsExpandedX " + group);
			// After the taps on groups 0 to 3, their children are all still shown.
			foreach (var child in new [] { "POIImageImageView", "\"2 Bildschirme\"", "\"Hotel Seeblick\\nAn der Alster 20\\n20099 Hamburg\"", "\"Lohmühlenstraße, 5 Minuten\"" })
				Assert.Contains (child, screen);
			// The tapped rows are not contact actions, so none of them opens an intent.
			foreach (var row in new [] { "1.0", "2.3", "3.0" })
				Assert.DoesNotContain ("intent:", Device.Run ("row poiDetailsExpandedX " + row));
			// Group 4 comes after connection, and a tap on it closes it.
			Assert.DoesNotContain ("Ruhiges Haus", Device.Run ("row poiDetailsExpandedX 4"));

			screen = Device.Run ("row poiDetailsExpandedX " + H104_PROGRAM);
			Assert.Contains ("POIVerDescriptionTextView \"Bundesliga-Konferenz\"", screen);
			// A second tap closes the program again.
			Assert.DoesNotContain ("Bundesliga-Konferenz", Device.Run ("row poiDetailsExpandedX " + H104_PROGRAM));

			screen = Device.Run ("row poiDetailsExpandedX " + H104_OFFERS);
			Assert.Contains ("POIVerTitleTextView \"Fußball-Wochenende\"", screen);
			Assert.DoesNotContain ("Wintertarif", screen);
			Assert.DoesNotContain ("Sommerfest", screen);

			// Tapping the last group scrolls the list, and buttonUp returns it with no scroll mark
			// after its name.
			Assert.Contains ("ExpandableListView poiDetailsExpandedX [scrolled to row", Device.Run ("row poiDetailsExpandedX " + H104_SOCIAL));
			Assert.Contains ("ExpandableListView poiDetailsExpandedX" + Environment.NewLine, Device.Run ("tap buttonUp"));
		}

		[Fact]
		public void ContactRows_DialMailOrOpenTheWeb_TheReserveButtonOpensTheWebsite ()
		{
			// Rewrites venues.json so the phone has "(0)" and spaces and the website lacks a
			// scheme.
			Device.Start (editData: folder => {
				var path = Path.Combine (folder, "venues.json");
				File.WriteAllText (path, File.ReadAllText (path).Replace ("\"Telefon\":\"+49 40 2800200\"", "\"Telefon\":\"+49 (0) 40 2800 200\"")
					.Replace ("\"website\":\"http://www.hotel-seeblick.example\"", "\"website\":\"www.hotel-seeblick.example\""));
			});
			// Device.Start leaves the cookie notice open, so OK closes it first.
			Device.Run ("dialog OK");
			Device.Run (LINK + "h104");
			// "+49 (0) 40 2800 200" is dialled as 0049402800200: "+" becomes 00, "(0)" is dropped
			// and the spaces are removed.
			Assert.Contains ("intent: android.intent.action.DIAL tel:0049402800200", Device.Run ("row poiDetailsExpandedX 2.0"));
			// Mail goes through a chooser, with "@" encoded as %40.
			Assert.Contains ("intent: android.intent.action.CHOOSER EXTRA_INTENT=[android.intent.action.SENDTO mailto:info%40hotel-seeblick.example",
				Device.Run ("row poiDetailsExpandedX 2.1"));
			Assert.Contains ("intent: android.intent.action.VIEW http://www.hotel-seeblick.example", Device.Run ("row poiDetailsExpandedX 2.2"));

			var screen = Device.Run ("row poiDetailsExpandedX " + H104_RESERVE);
			Assert.Contains ("Button RoomReservationButton \"Jetzt reservieren\"", screen);
			Assert.Contains ("intent: android.intent.action.VIEW http://www.hotel-seeblick.example", Device.Run ("tap RoomReservationButton#1"));
		}

		[Fact]
		public void SocialMedia_ListsThePostsThenThreeTweets_OrTheNoFeedText ()
		{
			Device.StartAtHome ();
			Device.Run (LINK + "b101");
			// Group 7 of b101 is its social media group.
			var screen = Device.Run ("row poiDetailsExpandedX 7");
			int post = screen.IndexOf ("POIVerDescriptionTextView \"Heute Abend zeigen wir das Nordderby auf der großen Leinwand!\"");
			int tweet = screen.IndexOf ("POIVerDescriptionTextView \"Nordderby heute ab 18 Uhr live auf der Dachterrasse.\"");
			// Both indexes must be found, with the post before the tweet.
			Assert.True (post > 0 && tweet > post);
			Assert.Contains ("\"Neue Cocktailkarte ab Freitag.\"", screen);
			Assert.Contains ("\"Tische fürs Wochenende unter 040 3100100.\"", screen);
			Assert.DoesNotContain ("Danke für den tollen Abend!", screen);
			// Each image appears three times, and six entries carry the venue name as their title.
			Assert.Equal (3, Count (screen, "[image http://img.streaming-portal.example/social/skybar-hafenstadt.jpg]"));
			Assert.Equal (3, Count (screen, "[image http://img.streaming-portal.example/social/skybar-hh-avatar.jpg]"));
			Assert.Equal (6, Count (screen, "POIVerTitleTextView \"Skybar Hafenstadt\""));

			Device.Run ("back");
			Device.Run (LINK + "b102");
			// b102 has no feed, so its group 3 shows only the no-posts text.
			Assert.Contains ("POIHorTitleTextView \"Keine Beiträge gefunden.\"", Device.Run ("row poiDetailsExpandedX 3"));
		}

		[Fact]
		public async Task FavouriteMenuItem_AddsAfterTheNotice_RemovesAfterConfirming ()
		{
			Device.StartAtHome ();
			await ClearFavourites ();
			Assert.Contains ("menu menu_fav \"Auf Merkliste setzen\" [ic_favorites]", Device.Run (LINK + "b101"));
			// Adding shows a notice, and the menu changes after it is closed.
			Assert.Contains ("alert_text \"Der Eintrag steht jetzt auf Ihrer Merkliste.\"", Device.Run ("menu menu_fav"));
			Assert.Contains ("menu menu_fav \"Von Merkliste löschen\" [ic_favs]", Device.Run ("dialog Schließen"));
			Assert.Equal ("b101", (await Favourites.Instance.GetFavsAsync (POI.TYPE.ALL)).Single ().ID);

			// Removing asks first, and only Löschen deletes.
			Assert.Contains ("alert_text \"Möchten Sie diesen Eintrag von Ihrer Merkliste löschen?\"", Device.Run ("menu menu_fav"));
			Assert.Contains ("menu menu_fav \"Auf Merkliste setzen\" [ic_favorites]", Device.Run ("dialog Löschen"));
			Assert.Equal (0, Favourites.Instance.PoiCount);
		}

		[Fact]
		public async Task Favourites_EmptyHint_StoredVenues_TypeFilter_SwipeDelete_RowOpensDetails_AcrossARestart ()
		{
			// A new home folder keeps the stored favourites for the restart at the end.
			var home = Device.NewHome ();
			Device.Start (home);
			Device.Run ("dialog OK");
			await ClearFavourites ();
			Assert.Contains ("NoFavsTitleLabel \"Ihre Merkliste ist noch leer.", Device.Run ("tap favButton"));
			Device.Run ("back");
			foreach (var id in new [] { "b101", "d103" })
				await Favourites.Instance.AddToFavAsync (await RenteTorAPI.Instance.GetSingleItemAsync (id));

			var screen = Device.Run ("tap favButton");
			Assert.Contains ("nameTextView \"Skybar Hafenstadt\"", screen);
			Assert.Contains ("nameTextView \"Kino-Kneipe Elbblick\"", screen);
			Assert.DoesNotContain ("emptyListContainer", screen);
			// Turning the 3D Bar filter off hides Kino-Kneipe Elbblick, and a second tap shows it
			// again.
			screen = Device.Run ("tap Filter3DBarButton");
			Assert.Contains ("ToggleButton Filter3DBarButton \"3D Bar\" [off]", screen);
			Assert.DoesNotContain ("Kino-Kneipe Elbblick", screen);
			Assert.Contains ("Kino-Kneipe Elbblick", Device.Run ("tap Filter3DBarButton"));

			// Swiping row 1 shows its delete button.
			screen = Device.Run ("swipe POIListView 1");
			Assert.Contains ("Button deleteTextView \"Löschen\"", screen);
			Assert.DoesNotContain ("Skybar Hafenstadt", screen);
			screen = Device.Run ("tap deleteTextView");
			Assert.DoesNotContain ("Skybar Hafenstadt", screen);
			Assert.DoesNotContain ("deleteTextView", screen);
			// A new Favourites instance reads the stored list, so the count shows that the delete
			// was saved and not only changed in memory.
			Assert.Equal (1, new Favourites ().PoiCount);
			// Row 1 then opens the details of the remaining venue.
			Assert.Contains ("POIHeaderTitleTextView \"Kino-Kneipe Elbblick\"", Device.Run ("row POIListView 1"));

			// A restart on the same home keeps only the venue that was not deleted.
			Device.Start (home);
			Device.Run ("dialog OK");
			screen = Device.Run ("tap favButton");
			Assert.Contains ("nameTextView \"Kino-Kneipe Elbblick\"", screen);
			Assert.DoesNotContain ("Skybar Hafenstadt", screen);
		}

		[Fact]
		public async Task Favourites_ARowThatShowedAFiveStarHotel_ShowsTheNextHotelsThreeStars ()
		{
			Device.StartAtHome ();
			await ClearFavourites ();
			foreach (var id in new [] { "h206", "h207" })
				await Favourites.Instance.AddToFavAsync (await RenteTorAPI.Instance.GetSingleItemAsync (id));
			Assert.Contains ("star5 [star_full]", Device.Run ("tap favButton"));
			// Deleting the five-star row lets the next hotel take that row, and the row must show
			// exactly three full stars.
			Device.Run ("swipe POIListView 1");
			var screen = Device.Run ("tap deleteTextView");
			Assert.Contains ("nameTextView \"Hotel Viktualien\"", screen);
			Assert.Contains ("star3 [star_full]", screen);
			Assert.DoesNotContain ("star4 [star_full]", screen);
		}

		[Fact]
		public void Share_SendsTheNameAndTheShareUrl_TracksBoth_TheDetailsKeepTheirFeeds_BackWorksAfterwards ()
		{
			Device.StartAtHome ();
			Device.Run (LINK + "b101");
			// The feed is opened first, so the dump after sharing can show that it is still there.
			Device.Run ("row poiDetailsExpandedX 7");
			var screen = Device.Run ("menu menu_share");
			const string url = "http://www.rentetor.example/share?id=b101&country=de";
			Assert.Contains ("intent: android.intent.action.CHOOSER EXTRA_INTENT=[android.intent.action.SEND text/plain EXTRA_TEXT=Skybar Hafenstadt\\n" + url + "]", screen);
			// The analytics event records the same title and URL that were sent.
			Assert.Contains ("analytics: action share share.title=Skybar Hafenstadt, share.url=" + url, screen);
			Assert.Contains ("\"Neue Cocktailkarte ab Freitag.\"", screen);
			Assert.Contains ("barButton", Device.Run ("back"));
		}

		[Fact]
		public void DeepLink_WhileTheAppRuns_OrBeforeItHasStarted_OpensTheVenue ()
		{
			Device.StartAtHome ();
			var screen = Device.Run (LINK + "h104");
			Assert.Contains ("POIHeaderTitleTextView \"Hotel Seeblick\"", screen);
			Assert.DoesNotContain ("alert_header", screen);
			Assert.Contains ("barButton", Device.Run ("back"));

			// Clearing STANDIN_OFFLINE after the offline start lets the deep link finish starting
			// the app and open the venue.
			Assert.Contains ("screen: LoadingScreen", Device.Start (offline: true));
			Environment.SetEnvironmentVariable ("STANDIN_OFFLINE", null);
			screen = Device.Run (LINK + "b101");
			Assert.Contains ("screen: MainActivity", screen);
			Assert.Contains ("POIHeaderTitleTextView \"Skybar Hafenstadt\"", screen);
		}

		[Fact]
		public async Task DeepLink_AFavouriteShowsAsOne_ASecondLinkReplacesTheVenue_AnUnknownIdLeavesTheScreen ()
		{
			Device.StartAtHome ();
			await ClearFavourites ();
			await Favourites.Instance.AddToFavAsync (await RenteTorAPI.Instance.GetSingleItemAsync ("b101"));
			// h104 is not a favourite, so it shows the add item.
			Assert.Contains ("menu menu_fav \"Auf Merkliste setzen\"", Device.Run (LINK + "h104"));
			var screen = Device.Run (LINK + "b101");
			Assert.Contains ("POIHeaderTitleTextView \"Skybar Hafenstadt\"", screen);
			Assert.DoesNotContain ("POIHeaderTitleTextView \"Hotel Seeblick\"", screen);
			// The second link replaces h104, and b101 shows as a favourite.
			Assert.Contains ("menu menu_fav \"Von Merkliste löschen\"", screen);

			// An unknown id leaves the open details as they are.
			screen = Device.Run (LINK + "x999");
			Assert.Contains ("POIHeaderTitleTextView \"Skybar Hafenstadt\"", screen);
			Assert.Contains ("barButton", Device.Run ("back"));
			screen = Device.Run (LINK + "x999");
			// From home, the unknown id stays on home without a venue menu.
			Assert.Contains ("barButton", screen);
			Assert.DoesNotContain ("menu_fav", screen);
			// Empties the favourites again, because the shared list outlives this test.
			await ClearFavourites ();
		}
	}
}
