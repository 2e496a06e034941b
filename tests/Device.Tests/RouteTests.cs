/*
 * Drives the app through Device text commands and checks routes in the returned screen dumps. It
 * reads each route from the map's camera, its markers and polyline, and from the maps intent that
 * the arrow sends. StartAt clears the static positions GeoCoordinate.LastPos and
 * POIDetailsFragment.Instance.UserCurrentPosition before each start, because these outlive a
 * single test. Dispose clears the location variable and LastPos again afterwards. OpenMap and
 * OpenPlanner chain commands, so OpenPlanner needs the map that OpenMap leaves open.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using RenteTor;
using SolviRia.UI;
using Xunit;

namespace Device.Tests
{
	/// <summary>Routes from the position to a venue (details, nearest list, favourites) and the route planner on the map.</summary>
	public class RouteTests : IDisposable
	{
		/// <summary>
		/// Appending a venue id gives a deep link that opens that venue's details.
		/// </summary>
		const string LINK = "open http://www.streaming-guide.example/rentetor/rentetor.html?id=";
		/// <summary>
		/// Each value is a "lat,lon" string, given to StartAt as the device position and printed
		/// the same way as marker 1 and the polyline start.
		/// </summary>
		const string Hamburg = "53.55,10", Munich = "48.137,11.575";
		/// <summary>
		/// {0} is the start and {1} the destination, both with nine decimals, so Hamburg becomes
		/// 53.550000000,10.000000000.
		/// </summary>
		const string MAPS = "intent: android.intent.action.VIEW http://maps.google.com/maps?saddr={0}&daddr={1} cmp=com.google.android.apps.maps/com.google.android.maps.MapsActivity";

		/// <summary>
		/// Starts the app at home with the device at location (null: location off), knowing no position yet, as a
		/// new process does.
		/// </summary>
		static string StartAt (string location)
		{
			// Set before the position caches are cleared and before the app starts, so the new
			// location is the one that gets read.
			Environment.SetEnvironmentVariable ("STANDIN_LOCATION", location);
			GeoCoordinate.LastPos = null;
			POIDetailsFragment.Instance.UserCurrentPosition = null;
			return Device.StartAtHome ();
		}

		/// <summary>The Bars map at Munich, its filter hint closed.</summary>
		static string OpenMap ()
		{
			// Munich places the position where the nearest-list and planner tests expect their
			// routes to start.
			StartAt (Munich);
			Device.Run ("tap barButton");
			// OK closes the filter hint, so the next command reaches the map itself.
			return Device.Run ("dialog OK");
		}

		/// <summary>Searches Wien on the map, picks the first place and opens the route planner.</summary>
		static string OpenPlanner ()
		{
			// Needs the open map from OpenMap, whose menu holds the search field.
			Device.Run ("type MenuCommandSearchText Wien");
			Device.Run ("tap MenuCommandSearchButton");
			Device.Run ("row SearchResultList 0");
			// The planner opens with the picked place as its destination, as the planner test
			// reads from txtRouteToEdit.
			return Device.Run ("tap ListRouteButton");
		}

		/// <summary>
		/// xUnit makes a new instance for each test and disposes it afterwards, so no later test
		/// inherits the location or a cached position.
		/// </summary>
		public void Dispose ()
		{
			Environment.SetEnvironmentVariable ("STANDIN_LOCATION", null);
			GeoCoordinate.LastPos = null;
		}

		[Fact]
		public void FromTheDetails_TheRouteRunsFromThePositionToTheVenue_TheArrowOpensMaps_InfoExplains ()
		{
			// Hamburg is the position and h104 is at 53.559,10.011. The camera sits at their
			// midpoint: (53.55+53.559)/2 = 53.5545 and (10+10.011)/2 = 10.0055.
			StartAt (Hamburg);
			Device.Run (LINK + "h104");
			var screen = Device.Run ("tap RoomReservationButton");
			// Marker 0 is the venue, marker 1 is the position, and the polyline runs from the
			// position to the venue.
			Assert.Contains ("FrameLayout map_fragment\n        camera 53.5545,10.0055 zoom 16.2\n        marker 0: 53.559,10.011\n        marker 1: 53.55,10\n"
				+ "        polyline 2 points 53.55,10 .. 53.559,10.011", screen);
			Assert.Contains ("TextView tv_info \"Route von Ihrem Standort zum Ziel\"", screen);
			// The arrow puts the position as saddr and the venue as daddr.
			Assert.Contains (string.Format (MAPS, "53.550000000,10.000000000", "53.559000000,10.011000000"), Device.Run ("tap iv_send"));
			// Tapping the focused view opens the explanation of the line and the arrow.
			Assert.Contains ("alert_text \"Die Linie zeigt die Route zu Ihrem Ziel. Mit dem Pfeil öffnen Sie sie in Google Maps.\"", Device.Run ("tap focused_view"));
		}

		[Fact]
		public async Task FromTheNearestListAndTheFavourites_TheChosenVenueIsTheDestination ()
		{
			OpenMap ();
			Device.Run ("menu listMapActionItem");
			Device.Run ("tap poiListViewItemPoiBtn#1");
			var screen = Device.Run ("tap ListRouteButton");
			// Here the chosen venue at 48.1349,11.5695 becomes the destination, with the Munich
			// position as the start.
			Assert.Contains ("marker 0: 48.1349,11.5695\n        marker 1: 48.137,11.575\n        polyline 2 points 48.137,11.575 .. 48.1349,11.5695", screen);
			Assert.Contains (string.Format (MAPS, "48.137000000,11.575000000", "48.134900000,11.569500000"), Device.Run ("tap iv_send"));

			// Two backs return home, where favButton is reached.
			Device.Run ("back");
			Device.Run ("back");
			// h207 is added through the API, not the UI, so the favourites list has an entry to
			// pick.
			await Favourites.Instance.AddToFavAsync (await RenteTorAPI.Instance.GetSingleItemAsync ("h207"));
			Device.Run ("tap favButton");
			// With no row chosen, the route button only alerts.
			Assert.Contains ("alert_text \"Bitte wählen Sie zuerst eine Bar oder ein Hotel aus der Liste.\"", Device.Run ("tap routeButton"));
			Device.Run ("dialog Schließen");
			Device.Run ("tap poiListViewItemPoiBtn");
			screen = Device.Run ("tap routeButton");
			Assert.Contains ("marker 0: 48.1351,11.5763\n        marker 1: 48.137,11.575\n        polyline 2 points 48.137,11.575 .. 48.1351,11.5763", screen);
		}

		[Fact]
		public void Planner_TakesTheSearchAsDestination_WantsBothFields_SuggestsAddresses_FillsMyPosition_RoutesBetweenTheAddresses ()
		{
			OpenMap ();
			OpenPlanner ();
			// Routing with an empty From field keeps the planner open and marks the field with a
			// hint in #FF4500.
			var screen = Device.Run ("tap btnRouteRoute");
			Assert.Contains ("AutoCompleteTextView txtRouteFromEdit hint \"Suchbegriff fehlt...\" #FF4500", screen);
			Assert.Contains ("AutoCompleteTextView txtRouteToEdit \"Stephansplatz 1, 1010 Wien, Österreich\"", screen);
			Assert.DoesNotContain ("map_fragment", screen);
			// Back closes the planner, and its destination field with it.
			Assert.DoesNotContain ("txtRouteToEdit", Device.Run ("tap btnBackFromRoute"));

			OpenPlanner ();
			// btnRouteToPos fills From with the address of the Munich position.
			Assert.Contains ("AutoCompleteTextView txtRouteFromEdit \"Marienplatz 1, 80331 München, Deutschland\"", Device.Run ("tap btnRouteToPos"));
			Device.Run ("tap txtRouteFromEdit");
			Device.Run ("tap txtRouteFromEdit");
			screen = Device.Run ("type txtRouteFromEdit Bahnhofstraße");
			// Two suggestions appear, placed above the txtRouteTo view.
			Assert.Contains ("ListView result_list_from\n        row 0: TextView dropdown_title \"Bahnhofstraße 3, Freising, Deutschland\"\n"
				+ "        row 1: TextView dropdown_title \"Bahnhofstraße 10, Innsbruck, Österreich\"\n      TextView txtRouteTo", screen);
			// Picking row 1 fills the field with Innsbruck and closes the list.
			screen = Device.Run ("row result_list_from 1");
			Assert.Contains ("AutoCompleteTextView txtRouteFromEdit \"Bahnhofstraße 10, Innsbruck, Österreich\"", screen);
			Assert.DoesNotContain ("result_list_from", screen);

			screen = Device.Run ("tap btnRouteRoute");
			// The order matches the details route: marker 0 is the destination Wien and marker 1
			// is the start Innsbruck, which begins the polyline.
			Assert.Contains ("marker 0: 48.2084,16.373\n        marker 1: 47.263,11.401\n        polyline 2 points 47.263,11.401 .. 48.2084,16.373", screen);
			Assert.DoesNotContain ("txtRouteFromEdit", screen);
		}

		[Fact]
		public void Planner_ADestinationNotFound_TheArrowOpensNothing ()
		{
			OpenMap ();
			OpenPlanner ();
			Device.Run ("tap btnRouteToPos");
			// Xyzzy matches no address, yet routing still shows the arrow.
			Device.Run ("type txtRouteToEdit Xyzzy");
			Assert.Contains ("iv_send", Device.Run ("tap btnRouteRoute"));
			// Standard error is captured so that an exception logged while tapping the arrow makes
			// the test fail.
			var errors = new StringWriter ();
			var stderr = Console.Error;
			Console.SetError (errors);
			try {
				Assert.DoesNotContain ("intent:", Device.Run ("tap iv_send"));
			} finally {
				Console.SetError (stderr);
			}
			Assert.DoesNotContain ("Exception", errors.ToString ());
		}

		[Fact]
		public async Task WithoutAPosition_TheDetailsAndTheFavouritesAlert_OnlyTheAlertsSettingsButtonOpensTheSettings ()
		{
			// null switches location off.
			StartAt (null);
			Device.Run (LINK + "h104");
			var screen = Device.Run ("tap RoomReservationButton");
			Assert.Contains ("alert_text \"Für eine Route brauchen wir Ihren Standort. Bitte schalten Sie die Ortung ein.\"", screen);
			// Einstellungen opens the location settings.
			Assert.Contains ("intent: android.settings.LOCATION_SOURCE_SETTINGS", Device.Run ("dialog Einstellungen"));
			// Back leaves the details without a map.
			Assert.DoesNotContain ("map_fragment", Device.Run ("back"));

			await Favourites.Instance.AddToFavAsync (await RenteTorAPI.Instance.GetSingleItemAsync ("h207"));
			Device.Run ("tap favButton");
			Device.Run ("tap poiListViewItemPoiBtn");
			Assert.Contains ("alert_text \"Für eine Route brauchen wir Ihren Standort.", Device.Run ("tap routeButton"));
			// Schließen only closes the alert, and the next route tap shows it again.
			Assert.DoesNotContain ("intent:", Device.Run ("dialog Schließen"));
			Device.Run ("tap routeButton");
			Assert.Contains ("intent: android.settings.LOCATION_SOURCE_SETTINGS", Device.Run ("dialog Einstellungen"));
		}
	}
}
