/*
 * Json.NET data model for a hotel entry: its name and address parts, a club, a PioType read and
 * written through POI.TypeConverter, a rating, a GeoCoordinate position, a picture, and a list of
 * Detail sections carrying tags and offers.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using RenteTor;

namespace RenteTor
{
    [Serializable, Android.Runtime.Preserve(AllMembers = true)]
    public class HotelDetails
    {
        public string Name { get; set; }
        public string StreetNumber { get; set; }
        public string StreetName { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string Club { get; set; }
        [JsonConverter(typeof(POI.TypeConverter))]
        public POI.TYPE PioType { get; set; }
        public int Rating { get; set; }
        public GeoCoordinate Location { get; set; }
        public string AddressString { get; set; }
        public string HotelPicture { get; set; }
        public List<Detail> Details { get; set; }

    }
}
