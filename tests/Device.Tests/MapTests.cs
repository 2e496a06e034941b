/*
 * Tests the venue map with a fake device location. OpenMap sets the location through the
 * STANDIN_LOCATION variable before each start, and Dispose clears it after each test along with
 * GeoCoordinate.LastPos. Pins extracts venue ids from the marker lines of a screen dump, so sets
 * of pins compare regardless of order, and TapPin finds a venue's marker number to tap it. The
 * tests cover pins after drags and filters, search suggestions and results, the quick info of a
 * tapped pin, the my-position action, and the nearest-venue list with and without a position.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using RenteTor;
using Xunit;

namespace Device.Tests
{
	/// <summary>The venue map: pins of the visible region, type and fan-club filters, search, quick info, my position and the nearest list.</summary>
	public class MapTests : IDisposable
	{
		/// <summary>
		/// The device location for most tests. The camera starts here at zoom 14, as the search and
		/// position tests assert.
		/// </summary>
		const string Munich = "48.137,11.575";

		/// <summary>
		/// Starts the app at home with the device at location (null: location off) and taps the map's button;
		/// the app starts as a new process would, knowing no position yet.
		/// </summary>
		static string OpenMap (string location, string button = "barButton")
		{
			// A null location turns location off, as the alert in the position tests shows.
			// Resetting LastPos keeps a position from an earlier start out of this one.
			Environment.SetEnvironmentVariable ("STANDIN_LOCATION", location);
			GeoCoordinate.LastPos = null;
			Device.StartAtHome ();
			return Device.Run ("tap " + button);
		}

		public void Dispose ()
		{
			// xUnit disposes the class instance after each test, so the next test starts without a
			// fake location or a remembered position.
			Environment.SetEnvironmentVariable ("STANDIN_LOCATION", null);
			GeoCoordinate.LastPos = null;
		}

		/// <summary>The venue ids of the pins on the screen's map, sorted.</summary>
		static string[] Pins (string screen)
		{
			// Marker lines read as marker, number, coordinates, then the quoted id. Only
			// word-character ids count, and sorting lets Assert.Equal compare sets.
			return Regex.Matches (screen, "marker \\d+: \\S+ \"(\\w+)\"").Select (m => m.Groups [1].Value).OrderBy (id => id).ToArray ();
		}

		/// <summary>Taps the pin of the venue.</summary>
		static string TapPin (string screen, string id)
		{
			// Looks up the marker number shown for the venue id and taps that marker.
			return Device.Run ("marker " + Regex.Match (screen, "marker (\\d+): \\S+ \"" + id + "\"").Groups [1].Value);
		}

		[Fact]
		public void Bars_ShowThePinsOfTheVisibleRegion_ADragLoadsTheNewRegion_HotelsShowHotelsAndHotelBars ()
		{
			OpenMap ("48.137,11.54");
			// The map's first-visit hint must be closed before the pins are read.
			var screen = Device.Run ("dialog OK");
			Assert.Contains ("camera 48.137,11.54 zoom 14", screen);
			Assert.Equal (new [] { "b201" }, Pins (screen));
			Assert.Contains ("\"b201\" [ImageMarkerPubInactive]", screen);

			screen = Device.Run ("swipe FragmentMapLayout left");
			// A full left swipe moves the camera east by 0.04944 degrees (11.54 to 11.58944) at
			// zoom 14. That brings five more venues into the loaded region.
			Assert.Contains ("camera 48.137,11.58944 zoom 14", screen);
			Assert.Equal (new [] { "b201", "b202", "b203", "b208", "d205", "h207" }, Pins (screen));
			Assert.Contains ("\"d205\" [ImageMarker3dInactive]", screen);

			// Opening from the hotel button preselects the hotel filter and leaves bars out.
			screen = OpenMap (Munich, "hotelButton");
			Assert.Equal (new [] { "h206", "h207" }, Pins (screen));
			Assert.Contains ("ToggleButton FilterHotelButton \"Hotel\" [on]", screen);
			Assert.Contains ("ToggleButton FilterBarButton \"Raldano Bar\" [off]", screen);
		}

		[Fact]
		public void SmallDrags_AddUp_UntilTheyLoadTheNewRegion ()
		{
			OpenMap ("48.137,11.54");
			Device.Run ("dialog OK");
			// The first drag of 20 keeps the old pins. The second adds up with it and loads the
			// new region's six pins.
			Assert.Equal (new [] { "b201" }, Pins (Device.Run ("swipe FragmentMapLayout left 20")));
			Assert.Equal (6, Pins (Device.Run ("swipe FragmentMapLayout left 20")).Length);
		}

		[Fact]
		public void AVenueWithoutId_LeavesTheOtherPinsTappable ()
		{
			Environment.SetEnvironmentVariable ("STANDIN_LOCATION", "48.137,11.54");
			// Removing b208's id field leaves that venue shown with id "0", while the other pins
			// still open their quick info.
			Device.Start (editData: folder => Device.Edit (folder, "venues.json", "\"id\":\"b208\",", ""));
			Device.Run ("dialog OK");
			Device.Run ("tap barButton");
			Device.Run ("dialog OK");
			var screen = Device.Run ("swipe FragmentMapLayout left");
			Assert.Contains ("\"0\" [ImageMarkerPubInactive]", screen);
			Assert.Contains ("TextView txtPoiQuickInfoName \"Hotel Viktualien\"", TapPin (screen, "h207"));
		}

		[Fact]
		public void TypeFilter_SwitchingATypeOffRemovesItsPins_OnBringsThemBack_TheHintShowsOnce ()
		{
			var screen = OpenMap (Munich);
			// The hint with the bar icon appears on the first map visit only. After back and
			// reopening it is gone.
			Assert.Contains ("TextView alert_text \"Mit der Filterleiste wählen Sie, welche Bars und Hotels die Karte zeigt.\"", screen);
			Assert.Contains ("ImageView alert_image [BarIcon]", screen);
			Device.Run ("dialog OK");

			// Switching bars off keeps only d205 and h207, and switching them on restores all six.
			screen = Device.Run ("tap FilterBarButton");
			Assert.Contains ("ToggleButton FilterBarButton \"Raldano Bar\" [off]", screen);
			Assert.Equal (new [] { "d205", "h207" }, Pins (screen));
			screen = Device.Run ("tap FilterBarButton");
			Assert.Equal (new [] { "b201", "b202", "b203", "b208", "d205", "h207" }, Pins (screen));

			Device.Run ("back");
			screen = Device.Run ("tap barButton");
			Assert.DoesNotContain ("alert_text", screen);
			Assert.Equal (6, Pins (screen).Length);
		}

		[Fact]
		public void FanClubFilter_ListsTheClubs_AChoiceLeavesItsVenuesAndPutsItsLogoOnTheMenu_TheHeaderClearsIt ()
		{
			const string logo = "[image http://img.rentetor.example/clubs/fc-bayern-m%C3%BCnchen.png]";
			OpenMap (Munich);
			Device.Run ("dialog OK");
			// The club list starts on Germany, with the all-bars entry and German clubs with
			// logos. The AT button swaps in the Austrian clubs.
			var screen = Device.Run ("menu FanClubFilterActionItem");
			Assert.Contains ("Button FanClubFilterDE \"Deutschland\"", screen);
			Assert.Contains ("TextView textViewFanClub \"Alle Bars anzeigen\"", screen);
			Assert.Contains ("ImageView fanclub_icon " + logo, screen);
			Assert.Contains ("TextView textViewFanClub \"FC Bayern München\"", screen);
			Assert.DoesNotContain ("SK Rapid Wien", screen);
			screen = Device.Run ("tap FanClubFilterAT");
			Assert.Contains ("TextView textViewFanClub \"SK Rapid Wien\"", screen);
			Assert.DoesNotContain ("FC Bayern München", screen);
			Assert.Contains ("row 3:", Device.Run ("tap FanClubFilterDE"));

			// Row 3 is a German club whose venues are four of the six. Its logo replaces the
			// filter icon on the menu.
			screen = Device.Run ("row list 3");
			Assert.Equal (new [] { "b201", "b202", "d205", "h207" }, Pins (screen));
			Assert.Contains ("menu FanClubFilterActionItem \"Fan-Filter\" " + logo, screen);

			Device.Run ("menu FanClubFilterActionItem");
			// The all-bars entry clears the filter and restores both the icon and all pins.
			screen = Device.Run ("tap textViewFanClub");
			Assert.Equal (6, Pins (screen).Length);
			Assert.Contains ("menu FanClubFilterActionItem \"Fan-Filter\" [FanClubFilter]", screen);
		}

		[Fact]
		public void Search_SuggestsPlacesInGermanyAndAustriaAndVenues_InBold_AndMovesTheMapToTheChoice ()
		{
			OpenMap (Munich);
			Device.Run ("dialog OK");
			Assert.DoesNotContain ("FilterBarButton", Device.Run ("tap MenuCommandSearchText"));
			var screen = Device.Run ("type MenuCommandSearchText Bahnhofstraße");
			// Suggestions mark the typed term with double asterisks and list places in Germany and
			// Austria, but not in Switzerland.
			Assert.Contains ("row 0: TextView RouteResultTextView \"**Bahnhofstraße** 3, Freising, Deutschland\"", screen);
			Assert.Contains ("row 1: TextView RouteResultTextView \"**Bahnhofstraße** 10, Innsbruck, Österreich\"", screen);
			Assert.DoesNotContain ("Zürich", screen);

			screen = Device.Run ("type MenuCommandSearchText Prater");
			Assert.Contains ("row 0: TextView RouteResultTextView \"**Prater**stern Sportcafé, Praterstern 1, 1020 Wien\"", screen);
			// Choosing a venue suggestion centres the map on it at zoom 18, activates its pin and
			// closes the suggestions.
			screen = Device.Run ("row AutocompleteList 0");
			Assert.Contains ("camera 48.2183,16.392 zoom 18", screen);
			Assert.Contains ("marker 0: 48.2183,16.392 \"b601\" [ImageMarkerPubActive]", screen);
			Assert.DoesNotContain ("AutocompleteList", screen);

			Device.Run ("type MenuCommandSearchText Wien");
			// The search button lists results with the term in bold. Choosing one moves the map
			// there and writes it into the search field.
			screen = Device.Run ("tap MenuCommandSearchButton");
			Assert.Contains ("row 0: TextView LocationResultTextView \"Stephansplatz 1, 1010 **Wien**, Österreich\"", screen);
			Assert.Contains ("row 4: TextView LocationResultTextView \"Hotel Ringstraße, Kärntner Ring 10, 1010 **Wien**\"", screen);
			screen = Device.Run ("row SearchResultList 0");
			Assert.Contains ("camera 48.2084,16.373 zoom 18", screen);
			Assert.Contains ("ClearableAutocompleteTextView MenuCommandSearchText \"Stephansplatz 1, 1010 Wien, Österreich\"", screen);
			Assert.DoesNotContain ("SearchResultList", screen);
			Assert.DoesNotContain ("AutocompleteList", screen);
		}

		[Fact]
		public void Search_ATermWithoutResultAlerts_NoTermHints_TheKeyboardsSearchKeySearchesToo ()
		{
			OpenMap (Munich);
			Device.Run ("dialog OK");
			// Searching with no term only sets the hint. It raises no alert and leaves the camera
			// at the start position.
			var screen = Device.Run ("tap MenuCommandSearchButton");
			Assert.Contains ("ClearableAutocompleteTextView MenuCommandSearchText hint \"Bitte einen Suchbegriff eingeben\"", screen);
			Assert.DoesNotContain ("alert_text", screen);
			Assert.Contains ("camera 48.137,11.575 zoom 14", screen);

			Device.Run ("type MenuCommandSearchText Xyzzy");
			// The keyboard's search key starts the same search, which alerts for a term with no
			// result.
			screen = Device.Run ("key MenuCommandSearchText search");
			Assert.Contains ("TextView alert_text \"Zu Ihrer Suche wurde nichts gefunden.\"", screen);
		}

		[Fact]
		public void MarkerTap_ShowsTheQuickInfo_ItsDetailButtonOpensTheDetails_ItsCloseButtonDeselects ()
		{
			OpenMap (Munich, "hotelButton");
			// Tapping h206 activates its pin and fills the quick info. The distance uses the
			// current culture's N2 format.
			var screen = TapPin (Device.Run ("dialog OK"), "h206");
			Assert.Contains ("\"h206\" [ImageMarkerHotelActive]", screen);
			Assert.Contains ("TextView txtPoiQuickInfoName \"Hotel Marienhof\"", screen);
			Assert.Contains ("TextView txtPoiQuickInfoAdress \"Marienplatz 5\\n80331 München\"", screen);
			Assert.Contains ("TextView txtPoiQuickInfoDistance \"" + string.Format ("Entfernung: {0:N2} km", 0.08) + "\"", screen);
			Assert.Contains ("TextView txtHotelBar \"Hotel\"", screen);
			Assert.Contains ("ImageView imgItemFifthStar [star]", screen);

			// Tapping another pin deactivates the first and leaves the set of pins unchanged.
			screen = TapPin (screen, "h207");
			Assert.Contains ("\"h206\" [ImageMarkerHotelInactive]", screen);
			Assert.Contains ("\"h207\" [ImageMarker3dPubActive]", screen);
			Assert.Contains ("TextView txtPoiQuickInfoName \"Hotel Viktualien\"", screen);
			Assert.Contains ("TextView txtHotelBar \"Hotelbar\"", screen);
			Assert.Contains ("ImageView imgItemThirdStar [star]", screen);
			// Hotel Viktualien has three stars, so the fourth star view shows no image.
			Assert.Contains ("ImageView imgItemFourthStar\n", screen);
			Assert.Equal (new [] { "h206", "h207" }, Pins (screen));

			screen = Device.Run ("tap btnPoiQuickInfoClose");
			Assert.DoesNotContain ("txtPoiQuickInfoName", screen);
			Assert.Contains ("\"h207\" [ImageMarker3dPubInactive]", screen);

			TapPin (screen, "h207");
			// The detail button replaces the map with the venue's details.
			screen = Device.Run ("tap btnDetail");
			Assert.Contains ("TextView POIHeaderTitleTextView \"Hotel Viktualien\"", screen);
			Assert.DoesNotContain ("FragmentMapLayout", screen);
		}

		[Fact]
		public void MyPosition_MovesTheMapThere_WithoutLocationTheAlertOffersTheSettings ()
		{
			OpenMap (Munich);
			Device.Run ("dialog OK");
			// The swipe moves the camera 0.04944 degrees east, and my position centres it back on
			// the location with all six pins.
			Assert.Contains ("camera 48.137,11.62444 zoom 14", Device.Run ("swipe FragmentMapLayout left"));
			var screen = Device.Run ("menu positionActionItem");
			Assert.Contains ("camera 48.137,11.575 zoom 14", screen);
			Assert.Equal (6, Pins (screen).Length);

			// Without a location, the alert offers the settings and the position item is disabled.
			// Einstellungen opens the location settings.
			screen = OpenMap (null);
			Assert.Contains ("TextView alert_header \"Ortung ausgeschaltet\"", screen);
			Assert.Contains ("TextView alert_text \"Bitte schalten Sie die Ortung ein, damit wir Ihren Standort finden.\"", screen);
			Assert.Contains ("Button alert_cancel_button \"Schließen\"", screen);
			Assert.Contains ("menu positionActionItem \"Meine Position\" [menu_localization_button] (action view FrameLayout) [disabled]", screen);
			screen = Device.Run ("dialog Einstellungen");
			Assert.Contains ("intent: android.settings.LOCATION_SOURCE_SETTINGS", screen);
		}

		[Fact]
		public void NearestList_SortsTheRegionsVenuesByDistance_ARowOpensItsDetails_TheMapButtonReturns ()
		{
			OpenMap (Munich);
			Device.Run ("dialog OK");
			// The list shows the position's address and the region's venues, nearest first.
			var screen = Device.Run ("menu listMapActionItem");
			Assert.Contains ("TextView locationTitleTextView \"Sie sind hier:\"", screen);
			Assert.Contains ("TextView locationDescTextView \"Marienplatz 1, 80331 München, Deutschland\"", screen);
			Assert.Contains ("TextView nearestPOIsTextView \"In Ihrer Nähe\"", screen);
			Assert.Equal (new [] { "Hotel Viktualien", "Weißbierstube am Tor", "Sportsbar Isarblick", "Biergarten Au", "Leinwand Schwabing", "Löwenschänke" },
				Regex.Matches (screen, "nameTextView \"([^\"]+)\"").Select (m => m.Groups [1].Value));
			// Uses the current culture so the decimal separator matches the app's output.
			Assert.Contains ("TextView distaceTextView \"" + string.Format ("{0:N2} km", 0.23) + "\"", screen);
			Assert.Contains ("ImageView firstIconImageView [listpfeil]\n            ImageView secondIconImageView [thredbarpfeil]", screen);
			Assert.Contains ("TextView streetTextView \"Sendlinger Straße 30\"\n            TextView cityTextView \"80331 München\"\n"
				+ "            ImageView firstIconImageView [listpfeildrink]", screen);
			Assert.Contains ("menu listMapActionItem \"Kartenansicht\" [Map]", screen);

			screen = Device.Run ("row POIListView 2");
			Assert.Contains ("TextView POIHeaderTitleTextView \"Weißbierstube am Tor\"", screen);
			// Back from the details returns to the list, not to the map.
			Assert.Contains ("nameTextView \"Hotel Viktualien\"", Device.Run ("back"));

			screen = Device.Run ("menu listMapActionItem");
			Assert.DoesNotContain ("POIListView", screen);
			// The menu item toggles: from the list it returns to the map and then offers the list
			// view.
			Assert.Contains ("menu listMapActionItem \"Listenansicht\" [ListView]", screen);
			Assert.Equal (6, Pins (screen).Length);
		}

		[Fact]
		public void WithoutAPosition_TheAlertCloses_TheMapStartsAtTheDefault_AndTheListSaysSo ()
		{
			OpenMap (null);
			// Schließen closes the location alert without opening the settings, and the map hint
			// follows.
			Assert.DoesNotContain ("intent:", Device.Run ("dialog Schließen"));
			var screen = Device.Run ("dialog OK");
			// Without a position, the camera starts at a fixed default at zoom 5.
			Assert.Contains ("camera 50.48547,10.63832 zoom 5", screen);
			screen = Device.Run ("menu listMapActionItem");
			Assert.Contains ("TextView locationTitleTextView \"Standort unbekannt\"", screen);
			Assert.Contains ("TextView locationDescTextView \"Schalten Sie die Ortung ein, um Bars und Hotels in Ihrer Nähe zu sehen.\"", screen);
			Assert.DoesNotContain ("distaceTextView", screen);
		}

		[Fact]
		public void NearestList_AtAVenue_ShowsItNoDistanceAway ()
		{
			// This location matches a hotel venue, so its distance formats as zero.
			OpenMap ("50.937,6.975", "hotelButton");
			Device.Run ("dialog OK");
			Assert.Contains ("TextView distaceTextView \"" + string.Format ("{0:N2} km", 0.0) + "\"", Device.Run ("menu listMapActionItem"));
		}
	}
}
