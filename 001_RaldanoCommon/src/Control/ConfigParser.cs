using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Raldano.Common.Control
{
	/// <summary>
	/// The app's remote configuration: a plist of addresses, flags and values. Init loads it; the string
	/// table, the settings texts and the other tables it names load on request.
	/// </summary>
	public class ConfigParser
	{
		readonly string countryCode;

		/// <summary>
		/// The device type is already part of the config's url; the country code picks the string table.
		/// </summary>
		public ConfigParser (string deviceType, string countryCode)
		{
			this.countryCode = countryCode;
		}

		/// <summary>
		/// The loaded configuration; null until Init has read and parsed it.
		/// </summary>
		public PlistParser config { get; private set; }

		public StringsSettings Strings { get; private set; }

		public StringsSettings GetStrings ()
		{
			return Strings;
		}

		/// <summary>
		/// With localOnly, the configuration bundled with the app is read instead of the url.
		/// </summary>
		public async Task Init (string url, bool localOnly)
		{
			var content = await Web.LoadStringFromURLAsync (localOnly ? Tools.GetBundledFile ("config.plist") : url);
			if (string.IsNullOrEmpty (content))
				return;
			try {
				config = new PlistParser (content);
				// The new table is empty until LoadStringTableAsync fills it: on a restart, take back
				// the lock an earlier load released, so GetString waits for this table.
				StringsSettings.MutexLock.Wait (0);
				Strings = new StringsSettings ();
			} catch (Exception e) {
				NonBlockingConsole.WriteLine ("Error parsing config {0}: {1}", url, e.Message);
			}
		}

		static WebRequestorNew Web {
			get { return AppLogic.Instance.GetModule<WebRequestorNew> (AppLogic.MODULE.WEB); }
		}

		/// <summary>
		/// Loads the string table for the country into Strings. StringsSettings.MutexLock is released
		/// afterwards even when the load fails, since every GetString waits for it.
		/// </summary>
		public async Task LoadStringTableAsync ()
		{
			try {
				var table = await LoadTableAsync (string.Format (config.GetString ("stringTableUrl"), countryCode)).ConfigureAwait (false);
				if (table != null)
					Strings.UpdateStrings (table);
			} finally {
				StringsSettings.MutexLock.Release ();
			}
		}

		public Task<Dictionary<string, string>> LoadContactAndFeedbackAsync ()
		{
			return LoadTableAsync (config.GetString ("contactAndFeedbackUrl"));
		}

		public Task<Dictionary<string, string>> ErrorMessagesContactAndFeedbackFormAsync ()
		{
			return LoadTableAsync (config.GetString ("contactFormErrorsUrl"));
		}

		public async Task<GenericHashTable<string, string>> LoadErrorMessagesAsync ()
		{
			var table = await LoadTableAsync (config.GetString ("errorMessagesUrl"));
			if (table == null)
				return null;
			var messages = new GenericHashTable<string, string> ();
			foreach (var entry in table)
				messages [entry.Key] = entry.Value;
			return messages;
		}

		public async Task<PlistParser> LoadUICustomsAsync ()
		{
			var content = await LoadAsync (config.GetString ("uiCustomsUrl"));
			return content == null ? null : new PlistParser (content);
		}

		/// <summary>
		/// A plist of strings at the url, as a dictionary; null when there is no url or the load fails.
		/// </summary>
		async Task<Dictionary<string, string>> LoadTableAsync (string url)
		{
			var content = await LoadAsync (url).ConfigureAwait (false);
			if (content == null)
				return null;
			return new PlistParser (content).ToDictionary (entry => entry.Key, entry => entry.Value as string);
		}

		static async Task<string> LoadAsync (string url)
		{
			if (string.IsNullOrEmpty (url))
				return null;
			var content = await Web.LoadStringFromURLAsync (url).ConfigureAwait (false);
			return string.IsNullOrEmpty (content) ? null : content;
		}

		async Task<SettingsContent> LoadSettingsContentAsync (string url)
		{
			var content = await LoadAsync (url);
			return content == null ? null : JsonConvert.DeserializeObject<SettingsContent> (content);
		}

		public Task<SettingsContent> GetEulaAsync ()
		{
			return LoadSettingsContentAsync (config.GetString ("eulaUrl"));
		}

		public Task<SettingsContent> GetFAQAsync (string countryCode)
		{
			return LoadSettingsContentAsync (string.Format (config.GetString ("faqUrl"), countryCode));
		}

		public Task<SettingsContent> GetImprintAsync ()
		{
			return LoadSettingsContentAsync (config.GetString ("imprintUrl"));
		}

		public Task<SettingsContent> GetPrivacyAsync ()
		{
			return LoadSettingsContentAsync (config.GetString ("privacyUrl"));
		}

		/// <summary>
		/// The terms are a document the config links to; null when it names none.
		/// </summary>
		public SettingsContent GetTermsAndConditions ()
		{
			var url = config.GetString ("termsAndConditionsUrl");
			return string.IsNullOrEmpty (url) ? null : new SettingsContent { uri = url };
		}

		/// <summary>
		/// The installed app's version name.
		/// </summary>
		public string AppVersion {
			get { return AppLogic.Context.PackageManager.GetPackageInfo (AppLogic.Context.PackageName, 0).VersionName; }
		}

		/// <summary>
		/// Null when the config sets no minimum version; otherwise NeedsUpdate tells whether the installed
		/// version is below it.
		/// </summary>
		public UpdateSettings GetForcedUpdate ()
		{
			var minimum = config.GetString ("forcedUpdateVersion");
			if (string.IsNullOrEmpty (minimum))
				return null;
			var serverVersion = Version.Parse (minimum);
			var appVersion = Version.Parse (AppVersion);
			return new UpdateSettings {
				ServerVersion = serverVersion,
				AppVersion = appVersion,
				NeedsUpdate = appVersion < serverVersion
			};
		}

		public float GetAnimationSpeed ()
		{
			return config.GetFloat ("animationSpeed");
		}

		public bool IsConvivaActive ()
		{
			return config.GetBool ("convivaActive");
		}

		public bool IsOmnitureActive ()
		{
			return config.GetBool ("omnitureActive");
		}

		public bool IsOmnitureTrackingActive ()
		{
			return config.GetBool ("omnitureTrackingActive");
		}

		public string GetConvivaKey ()
		{
			return config.GetString ("convivaKey");
		}

		public string GetFacebookToken ()
		{
			return config.GetString ("facebookToken");
		}

		public string GetTokenUrl ()
		{
			return config.GetString ("tokenUrl");
		}

		public string GetPushServiceUrl ()
		{
			return config.GetString ("pushServiceUrl");
		}

		public string GetLivePlannerURL ()
		{
			return config.GetString ("livePlannerUrl");
		}

		public string GetLivePlannerChannelURL ()
		{
			return config.GetString ("livePlannerChannelsUrl");
		}

		/// <summary>
		/// A format string: {0} takes the event's id.
		/// </summary>
		public string GetLiveDetailsUrl ()
		{
			return config.GetString ("liveDetailsUrl");
		}

		/// <summary>
		/// A format string: {0} takes a path.
		/// </summary>
		public string GetShortBaseUrl ()
		{
			return config.GetString ("shortBaseUrl");
		}

		public string GetImgUrl ()
		{
			return config.GetString ("imgUrl");
		}

		public string GetNewstickerUrl ()
		{
			return config.GetString ("newstickerUrl");
		}

		public string GetTopNewsUrl ()
		{
			return config.GetString ("topNewsUrl");
		}
	}
}
