/*
 * Json.NET mapping for detail sections and their offers. Detail reads sectionId as an enum name,
 * and its Tags and TagsHB lists go through TagsConverter. That converter turns a JSON object into
 * ordered name/value pairs and a JSON array into pairs named offer0, offer1 and so on. Nested
 * objects become Offer instances, whose validity dates are read and written by
 * JSONCustomDateConverter.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Raldano.Common;

namespace RenteTor
{
    [Serializable, Android.Runtime.Preserve(AllMembers = true)]
    public class TagsConverter : JsonConverter
    {
        /// <summary>
        /// Writes the pairs as one JSON object in list order, with each key as a property name.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            IList<KeyValuePair<string, object>> l = value as IList<KeyValuePair<string, object>>;
            writer.WriteStartObject();
            foreach (KeyValuePair<string, object> o in l)
            {
                writer.WritePropertyName(o.Key);
                // Through the serializer, so an Offer value is written as a nested object.
                serializer.Serialize(writer, o.Value);
            }
            writer.WriteEndObject();
        }

        /// <summary>
        /// Reads an object as its name/value pairs and an array as positional offers.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Any token other than an object or an array, including JSON null, yields a null list.
            JToken token = JToken.Load(reader);
            if (token.Type == JTokenType.Object)
            {
                return ((JObject)token).Properties().Select(PropertyToPair).ToList();
            }
            if (token.Type == JTokenType.Array)
            {
                return ((JArray)token).Select(OfferToPair).ToList();
            }
            return null;
        }

        /// <summary>
        /// Only JObject values are mapped to Offer; anything else is returned as given.
        /// </summary>
        private object ConvertValue(object o)
        {
            if (o is JObject)
            {
                return (o as JObject).ToObject<Offer>();
            }
            return o;
        }

        /// <summary>
        /// Json.NET consults this only when the converter is registered with a serializer; the
        /// JsonConverter attributes on Detail apply the converter directly.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(IList<KeyValuePair<string, object>>);
        }

        KeyValuePair<string, object> PropertyToPair(JProperty prop)
        {
            // ToObject<object> unwraps primitive values to their CLR types and leaves nested
            // objects as JObject, which ConvertValue then maps to Offer.
            return new KeyValuePair<string, object>(prop.Name, ConvertValue(prop.Value.ToObject<object>()));
        }

        /// <summary>
        /// Uses the index overload of Select, so an array of two offers gives the keys offer0 and
        /// offer1; elements that are not objects stay JSON tokens.
        /// </summary>
        KeyValuePair<string, object> OfferToPair(JToken token, int i)
        {
            return new KeyValuePair<string, object>(string.Format("offer{0}", i), ConvertValue(token));
        }
    }
    [Serializable, Android.Runtime.Preserve(AllMembers = true)]
    public class JSONCustomDateConverter : Newtonsoft.Json.Converters.DateTimeConverterBase
    {
        /// <summary>
        /// Reading accepts either pattern, with or without a comma after the year, while writing
        /// always uses the first one, with the comma. Both use the invariant culture, and any other
        /// text makes ParseExact throw.
        /// </summary>
        readonly string[] _dateFormat = new[] { "dd.MM.yyyy, HH:mm", "dd.MM.yyyy HH:mm" };
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(DateTime);
        }
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return DateTime.ParseExact(JToken.Load(reader).Value<string>(), _dateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
        }
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(Convert.ToDateTime(value).ToString(_dateFormat[0], System.Globalization.CultureInfo.InvariantCulture));
            writer.Flush();
        }
    }

    [Serializable, Android.Runtime.Preserve(AllMembers = true)]
    public class Detail
    {
        /// <summary>
        /// Serialized as the enum member name under the JSON key sectionId.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter)), JsonProperty("sectionId")]
        public SECTION_TYPE section_type { get; set; }
        public string Name { get; set; }
        public string Image { get; set; }
        [JsonConverter(typeof(TagsConverter))]
        public IList<KeyValuePair<string, object>> Tags { get; set; }
        /// <summary>
        /// Has no converter attribute, so Json.NET applies its default handling of a pair list here
        /// instead of the single-object shape.
        /// </summary>
        public IList<KeyValuePair<string, object>> OriginalTags { get; set; }
        [JsonConverter(typeof(TagsConverter)), JsonProperty("TagsHB")]
        public IList<KeyValuePair<string, object>> HotelBarTags { get; set; }
    }

    [Serializable, Android.Runtime.Preserve(AllMembers = true)]
    public class Offer
    {
        public string title { get; set; }
        public string text { get; set; }
        public string img { get; set; }
        /// <summary>
        /// With these defaults, an offer without dates is valid from the earliest to the latest
        /// DateTime.
        /// </summary>
        [JsonConverter(typeof(JSONCustomDateConverter))]
        public DateTime validFrom = DateTime.MinValue;
        [JsonConverter(typeof(JSONCustomDateConverter))]
        public DateTime validTo = DateTime.MaxValue;
    }
}
