/*
 * Holds one live-planner asset as LivePlannerParser fills it from the asset's JSON fields. Some
 * properties are auto-properties with getters. Others are set-only and keep the value in a private
 * field that no member of this class reads back.
 */
using System;
using System.Collections.Generic;

namespace Raldano.Common.Control
{
	public class LiveEvent
	{
		public int AssetID {
			get;
			set;
		}

		string _type;

		public string Type {
            set { _type = value; }
		}

		public string Title {
			get;
			set;
		}

		public string SubTitle {
			get;
			set;
		}

		int _lenght;

		public int Lenght {
            set { _lenght = value; }
		}

		string _current_type;

		public string CurrentType {
            set { _current_type = value; }
		}

		public DateTime StartDate {
			get;
			set;
		}

		public DateTime EndDate {
			get;
			set;
		}

		bool _is_live;

		public bool IsLive {
            set { _is_live = value; }
		}

		/// <summary>
		/// The parser sets this to true for every asset_type except exactly "Bundesliga".
		/// </summary>
		public bool IsSport {
			get;
			set;
		}

		/// <summary>
		/// The parser always assigns a list here, and it is empty when the asset has no picture
		/// array.
		/// </summary>
		public IList<PictureStruct> Pictures {
			get;
			set;
		}

		/// <summary>
		/// The parser stores the JSON text of the category id here, so the value stays a string
		/// even when the id is numeric.
		/// </summary>
		public string CategoryID {
			get;
			set;
		}

		string _category_name;

		public string CategoryName {
            set { _category_name = value; }
		}

		public string AssetType {
			get;
			set;
		}

		string _channel_name;

		public string ChannelName {
            set { _channel_name = value; }
		}

		public string ChannelCode {
			get;
			set;
		}

		string _media_url_hls;

		public string MediaURLHLS {
            set { _media_url_hls = value; }
		}

		public int ApixID {
			get;
			set;
		}

		string _package_code;

		public string PackageCode {
            set { _package_code = value; }
		}

		public string WebvodCanonicalURL {
			get;
			set;
		}

		string _license_internet;

		public string LicenseInternet {
            set { _license_internet = value; }
		}

		string _license_mobile;

		public string LicenseMobile {
            set { _license_mobile = value; }
		}

		public bool IsFavourit {
			get;
			set;
		}

		/// <summary>
		/// The listing parse sets this to an empty string, and the details parse reads it from
		/// "synopsis".
		/// </summary>
		public string Description {
			get;
			set;
		}

	}
}
