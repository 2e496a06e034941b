/*
 * Maps a search response whose currentData field is a JSON object keyed by string into an ordered
 * list of key and Item pairs. Each Item carries an id, a name, a map position and a Description.
 * The custom converter turns that object into the list when reading and back into an object when
 * writing, so property order survives a round trip. Preserve keeps all members of these types from
 * being stripped by the Android linker, since Json.NET reaches them only through reflection.
 */
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Android.Runtime;

namespace RenteTor
{
	[Preserve(AllMembers=true)]
    public class CurrentDataListConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var list = value as IList<KeyValuePair <string,Item>> ;

            // Each pair becomes one property of a single object, in list order, and duplicate keys
            // are written as repeated property names.
            writer.WriteStartObject();
            foreach (KeyValuePair <string,Item> pair in list)
            {
                writer.WritePropertyName(pair.Key);
                serializer.Serialize(writer, pair.Value);
            }
            writer.WriteEndObject();
        }


        private Item ConvertValue(object o)
        {
            if (o is JObject)
            {
                return (Item) (o as JObject).ToObject(typeof(Item));
            }

            return null;
        }
        /// <summary>
        /// Loads the whole value as a token first, and anything that is not an object, such as a
        /// JSON null or an array, yields null. For {"a":{...},"b":{...}} the result is two pairs, a
        /// then b, and each value is bound to Item by property name.
        /// </summary>
        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);
            if (token.Type == JTokenType.Object)
            {

                return (token as JObject).Properties().Select(prop =>
                    new KeyValuePair<string, Item>(prop.Name, prop.Value.ToObject<Item>())).ToList();

            }

            return null;
        }

        public override bool CanConvert(System.Type objectType)
        {
            return objectType == typeof(IList<KeyValuePair<string, object>>);
        }
    }

	[Preserve(AllMembers=true)]
	public class Mapdata
	{
		public double latitude { get; set; }
		public double longitude { get; set; }

		public string addressUrlFragment { get; set; }
		public string type { get; set; }
	}

	[Preserve(AllMembers=true)]
	public class Description
	{

		public string smallImage { get; set; }
		public int stars { get; set; }
		public string street { get; set; }
		public string city { get; set; }
		public int detailLink { get; set; }

		/// <summary>
		/// The JSON name starts with a digit, which a C# identifier can't, so the mapping names it
		/// explicitly.
		/// </summary>
		[JsonProperty("3d")]
		public int ThreeD { get; set; }
		public int hd { get; set; }
		public string program { get; set; }
		public string roomPriceFrom { get; set; }

	}

	[Preserve(AllMembers=true)]
	public class Item
	{
		public string id { get; set; }
		public string name { get; set; }
		public Mapdata mapdata { get; set; }
		public Description description { get; set; }
	}

	[Preserve(AllMembers=true)]
	public class SimpleSearch
	{

		[JsonConverter(typeof(CurrentDataListConverter))]
		public IList<KeyValuePair <string,Item>> currentData {get; set;}
	}
}
