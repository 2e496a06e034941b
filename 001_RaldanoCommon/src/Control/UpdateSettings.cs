/*
 * Holds server and app versions, both write-only. NeedsUpdate is a plain stored flag that is not
 * derived from them here.
 */
using System;

namespace Raldano.Common.Control {
	public class UpdateSettings {

		Version serverVersion;
		public Version ServerVersion {
			set { serverVersion = value; }
		}
			
		Version appVersion;
		public Version AppVersion {
			set { appVersion = value; }
		}

		public bool NeedsUpdate { get; set; }

		public UpdateSettings ()
		{
		}
	}
}
