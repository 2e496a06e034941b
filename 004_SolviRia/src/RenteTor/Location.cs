/*
 * Holds a place's address parts and its geographic coordinate, shaped for JSON through Newtonsoft
 * attributes; POI derives from it and overrides AddressString to build the text from these fields.
 */
using System;
using System.Collections.Generic;
using Android.Gms.Maps.Model;
using Newtonsoft.Json;
using Android.Runtime;

namespace RenteTor {
	/// <summary>
	/// Location class that contains information about geo location and the address of the specified location
	/// </summary>
	[Preserve(AllMembers=true)]
	[Serializable]
	public class Location {

		public String Name { get; set; }
		public String AreaOfInterest { get; set; }
		public String AdministrativeArea { get; set; }
		public String Streetname { get; set; }
		public String Streetnumber { get; set; }
		public String PostalCode { get; set; }
		public String City { get; set; }
		/// <summary>
		/// Excluded from JSON and virtual so a subclass can compute it; POI fills it on first read.
		/// </summary>
		[JsonIgnore] public virtual string AddressString { get; set; }
		public String Country { get; set; }
		public IList<string> AddressComponents { get; set; }


		[JsonProperty("Coordinate")]
		public GeoCoordinate Coordinate { get; set; }

		public override string ToString ()
		{
			// Country and AddressComponents are not part of this text.
			return string.Format ("[Location: Name={0}, AreaOfInterest={1}, AdministrativeArea={2}, Streetname={3}, Streetnumber={4}, PostalCode={5}, City={6}, AddressString={7}, Coordinate={8}]", Name, AreaOfInterest, AdministrativeArea, Streetname, Streetnumber, PostalCode, City, AddressString, Coordinate);
		}

	}

}
