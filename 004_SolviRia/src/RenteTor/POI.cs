/*
 * Extends Location with an ID, an owning club, a flag-valued type, a rating and a favourite flag
 * that is kept out of JSON. The nested converter writes the type as a consecutive integer code and
 * matches the two enums by member name. The address text is composed from the inherited parts on
 * first read and then cached, and equality rests on ID alone.
 */
using System;
using System.Linq;
using System.Text;
using Android.Gms.Maps.Model;
using Newtonsoft.Json;
using Android.Runtime;

namespace RenteTor {
	/// <summary>
	/// The POI class represents relevant information of a POIs. This included a variety of address and geo information, the name of the POI, the club that owns the POI, the type of the POI and its rating
	/// </summary>
	[Preserve(AllMembers=true)]
	[Serializable]
	public class POI:Location {

		private string _club;

		[Flags]
		public enum TYPE {
			/// <summary>
			/// Bit values are NONE 0, BAR 1, HOTEL 2, HOTELBAR 4 and THREE_D_BAR 8, so ALL is 15.
			/// </summary>
			NONE = 0x0 << 0,
			BAR = 0x1 << 0,
			HOTEL = 0x1 << 1,
			HOTELBAR = 0x1 << 2,
			THREE_D_BAR = 0x1 << 3,
			ALL = BAR | HOTEL | HOTELBAR | THREE_D_BAR
		};

		[Preserve(AllMembers=true)]
		public class TypeConverter:JsonConverter {

			/// <summary>
			/// Wire codes are consecutive and the names mirror TYPE, so HOTELBAR travels as 3
			/// although its flag value is 4.
			/// </summary>
			private enum CONVERT_TYPE {
				NONE = 0,
				BAR = 1,
				HOTEL = 2,
				HOTELBAR = 3,
				THREE_D_BAR = 4,
			}

			public override void WriteJson (JsonWriter writer, object value, JsonSerializer serializer)
			{
				// Goes by name: TYPE.HOTELBAR prints as "HOTELBAR", which parses to CONVERT_TYPE
				// code 3.
				writer.WriteValue ((int)Enum.Parse (typeof(CONVERT_TYPE), value.ToString ()));
			}

			/// <summary>
			/// Reverse path: code 3 becomes CONVERT_TYPE.HOTELBAR, then its name, then
			/// TYPE.HOTELBAR with value 4.
			/// </summary>
			private TYPE ConvertValue(int o) {
				var type = (CONVERT_TYPE) o;
				return (TYPE) Enum.Parse (typeof(TYPE), type.ToString () );
			}

			public override object ReadJson (JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
			{
				var value = Newtonsoft.Json.Linq.JToken.Load (reader);
				return ConvertValue ( int.Parse( value.ToString() ) );
			}

			public override bool CanConvert (Type objectType)
			{
				return objectType == typeof(TYPE);
			}		
		}


		public String Club {
			get {

				// Never hands out null; an unset club reads as an empty string.
				return _club != null ? _club : "";
			}
			set {
				_club = value;
			}
		}

		[JsonConverter(typeof(TypeConverter))]
		public TYPE PioType { get; set; }

		public Int32 Rating { get; set; }

		//Do not serialize/deserialize the IsFavourite property!
		[JsonIgnore]
		public Boolean IsFavourite { get; set; }

		public POI()
		{
			
		}

		public String ID { get; set; }

		[JsonIgnore]
		public override string AddressString {
			// Built once from the inherited parts and stored in the base; assigning null makes the
			// next read rebuild it.
			get { return base.AddressString == null ? base.AddressString = LocationToString (this) : base.AddressString; }
			set { base.AddressString = value; }
		}

		public override bool Equals (object obj)
		{
			if ((obj == null) || !(obj is POI)) {
				return false;
			}

			if (this == obj) {
				return true;
			}

			POI p = (POI)obj;
			// Identity is the ID alone, so two POIs with the same ID are equal whatever their
			// other fields; two POIs without an ID are equal too.
			return String.Equals (ID, p.ID);
		}

		public override int GetHashCode ()
		{
			// Derived from ID like Equals, so equal POIs hash alike; a missing ID hashes to 0.
			return ID != null ? ID.GetHashCode () : 0;
		}

		/// <summary>
		/// Joins the non-empty parts with ", " in a fixed order; the street number, and the city
		/// after a postal code, attach with a space, so Main St, 5, 1234 and Town give "Main St 5,
		/// 1234 Town". Country is left out.
		/// </summary>
		private String LocationToString (Location placemark)
		{

			var sb = new StringBuilder ();

			if (placemark.Name != null && placemark.Name.Length > 0) {
				if (sb.Length > 0) {
					sb.Append (", ");
				}
				sb.Append (placemark.Name);
			}
			if (placemark.AreaOfInterest != null && placemark.AreaOfInterest.Length > 0) {
				if (sb.Length > 0) {
					sb.Append (", ");
				}
				sb.Append (placemark.AreaOfInterest);
			}
			if (placemark.Streetname != null && placemark.Streetname.Length > 0) {
				if (sb.Length > 0) {
					sb.Append (", ");;
				}
				sb.Append (placemark.Streetname);
			}
			if (placemark.Streetnumber != null && placemark.Streetnumber.Length > 0) {
				sb.Append (" ").Append (placemark.Streetnumber);
			}
			if (placemark.PostalCode != null && placemark.PostalCode.Length > 0) {
				if (sb.Length > 0) {
					sb.Append (", ");
				}
				sb.Append (placemark.PostalCode);
			}
			if (placemark.City != null && placemark.City.Length > 0) {
				if ((placemark.PostalCode != null) && placemark.PostalCode.Length > 0) {
					sb.Append (" ");
				} else {
					if (sb.Length > 0) {
						sb.Append (", ");;
					}
				}
				sb.Append (placemark.City);
			}
			if (placemark.AdministrativeArea != null && placemark.AdministrativeArea.Length > 0) {
				if (sb.Length > 0) {
					sb.Append (", ");
				}
				sb.Append (placemark.AdministrativeArea);
			}

			return sb.ToString ();
		}

		public override string ToString ()
		{
			// Reading AddressString here fills its cache if it is not yet set.
			return string.Format ("[POI: ID={0}, Club={1}, PioType={2}, Rating={3}, IsFavourite={4}, AddressString={5}]", ID, Club, PioType, Rating, IsFavourite, AddressString);
		}


	}

}
