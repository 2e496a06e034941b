using System;
using System.Linq;
using System.Threading.Tasks;
using RenteTor;
using Xunit;

namespace SolviRia.Tests
{
	/// <summary>The venue data layer's jobs, through RenteTorAPI and GeoCoordinate against the web stand-in.</summary>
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
			// The combined type flags let venues of both types through, and d205 must keep its own
			// type.
			Assert.Equal (POI.TYPE.THREE_D_BAR, pois.Single (p => p.ID == "d205").PioType);
			// Assert.Same requires the identical list object, so the repeat search must not build
			// a new answer.
			Assert.Same (pois, await api.SearchAsync (MUNICH, POI.TYPE.BAR | POI.TYPE.THREE_D_BAR, "Bayern München"));

			var all = await new RenteTorAPI ().SearchAsync (GERMANY_AUSTRIA, POI.TYPE.ALL);
			// The wide region is expected to give between 20 and 25 venues, spanning four distinct
			// types.
			Assert.InRange (all.Count, 20, 25);
			Assert.Equal (4, all.Select (p => p.PioType).Distinct ().Count ());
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
			// Two matches are expected, in this order of cities, while LastPos is unset.
			Assert.Equal (new [] { "Freising", "Innsbruck" }, (await GeoCoordinate.SearchForLocationAsync ("Bahnhofstraße")).Select (l => l.City));

			var here = await new GeoCoordinate (48.2083, 16.3728).QueryLocationAsync ();
			Assert.Equal ("Stephansplatz 1, 1010 Wien, Österreich", here.AddressString);

			Assert.Equal (new [] { "Bahnhofstraße 3, Freising, Deutschland", "Bahnhofstraße 10, Innsbruck, Österreich" },
				await GeoCoordinate.SearchForLocationAutocompleteAsync ("Bahnhofstr"));
		}

		[Fact]
		public async Task Directions_RunThroughTheWaypointsInTheirOrder ()
		{
			await Host.StartAsync ();
			GeoCoordinate from = new GeoCoordinate (48.137, 11.575), via1 = new GeoCoordinate (48.15, 11.58), via2 = new GeoCoordinate (48.16, 11.60);
			Func<Directions, string> points = directions => directions.routes.Single ().overview_polyline.points;
			// Both calls pass the same two intermediate points in the same order, and the second
			// continues to a further point, so its polyline must begin with the first one's.
			Assert.StartsWith (points (await GeoCoordinate.GetDirectionsAsync (from, via2, via1)),
				points (await GeoCoordinate.GetDirectionsAsync (from, new GeoCoordinate (48.20, 11.60), via1, via2)));
		}
	}
}
