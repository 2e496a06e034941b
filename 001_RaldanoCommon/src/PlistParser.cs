/*
 * Reads and writes XML property lists as a string-keyed dictionary. Load and LoadFromFile take the
 * dict under the plist root and go through Parse and ParseValue, which build nested PlistParser
 * dictionaries and List<object> arrays. Save goes through writeObject and the
 * createDocumentFragment recursion, which maps .NET values back to plist elements. The typed
 * getters return defaults for missing keys.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.Globalization;
using System.IO;
using System.Xml;
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Raldano.Common.Control;

namespace Raldano.Common
{
	public class PlistParser : Dictionary<string, object>
	{
		/// <summary>
		/// Used only to read real values, so a decimal point is expected whatever the device
		/// culture.
		/// </summary>
		CultureInfo defaultCulture = CultureInfo.CreateSpecificCulture("en-US");
		
		public PlistParser()
		{
		}
		
		public PlistParser(string content)
		{
			Load(content);
		}
		
		/// <summary>
		/// Replaces all current entries; a root without plist and dict elements throws a
		/// NullReferenceException after the clear.
		/// </summary>
		public void Load(string pListContent)
		{
			this.Clear();
			
			var xrSettings = new XmlReaderSettings();
			// No resolver and ignored DTDs, so the DOCTYPE that Save writes is never fetched while
			// reading.
			xrSettings.XmlResolver = null;
			xrSettings.DtdProcessing = DtdProcessing.Ignore;
			
			using(var sr = new StringReader(pListContent))
			using(var xr = XmlReader.Create(sr, xrSettings)) {
				var xml = XDocument.Load(xr);				
				var rootDict = xml.Element("plist").Element("dict").Elements();

				Parse(this, rootDict);				
			}
		}
		
		/// <summary>
		/// Returns an empty parser if the file in the documents folder is missing or cannot be read
		/// or parsed; a failure is only logged through NonBlockingConsole.
		/// </summary>
		public static PlistParser LoadFromFile(string file)
		{
			var plist = new PlistParser ();
			
			plist.Clear ();
			string path = Path.Combine (AppLogic.PathToMyDocuments(), file);

			if (File.Exists (path)) {
		
				try {
					var xrSettings = new XmlReaderSettings();
					xrSettings.XmlResolver = null;
					xrSettings.DtdProcessing = DtdProcessing.Ignore;

					using(StreamReader reader = new StreamReader(path)) {
						using(var xr = XmlReader.Create(reader, xrSettings)){
						
						var xml = XDocument.Load(xr);
						var rootDict = xml.Element("plist").Element("dict").Elements();
				
						plist.Parse(plist, rootDict);
						}
					}
				} catch(Exception) {
					NonBlockingConsole.WriteLine ("Error read file: {0}", path);
				}
			}	
			return plist;
		}
		
		/// <summary>
		/// Writes to the documents folder, replacing any file of that name.
		/// </summary>
		public void Save(string file)
		{
			string fileName = Path.Combine (AppLogic.PathToMyDocuments(),file);

			using (StreamWriter writer = new StreamWriter (fileName)) {
				writeObject(writer, this);
			}
		}
		
		private static void writeObject(TextWriter xml, object value)
		{
			var s = new XmlWriterSettings();
				s.NewLineChars = "\r\n";
				s.IndentChars = "\t";
				s.Indent=true;
				s.NewLineHandling=NewLineHandling.Replace;

			var writer = XmlWriter.Create(xml, s);
			
			writer.WriteStartDocument();
			writer.WriteDocType("plist", null, "http://www.apple.com/DTDs/PropertyList-1.0.dtd", null);
			writer.WriteStartElement("plist");
			writer.WriteAttributeString("version", "1.0");
			
			createDocumentFragment(writer, value);

			writer.WriteEndElement();

			writer.Flush();

			writer.Close();
		}

		static void createDocumentFragment(XmlWriter writer, object value)
		{
			// Arrays are folded into typeof(Array) so that a single branch handles every element
			// type. The base-type check lets PlistParser itself, which derives from
			// Dictionary<string, object>, be written as a dict.
			var objectType = value.GetType();
			var baseType = objectType.BaseType;

			if (objectType.IsArray) {
				objectType = typeof(Array);
			}

			var dictBaseType = typeof(Dictionary<,>);

			if ((objectType.IsGenericType && objectType.GetGenericTypeDefinition() == dictBaseType) ||
			    (baseType.IsGenericType && baseType.GetGenericTypeDefinition() == dictBaseType)) {
				
				var dict = createObjectDictionary (value, objectType);
				writer.WriteStartElement("dict");
				
				foreach(var key in dict)
				{
					writer.WriteElementString("key", key.Key);
					createDocumentFragment(writer, key.Value);
				}
				
				writer.WriteEndElement();
			}
			else {
				createDocumentFragmentForNonDictionary(writer, value, objectType);	
			}
		}

		/// <summary>
		/// Picks the element type by the exact runtime type. Lists are matched by their generic
		/// definition, and serializable objects are written as a dict of their public properties
		/// keyed by property name, which reads back as a PlistParser rather than the original type.
		/// </summary>
		static void createDocumentFragmentForNonDictionary(XmlWriter writer, object value, Type objectType)
		{
			var baseType = objectType.BaseType;
			string contentValue = "";
			
			// string
			if (objectType == typeof(string) || objectType == typeof(String))
			{
				contentValue = value.ToString();
				writer.WriteElementString("string", contentValue);
			}
			else if (objectType == typeof(int) || objectType == typeof(Int32) || 
			          objectType == typeof(short) || objectType == typeof(long) || 
			          objectType == typeof(Int64))
			{
				contentValue = value.ToString();
				writer.WriteElementString("integer", contentValue);
			}
			else if (objectType == typeof(bool) || objectType == typeof(Boolean))
			{
				bool booleanValue = Convert.ToBoolean(value);
				// Booleans become empty true or false elements, matching the cases ParseValue
				// reads.
				writer.WriteElementString(booleanValue ? "true" : "false",null);
			}
			else if (objectType == typeof(float) || objectType == typeof(double) || 
			          objectType == typeof(Double) || objectType == typeof(decimal) || 
			          objectType == typeof(Decimal) || objectType == typeof(Single))
			{
				// Invariant culture keeps the decimal point, so 1.5 is written as 1.5 whatever the
				// device culture.
				contentValue = Convert.ToString(value, CultureInfo.InvariantCulture);
				writer.WriteElementString("real", contentValue);
			}
			else if (objectType == typeof(DateTime))
			{
				// The clock time is written as it stands, with Z appended and no conversion to
				// UTC.
				DateTime dt = Convert.ToDateTime(value);
				string date = dt.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
				string time = dt.ToString ("HH:mm:ss", CultureInfo.InvariantCulture);
				contentValue = string.Format("{0}T{1}Z", date, time);
				writer.WriteElementString("date",contentValue);
			}
			else if (objectType == typeof(Array))
			{
				var collection = value as Array;
				writer.WriteStartElement("array");
				foreach (var val in collection)
				{
					createDocumentFragment(writer, val);
				}
				writer.WriteEndElement();
			}
			else if ((objectType.IsGenericType && objectType.GetGenericTypeDefinition() == typeof(List<>)) ||
			          (baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(List<>)))
			{
				IEnumerable collection = value as IEnumerable;

				if (collection != null)
				{
					writer.WriteStartElement("array");
					foreach (var val in collection)
					{
						createDocumentFragment(writer, val);
					}
					writer.WriteEndElement();
				}
			}
			else if (objectType.IsSerializable)
			{
				var properties = objectType.GetProperties();
				writer.WriteStartElement("dict");
				
				for (int i = 0; i < properties.Length; ++i)
				{
					writer.WriteElementString("key", properties[i].Name);
					createDocumentFragment(writer, properties[i].GetValue(value, null));
				}
				
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Copies keys and values into parallel arrays, relying on Keys and Values enumerating in
		/// the same order. Copying the keys into a string array fails if any key is not a string.
		/// </summary>
		static Dictionary<string, object> createObjectDictionary(object value, Type objectType)
		{			
			var keysColl = (value as IDictionary).Keys;
			var valColl = (value as IDictionary).Values;
			
			Dictionary<string, object> dict = new Dictionary<string, object>();
			
			int iCount = keysColl.Count;
			var Strkeys = new string[iCount];
			var Objvalues = new object[iCount];

			keysColl.CopyTo(Strkeys, 0);
			valColl.CopyTo (Objvalues, 0);

			for (int i = 0; i < Strkeys.Length; ++i) {
				dict.Add(Strkeys[i], Objvalues[i]);
			}
			
			return dict;
		}

		/// <summary>
		/// Elements alternate key then value, so the loop steps by two. An odd count makes
		/// ElementAt throw on the last key, and a repeated key keeps its last value.
		/// </summary>
		private void Parse(PlistParser dict, IEnumerable<XElement> elements)
		{
			for(int i = 0; i < elements.Count(); i += 2)
			{
				var keyElem = elements.ElementAt(i);
				var valElem = elements.ElementAt(i + 1);
				dict[keyElem.Value] = ParseValue(valElem);
			}
		}

		private List<object> ParseArray(IEnumerable<XElement> elements)
		{
			List<object> tmpList = new List<object>();
			foreach (var e in elements) {
				var value = ParseValue (e);
				tmpList.Add (value);
			}

			return tmpList;
		}

		private object ParseValue(XElement val)
		{
			switch(val.Name.ToString())
			{
			case "string":
				return val.Value;
			case "integer":
				// Integers read back as Int32, so a saved long beyond that range throws an
				// OverflowException on load.
				return Int32.Parse(val.Value);
			case "real":
				// Reals come back as float, even when they were written from a double or a
				// decimal.
				return Single.Parse(val.Value, this.defaultCulture);
			case "true":
				return true;
			case "false":
				return false;
			case "dict":
				var d = new PlistParser();
				Parse(d, val.Elements());
				return d;
			case "array":
				return ParseArray(val.Elements());
			case "date":
				// Read back with the clock time as written, the Z suffix ignored.
				return DateTime.ParseExact(val.Value, "yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);
			default:
				// Any other element type makes the whole load fail.
				throw new ArgumentException("Unsupported");
			}
		}

		public string GetString(string key)
		{
			if (!this.ContainsKey(key))
				return "";
			
			return this[key] as string;
		}
		
		/// <summary>
		/// The cast unboxes, so a key holding a float or a string throws an InvalidCastException
		/// instead of converting.
		/// </summary>
		public int GetInt(string key)
		{
			if (!this.ContainsKey(key))
				return 0;
			
			return (int)this[key];
		}
		
		/// <summary>
		/// Likewise, a key holding an integer entry throws here instead of widening to float.
		/// </summary>
		public float GetFloat(string key)
		{
			if (!this.ContainsKey(key))
				return 0;
			
			return (float)this[key];
		}
		
		/// <summary>
		/// A key holding a non-dictionary value gives null, while a missing key gives a new empty
		/// PlistParser.
		/// </summary>
		public PlistParser GetDict(string key)
		{
			if (!this.ContainsKey(key))
				return new PlistParser();
			
			return this[key] as PlistParser;
		}
		
		public List<Object> GetArray(string key)
		{
			if (!this.ContainsKey(key))
				return new List<Object>();
			
			return this[key] as List<Object>;
		}
		
		public bool GetBool(string key)
		{
			if (!this.ContainsKey(key))
				return false;
			
			return (bool)this[key];
		}
	}
}
