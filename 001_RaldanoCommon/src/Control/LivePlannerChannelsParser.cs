/*
 * Parses channel XML, loaded in the constructor, into LiveEventChannel objects, one per child of
 * the root channels element. A missing attribute or child element reads as an empty string.
 */
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System;

namespace Raldano.Common.Control
{
	public class LivePlannerChannelsParser
	{	
		XDocument document;
		public LivePlannerChannelsParser (string data)
		{
			// DTDs are ignored and no external resources are resolved while reading.
			XmlReaderSettings settings = new XmlReaderSettings
			{
				XmlResolver = null, 
				DtdProcessing = DtdProcessing.Ignore 
			};

			using(TextReader sr = new StringReader(data))
			{
				using (XmlReader xmlReader = XmlReader.Create(sr, settings)) {
					this.document = XDocument.Load(xmlReader);
				}
			}
		}

		public List<LiveEventChannel> Parse()
		{
			return this.document
				.Element("channels")
				.Elements().Select(e => {
				LiveEventChannel channel = new LiveEventChannel ();

				// A failing field is swallowed, so the channel is still returned with whatever was
				// set before the failure.
				try {

					channel.Code = GetStringAttribute ("code", e);
					channel.Name = GetStringValue ("name", e);
					channel.ImageUrl = GetStringValue ("img", e);

					//ios is crashing on .png files therefore we exchange all .png with
					//@2x.png files
					channel.ImageUrl = channel.ImageUrl.Replace(".png","@2x.png");

				} catch (Exception) {
					
				}

				return channel;
			}).ToList ();
		}



		private string GetStringAttribute(string name, XElement elem)
		{
			// Compares full names as strings, so a namespaced attribute won't match a plain name.
			if(!elem.Attributes().Any(a => a.Name.ToString() == name)) {
				return "";
			}

			return elem.Attribute (name).Value;
		}
		
		private string GetStringValue(string elemName, XElement elem)
		{
			if (!elem.Elements ().Any (e => e.Name.ToString () == elemName)) {
				return "";
			}

			return elem.Element (elemName).Value;
		}
	}
}
