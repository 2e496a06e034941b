using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CommonLibDroid.Tests;
using Raldano.Common.Control;
using RenteTor;
using Xunit;

namespace SolviRia.Tests
{
	/// <summary>The venue data layer's jobs, through RenteTorAPI, GeoCoordinate and Favourites against the web stand-in.</summary>
	public class VenueTests
	{
		static readonly GeoRegion MUNICH = new GeoRegion (48.10, 11.55, 48.17, 11.60);
		static readonly GeoRegion GERMANY_AUSTRIA = new GeoRegion (46.0, 5.0, 55.0, 17.5);

		[Fact]
		public async Task RegionSearch_KeepsRegionTypesAndClub_AtMost25_ReusedForFiveMinutes ()
		{
			await Host.StartAsync ();
			var api = new RenteTorAPI ();
			var pois = await api.SearchAsync (MUNICH, POI.TYPE.BAR | POI.TYPE.THREE_D_BAR, "Bayern München");
			Assert.Equal (new [] { "b201", "b202", "d205" }, pois.Select (p => p.ID).OrderBy (id => id));
			Assert.Equal (POI.TYPE.THREE_D_BAR, pois.Single (p => p.ID == "d205").PioType);
			Assert.Same (pois, await api.SearchAsync (MUNICH, POI.TYPE.BAR | POI.TYPE.THREE_D_BAR, "Bayern München"));

			var all = await new RenteTorAPI ().SearchAsync (GERMANY_AUSTRIA, POI.TYPE.ALL);
			Assert.InRange (all.Count, 20, 25);
			Assert.Equal (4, all.Select (p => p.PioType).Distinct ().Count ());
		}

		[Fact]
		public async Task Details_AreReshaped_CurrentOffersOnly_ContactAndReserveInserted_HotelBarSplit ()
		{
			await Host.StartAsync ();
			var details = await new RenteTorAPI ().DetailsAsync ("h104");
			Assert.Equal (new [] { SECTION_TYPE.DETAILS, SECTION_TYPE.TAGS, SECTION_TYPE.CONTACT, SECTION_TYPE.CONNECTION, SECTION_TYPE.DESC,
				SECTION_TYPE.DESC_HB, SECTION_TYPE.OPENINGTIMES, SECTION_TYPE.OPENINGTIMES_HB, SECTION_TYPE.PROGRAM, SECTION_TYPE.OFFERS,
				SECTION_TYPE.RESERVE, SECTION_TYPE.SOCIALMEDIA }, details.Details.Select (d => d.section_type));
			Assert.Equal ("Hotel Seeblick", details.Details [0].Name);
			Assert.Equal ("Zimmer reservieren", Section (details, SECTION_TYPE.RESERVE).Name);
			Assert.Equal ("Die Alsterbar zeigt alle Spiele live.", Section (details, SECTION_TYPE.DESC_HB).HotelBarTags.Single ().Value);
			Assert.Equal (2, Section (details, SECTION_TYPE.OPENINGTIMES_HB).HotelBarTags.Count);
			Assert.Equal ("Fußball-Wochenende", ((Offer)Section (details, SECTION_TYPE.OFFERS).Tags.Single ().Value).title);
			Assert.Equal ("hotel.seeblick", Section (details, SECTION_TYPE.SOCIALMEDIA).Tags.Single (t => t.Key == "facebookId").Value);

			// Without a contact section and with only the bar's texts.
			details = await new RenteTorAPI ().DetailsAsync ("h207");
			Assert.Equal (new [] { SECTION_TYPE.DETAILS, SECTION_TYPE.DESC_HB, SECTION_TYPE.OPENINGTIMES_HB, SECTION_TYPE.TAGS, SECTION_TYPE.CONTACT },
				details.Details.Select (d => d.section_type));
			Assert.Equal ("Kontakt", Section (details, SECTION_TYPE.CONTACT).Name);
		}

		[Fact]
		public async Task Clubs_OfAustriaThenGermany ()
		{
			await Host.StartAsync ();
			var clubs = await new RenteTorAPI ().ClubsAsync ();
			Assert.Equal (2, clubs.Count);
			Assert.Contains (clubs [0].clubs, c => c.name == "SK Rapid Wien");
			Assert.Contains (clubs [1].clubs, c => c.name == "FC Bayern München");
			Assert.All (clubs.SelectMany (c => c.clubs), c => Assert.StartsWith ("http://img.rentetor.example/clubs/", c.img));
		}

		[Fact]
		public async Task SingleVenue_ById ()
		{
			await Host.StartAsync ();
			var poi = await new RenteTorAPI ().GetSingleItemAsync ("h104");
			Assert.Equal ("Hotel Seeblick", poi.Name);
			Assert.Equal (POI.TYPE.HOTELBAR, poi.PioType);
			Assert.Equal (new GeoCoordinate (53.5590, 10.0110), poi.Coordinate);
			Assert.Equal ("Hotel Seeblick, An der Alster 20, 20099 Hamburg, Hamburg", poi.AddressString);
		}

		[Fact]
		public async Task SimpleSearch_ByTerm ()
		{
			await Host.StartAsync ();
			var api = new RenteTorAPI ();
			var poi = (await api.SimpleSearchAsync ("löwen")).Single ();
			Assert.Equal ("b203", poi.ID);
			Assert.Equal ("Grünwalder Straße", poi.Streetname);
			Assert.Equal ("4", poi.Streetnumber);
			Assert.Equal ("81547", poi.PostalCode);
			Assert.Equal ("München", poi.City);
			Assert.Equal (new [] { "Löwenschänke, Grünwalder Straße 4, 81547 München" }, await api.SimpleSearchAutoCompleteAsync ("löwen"));
		}

