using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Raldano.Common.Control;
using RenteTor;
using StandIn.Web;
using Xunit;

namespace SolviRia.Tests
{
	/// <summary>The rules, branches and error paths that the venue jobs rest on.</summary>
	public class VenueRulesTests
	{
		static readonly GeoRegion MUNICH = new GeoRegion (48.10, 11.55, 48.17, 11.60);

		/// <summary>
		/// Sends the app's requests to a web stand-in on a copy of the usual data, changed by edit; returns the
		/// address to put back.
		/// </summary>
		static string WebOn (Action<string> edit)
		{
			// A fresh GUID-named folder per call means edits touch neither the webdata bundled
			// next to the test binaries nor another test's copy.
			var data = Directory.CreateDirectory (Path.Combine (Path.GetTempPath (), "standin-data-" + Guid.NewGuid ().ToString ("N"))).FullName;
			foreach (var file in Directory.GetFiles (Path.Combine (AppContext.BaseDirectory, "webdata")))
				File.Copy (file, Path.Combine (data, Path.GetFileName (file)));
			// The edit runs after the copy, so it can rewrite any file the new server will serve.
			edit (data);
			// The current address is read before it is overwritten, so the caller can restore it
			// in finally; if it isn't restored, later tests keep using the edited data.
			var web = Environment.GetEnvironmentVariable ("STANDIN_WEB");
			Environment.SetEnvironmentVariable ("STANDIN_WEB", WebServer.Start (data).BaseUrl);
			return web;
		}

		[Fact]
		public async Task Details_OutdatedOffersDropTheSection_ReserveGoesLastWithoutSocialMedia_BarsKeepOffers_UnknownIsNull ()
		{
			await Host.StartAsync ();
			var hotel = await new RenteTorAPI ().DetailsAsync ("h206");
			// The hotel's sections are expected in exactly this order, and the bar keeps its
			// single offer but has no reserve section.
			Assert.Equal (new [] { SECTION_TYPE.DETAILS, SECTION_TYPE.TAGS, SECTION_TYPE.CONTACT, SECTION_TYPE.DESC, SECTION_TYPE.RESERVE },
				hotel.Details.Select (d => d.section_type));

			var bar = await new RenteTorAPI ().DetailsAsync ("b101");
			Assert.DoesNotContain (bar.Details, d => d.section_type == SECTION_TYPE.RESERVE);
			Assert.Equal ("offer0", bar.Details.Single (d => d.section_type == SECTION_TYPE.OFFERS).Tags.Single ().Key);

			// Without a contact section and with only the bar's texts: contact goes in after the tags.
			var hotelBar = await new RenteTorAPI ().DetailsAsync ("h207");
			Assert.Equal (new [] { SECTION_TYPE.DETAILS, SECTION_TYPE.DESC_HB, SECTION_TYPE.OPENINGTIMES_HB, SECTION_TYPE.TAGS, SECTION_TYPE.CONTACT },
				hotelBar.Details.Select (d => d.section_type));
			Assert.Equal ("Kontakt", hotelBar.Details.Single (d => d.section_type == SECTION_TYPE.CONTACT).Name);

			// An unknown id gives null rather than an exception.
			Assert.Null (await new RenteTorAPI ().DetailsAsync ("x999"));
		}

		[Fact]
		public async Task Geocoding_NoMatchIsEmpty_AKnownPositionPutsTheNearestFirst ()
		{
			await Host.StartAsync ();
			Assert.Null (await GeoCoordinate.SearchForLocationSingleAsync ("Nirgendwoweg 1"));
			Assert.Empty (await GeoCoordinate.SearchForLocationAutocompleteAsync ("Nirgendwoweg"));
			// A point with no address match still yields an object, with only AddressString null.
			var sea = await new GeoCoordinate (54.5, 4.0).QueryLocationAsync ();
			Assert.Null (sea.AddressString);

			// LastPos is static, and the expected first results depend on it, so it is cleared in
			// finally to leave other tests' orderings unaffected.
			GeoCoordinate.LastPos = new GeoCoordinate (47.26, 11.40);
			try {
				Assert.Equal ("Innsbruck", (await GeoCoordinate.SearchForLocationAsync ("Bahnhofstraße")).First ().City);
				Assert.StartsWith ("Bahnhofstraße 10, Innsbruck", (await GeoCoordinate.SearchForLocationAutocompleteAsync ("Bahnhofstr")).First ());
				Assert.Equal ("Tirol", (await new GeoCoordinate (47.263, 11.401).QueryLocationAsync ()).AdministrativeArea);
			} finally {
				GeoCoordinate.LastPos = null;
			}
		}

