/*
 * Covers the app's persisted state: local settings across a restart, a plist written and read back
 * with each kind of value it holds, migration of the old settings file into the new one, and
 * string lookup from the config's table. Tests that use the app first wait in Host.StartAsync
 * until it has loaded. Plists are saved and loaded by bare file name, and the migration test finds
 * them in the documents folder through SettingsFile.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using Raldano.Common;
using Raldano.Common.Control;
using Xunit;

namespace CommonLibDroid.Tests
{
	public class SettingsTests
	{
		static string SettingsFile (string name)
		{
			return Path.Combine (AppLogic.PathToMyDocuments (), name);
		}

		[Fact]
		public async Task LocalSettingsPersistAcrossARestart ()
		{
			await Host.StartAsync ();
			var shown = new DateTime (2026, 3, 1, 18, 30, 0);
			Host.App.CommMessageShownLastTime = shown;
			Host.App.CommMessageShownLastMsg = 4711;
			Host.App.FirstTimeBootUp = false;

			await Host.StartAsync ();
			Assert.False (Host.App.FirstTimeBootUp);
			Assert.Equal (shown, Host.App.CommMessageShownLastTime);
			Assert.Equal (4711, Host.App.CommMessageShownLastMsg);
		}

		[Fact]
		public void PlistRoundTripKeepsEveryValueType_AlsoInALocaleWithCommaAndDotSeparators ()
		{
			var culture = CultureInfo.CurrentCulture;
			// Finnish formatting writes decimals with a comma, so 1.5f and the date only
			// round-trip if the plist is written and read independently of the culture; the
			// finally restores the previous culture.
			CultureInfo.CurrentCulture = new CultureInfo ("fi-FI");
			try {
				RoundTrip ();
			} finally {
				CultureInfo.CurrentCulture = culture;
			}
		}

		static void RoundTrip ()
		{
			var plist = new PlistParser ();
			plist ["text"] = "Grüße";
			plist ["number"] = 42;
			plist ["real"] = 1.5f;
			plist ["yes"] = true;
			plist ["date"] = new DateTime (2026, 12, 24, 20, 15, 0);
			plist ["list"] = new List<object> { "a", 2 };
			// An int array is read back as a List<object> of the same numbers, just like the list
			// above.
			plist ["numbers"] = new [] { 3, 4 };
			var inner = new PlistParser ();
			inner ["key"] = "value";
			plist ["dict"] = inner;
			plist.Save ("roundtrip.plist");

			var read = PlistParser.LoadFromFile ("roundtrip.plist");
			Assert.Equal ("Grüße", read.GetString ("text"));
			Assert.Equal (42, read.GetInt ("number"));
			Assert.Equal (1.5f, read.GetFloat ("real"));
			Assert.True (read.GetBool ("yes"));
			Assert.Equal (new DateTime (2026, 12, 24, 20, 15, 0), read ["date"]);
			Assert.Equal (new List<object> { "a", 2 }, read.GetArray ("list"));
			Assert.Equal (new List<object> { 3, 4 }, read.GetArray ("numbers"));
			Assert.Equal ("value", read.GetDict ("dict").GetString ("key"));
		}

		[Fact]
		public async Task OldSettingsFileIsMigratedWithTheReceiptEncrypted ()
		{
			await Host.StartAsync ();
			// With the new file gone, only the old settings.plist is left for LoadLocalProperties
			// to load.
			File.Delete (SettingsFile ("settings_new.plist"));
			var old = new PlistParser ();
			old ["first_time_bootup"] = false;
			old ["receipt_id"] = "receipt\t4711\n";
			old.Save ("settings.plist");

			Host.App.LoadLocalProperties ();
			Assert.False (Host.App.FirstTimeBootUp);
			Assert.False (File.Exists (SettingsFile ("settings.plist")));
			var saved = PlistParser.LoadFromFile ("settings_new.plist");
			Assert.Equal (Tools.EncryptStringAES ("receipt4711", Device.UUID), saved.GetString ("receipt_id"));
		}

		[Fact]
		public async Task StringsComeFromTheTable_WithTheGermanFallback ()
		{
			await Host.StartAsync ();
			var strings = Host.Module<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).GetStrings ();
			Assert.Equal ("HEUTE", strings.GetString ("labelToday"));
			Assert.Equal ("SCHLIESSEN", strings.GetString ("buttonClose"));
			// An unknown key gives an empty string, not null.
			Assert.Equal ("", strings.GetString ("noSuchKey"));
			// The first non-empty text stays.
			strings.UpdateStrings (new Dictionary<string, string> { { "labelToday", "MORGEN" } });
			Assert.Equal ("HEUTE", strings.GetString ("labelToday"));

			// A second parser for the Austrian table, initialised from the config URL filled in
			// with "iphone"; its own labelMonth differs, while labelToday gives the same German
			// text as the default table.
			var austria = new ConfigParser ("iphone", "at");
			await austria.Init (string.Format (Host.CONFIG_FILE_URL, "iphone"), false);
			await austria.LoadStringTableAsync ();
			Assert.Equal ("DEMNÄCHST IN ÖSTERREICH", austria.GetStrings ().GetString ("labelMonth"));
			Assert.Equal ("HEUTE", austria.GetStrings ().GetString ("labelToday"));
		}
	}
}