		[Fact]
		public async Task Geocoding_ReverseGeocoding_AndAutocomplete_GermanAndAustrianOnly ()
		{
			await Host.StartAsync ();
			var found = (await GeoCoordinate.SearchForLocationAsync ("Leopoldstraße 12, München")).Single ();
			Assert.Equal ("Leopoldstraße", found.Name);
			Assert.Equal ("80802", found.PostalCode);
			Assert.Equal ("München", found.City);
			Assert.Equal ("BY", found.AdministrativeArea);
			Assert.Equal (new GeoCoordinate (48.1530, 11.5820), found.Coordinate);
			Assert.Equal (new [] { "Freising", "Innsbruck" }, (await GeoCoordinate.SearchForLocationAsync ("Bahnhofstraße")).Select (l => l.City));

			var here = await new GeoCoordinate (48.2083, 16.3728).QueryLocationAsync ();
			Assert.Equal ("Stephansplatz 1, 1010 Wien, Österreich", here.AddressString);

			Assert.Equal (new [] { "Bahnhofstraße 3, Freising, Deutschland", "Bahnhofstraße 10, Innsbruck, Österreich" },
				await GeoCoordinate.SearchForLocationAutocompleteAsync ("Bahnhofstr"));
		}

		[Fact]
		public async Task Directions_DecodeToALineFromStartToEnd ()
		{
			await Host.StartAsync ();
			var start = new GeoCoordinate (48.1374, 11.5755);
			var end = new GeoCoordinate (48.2084, 16.3730);
			var line = Decode ((await GeoCoordinate.GetDirectionsAsync (start, end)).routes.Single ().overview_polyline.points);
			Assert.Equal (start.Lat, line.First ().Lat, 5);
			Assert.Equal (start.Lon, line.First ().Lon, 5);
			Assert.Equal (end.Lat, line.Last ().Lat, 5);
			Assert.Equal (end.Lon, line.Last ().Lon, 5);
		}

		[Fact]
		public async Task Favourites_AddRemoveListByType_PersistAcrossRestart_RaiseChanged_LiveEventsToo ()
		{
			await Host.StartAsync ();
			File.Delete (Path.Combine (AppLogic.PathToMyDocuments (), "favourites.json"));
			var favs = new Favourites ();
			int changed = 0;
			favs.Changed += () => changed++;
			var api = new RenteTorAPI ();
			var bar = await api.GetSingleItemAsync ("b101");
			await favs.AddToFavAsync (bar);
			await favs.AddToFavAsync (await api.GetSingleItemAsync ("h206"));
			var sections = await Host.Module<LiveLoader> (AppLogic.MODULE.LIVE_LOADER).GetSectionedEventsAsync (true);
			var liveEvent = sections.First ().Events.First ();
			await favs.AddToFavAsync (liveEvent);
			Assert.Equal (3, changed);
			Assert.True (bar.IsFavourite && liveEvent.IsFavourit);

			// A restart reads them back.
			favs = new Favourites ();
			Assert.Equal (2, favs.PoiCount);
			Assert.Equal (1, favs.LiveCount);
			Assert.Equal (3, favs.TotalNrOfFavs ());
			var hotels = await favs.GetFavsAsync (POI.TYPE.HOTEL);
			Assert.Equal ("Hotel Marienhof", hotels.Single ().Name);
			Assert.True (hotels.Single ().IsFavourite);
			Assert.Equal (2, (await favs.GetFavsAsync (POI.TYPE.ALL)).Count);
			var found = await new RenteTorAPI ().SearchAsync (MUNICH, POI.TYPE.ALL);
			Assert.Equal (new [] { "h206" }, favs.EnrichFavsPois (found).Where (p => p.IsFavourite).Select (p => p.ID));
			sections = await Host.Module<LiveLoader> (AppLogic.MODULE.LIVE_LOADER).GetSectionedEventsAsync (true);
			Assert.Equal (new [] { liveEvent.AssetID }, favs.FilterFavs (sections).SelectMany (s => s.Events).Select (e => e.AssetID));

			changed = 0;
			favs.Changed += () => changed++;
			await favs.RemoveFromFavAsync (bar);
			await favs.RemoveFromFavAsync (liveEvent);
			Assert.Equal (2, changed);
			Assert.Equal (1, new Favourites ().TotalNrOfFavs ());
		}

		static Detail Section (HotelDetails details, SECTION_TYPE type)
		{
			return details.Details.Single (d => d.section_type == type);
		}

		/// <summary>Reads an encoded polyline back into its points.</summary>
		static List<GeoCoordinate> Decode (string encoded)
		{
			var points = new List<GeoCoordinate> ();
			int index = 0;
			long lat = 0, lon = 0;
			Func<long> next = () => {
				long result = 0;
				int shift = 0, b;
				do {
					b = encoded [index++] - 63;
					result |= (long)(b & 0x1f) << shift;
					shift += 5;
				} while (b >= 0x20);
				return (result & 1) != 0 ? ~(result >> 1) : result >> 1;
			};
			while (index < encoded.Length) {
				lat += next ();
				lon += next ();
				points.Add (new GeoCoordinate (lat / 1e5, lon / 1e5));
			}
			return points;
		}
	}
}