		[Fact]
		public async Task WhenTheServersFail_EndpointsComeFromTheCachedThenTheBundledConfig_FavouritesKeepTheirSavedData_GeocodingIsNull ()
		{
			await Host.StartAsync ();
			// Favourites persist in this file, and deleting it first makes the list start empty
			// whatever earlier tests stored.
			File.Delete (Path.Combine (AppLogic.PathToMyDocuments (), "favourites.json"));
			var favs = new Favourites ();
			await favs.AddToFavAsync (await new RenteTorAPI ().GetSingleItemAsync ("b402"));
			var web = Environment.GetEnvironmentVariable ("STANDIN_WEB");
			Environment.SetEnvironmentVariable ("STANDIN_WEB", null);
			try {
				Assert.Equal ("http://api.rentetor.example/clubs", (await new RenteTorAPI ().GetUrlAsync ()).SearchApiClubsUrl);
				File.Delete (Path.Combine (AppLogic.PathToMyDocuments (), "config_cached.xml"));
				Assert.Equal ("http://api.rentetor.example/clubs", (await new RenteTorAPI ().GetUrlAsync ()).SearchApiClubsUrl);

				// The favourite added while the server was reachable is still returned with its
				// name and flag, so its saved data is used.
				var saved = (await favs.GetFavsAsync (POI.TYPE.ALL)).Single ();
				Assert.Equal ("Domblick Sportsbar", saved.Name);
				Assert.True (saved.IsFavourite);

				Assert.Null (await GeoCoordinate.SearchForLocationAsync ("Marienplatz"));
			} finally {
				Environment.SetEnvironmentVariable ("STANDIN_WEB", web);
			}
		}

		[Fact]
		public async Task Favourites_HoldEachVenueAndEventOnce_AndMatchCopiesByTheirId ()
		{
			await Host.StartAsync ();
			File.Delete (Path.Combine (AppLogic.PathToMyDocuments (), "favourites.json"));
			var favs = new Favourites ();
			var api = new RenteTorAPI ();
			await favs.AddToFavAsync (await api.GetSingleItemAsync ("b501"));
			await favs.AddToFavAsync (await api.GetSingleItemAsync ("b501"));
			await favs.AddToFavAsync (new LiveEvent { AssetID = 7101 });
			await favs.AddToFavAsync (new LiveEvent { AssetID = 7101 });
			// Two adds of the same venue and two events with equal AssetID leave two favourites,
			// not four.
			Assert.Equal (2, favs.TotalNrOfFavs ());

			var copy = new LiveEvent { AssetID = 7101 };
			// The copy is a separate object with the same AssetID, so setting IsFavourit shows
			// matching by id rather than by reference.
			favs.EnrichFav (copy);
			Assert.True (copy.IsFavourit);
			await favs.RemoveFromFavAsync (await api.GetSingleItemAsync ("b501"));
			await favs.RemoveFromFavAsync (copy);
			// A new Favourites instance also reads zero, so the removals reached the stored list.
			Assert.Equal (0, new Favourites ().TotalNrOfFavs ());
		}

		[Fact]
		public async Task RegionSearch_WhenTheConfigAnswerIsAPage_AnswersNull_AndTheNextSearchStillRuns ()
		{
			await Host.StartAsync ();
			var api = new RenteTorAPI ();
			// The served config is replaced with an HTML page to stand for a network that answers
			// with a login page.
			var web = WebOn (data => File.WriteAllText (Path.Combine (data, "venues_config.plist"), "<html><body>Bitte melden Sie sich am WLAN an.</body></html>"));
			try {
				// The ten-second limit makes a hanging search fail the test. The search after the
				// restore uses the same api instance, so a failed search must not block later
				// ones.
				Assert.Null (await api.SearchAsync (MUNICH, POI.TYPE.BAR).WaitAsync (TimeSpan.FromSeconds (10)));
			} finally {
				Environment.SetEnvironmentVariable ("STANDIN_WEB", web);
			}
			Assert.Contains ("b201", (await api.SearchAsync (MUNICH, POI.TYPE.BAR).WaitAsync (TimeSpan.FromSeconds (10))).Select (p => p.ID));
		}

