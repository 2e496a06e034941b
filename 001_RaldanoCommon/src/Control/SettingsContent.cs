/*
 * Holds a title, body, PDF link and uri for a settings entry. Title and LinkToPDF can only be
 * written. Empty is one shared instance.
 */
using System;
using Newtonsoft.Json;

namespace Raldano.Common.Control {
	public class SettingsContent {
		public static readonly SettingsContent Empty = new SettingsContent();

		public string Title {
			set { title = value; }
		}

		public string Body { get; set; }

		string title;

		Uri  linkToPDF;
		public Uri LinkToPDF {
			set { linkToPDF = value; }
		}
		public string uri {
			get;
			set;
		}

		public SettingsContent ()
		{
		}
	}
}