		[Fact]
		public async Task RegionSearches_QueuedBehindARunningOne_OnlyTheNewestRuns_ForItsOwnCaller ()
		{
			await Host.StartAsync ();
			var api = new RenteTorAPI ();
			// None of the three searches is awaited before the next starts. The second is expected
			// to give null and the third only its own region's results.
			var running = api.SearchAsync (MUNICH, POI.TYPE.BAR);
			var dropped = api.SearchAsync (new GeoRegion (53.54, 9.93, 53.56, 9.97), POI.TYPE.BAR);
			var newest = api.SearchAsync (new GeoRegion (52.50, 13.37, 52.54, 13.42), POI.TYPE.BAR);
			Assert.Contains ("b201", (await running).Select (p => p.ID));
			Assert.Null (await dropped);
			Assert.Equal (new [] { "b301", "b303" }, (await newest).Select (p => p.ID).OrderBy (id => id));
		}

		[Fact]
		public async Task AVenueWithoutId_ComparesWithoutThrowing_AndRegionSearchesKeepItOnce ()
		{
			var noId = new POI ();
			// An id-less POI must compare and hash without throwing.
			Assert.False (noId.Equals (new POI { ID = "b101" }));
			Assert.Contains (noId, new HashSet<POI> { new POI { ID = "b101" }, noId });

			await Host.StartAsync ();
			// Removing the id field from one served venue makes that venue arrive with a null ID.
			var web = WebOn (data => File.WriteAllText (Path.Combine (data, "venues.json"), File.ReadAllText (Path.Combine (data, "venues.json")).Replace ("\"id\":\"b208\",", "")));
			try {
				var api = new RenteTorAPI ();
				Assert.Contains (await api.SearchAsync (MUNICH, POI.TYPE.BAR), p => p.ID == null && p.Name == "Biergarten Au");
				// The fourth argument is a callback, passed here as an empty lambda; the venue
				// without an id must appear exactly once.
				Assert.Single (await api.SearchAsync (new GeoRegion (48.10, 11.55, 48.18, 11.60), POI.TYPE.BAR, null, pois => { }), p => p.ID == null);
			} finally {
				Environment.SetEnvironmentVariable ("STANDIN_WEB", web);
			}
		}

		[Fact]
		public async Task OffersAndSimpleSearchAnswers_WriteAndReadBack_WhateverTheTimeSeparator ()
		{
			await Host.StartAsync ();
			var offers = (await new RenteTorAPI ().DetailsAsync ("b101")).Details.Single (d => d.section_type == SECTION_TYPE.OFFERS);
			var culture = CultureInfo.CurrentCulture;
			// The culture switch checks that validTo reads back equal under a culture whose
			// formatting differs from the invariant one; CurrentCulture is restored because it
			// stays set on the thread.
			CultureInfo.CurrentCulture = new CultureInfo ("fi-FI");
			try {
				var offer = (Offer)JsonConvert.DeserializeObject<Detail> (JsonConvert.SerializeObject (offers)).Tags.Single ().Value;
				Assert.Equal ("Happy Hour", offer.title);
				Assert.Equal (((Offer)offers.Tags.Single ().Value).validTo, offer.validTo);
			} finally {
				CultureInfo.CurrentCulture = culture;
			}

			var search = new SimpleSearch { currentData = new List<KeyValuePair<string, Item>> { new KeyValuePair<string, Item> ("b101", new Item { id = "b101", name = "Skybar Hafenstadt" }) } };
			// Item values inside the KeyValuePair list must survive serialization, checked through
			// the name.
			Assert.Equal ("Skybar Hafenstadt", JsonConvert.DeserializeObject<SimpleSearch> (JsonConvert.SerializeObject (search)).currentData.Single ().Value.name);
		}
	}
}
