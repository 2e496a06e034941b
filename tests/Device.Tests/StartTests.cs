/*
 * Checks the app's start sequence through Device.Start, StartAtHome and StartProcess, whose screen
 * dumps the assertions read. Tests can change the data folder before a start through editData,
 * which receives the folder and adds plist keys or rewrites files. AddMessage writes a customer
 * message with a start and end time. The daily test runs separate processes on one home folder,
 * then rewrites the message's saved time in settings_new.plist, so a third start sees it as two
 * days old.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Device.Tests
{
	/// <summary>The start: loading screen, home, forced update, customer message and the first boot's cookie notice.</summary>
	public class StartTests
	{
		/// <summary>
		/// The quoted '/' and ':' are literal, so the text stays yyyy/MM/dd HH:mm whatever the
		/// culture's separators are.
		/// </summary>
		static string Clock (DateTime time)
		{
			return time.ToString ("yyyy'/'MM'/'dd HH':'mm");
		}

		/// <summary>
		/// Writes the title, the text, both button labels, labelUpperRelease 9.0 and the window
		/// start and end into strings.plist.
		/// </summary>
		static void AddMessage (string folder, DateTime start, DateTime end)
		{
			Device.AddToPlist (folder, "strings.plist", "<key>labelCustomerCommunicationTitle</key><string>Wartung</string>"
				+ "<key>labelCustomerCommunicationMessage</key><string>Heute Nacht kurze Wartungsarbeiten.</string>"
				+ "<key>buttonActionButton1</key><string>Mehr erfahren</string><key>buttonActionButton2</key><string>Weiter</string>"
				+ "<key>labelUpperRelease</key><string>9.0</string><key>labelStartTime</key><string>" + Clock (start) + "</string>"
				+ "<key>labelEndTime</key><string>" + Clock (end) + "</string>");
		}

		[Fact]
		public void Start_LoadsThenShowsHome ()
		{
			var screen = Device.StartAtHome ();
			Assert.Contains ("screen: MainActivity", screen);
			Assert.Contains ("ImageView [rentetor_actionbar_rentetor_logo]", screen);
			foreach (var button in new [] { "barButton \"Bars\"", "hotelButton \"Hotels\"", "liveButton \"Live\"", "favButton \"Merkliste\"", "infoButton", "settingsButton" })
				Assert.Contains (button, screen);
			Assert.Contains ("TextView newsticker_title \"BUNDESLIGA\"", screen);
			Assert.Contains ("ViewFlipper live_glimpse_flipper", screen);
		}

		[Fact]
		public void Start_Offline_StaysOnTheLoadingScreen ()
		{
			// Offline, the start stays on the loading screen, and the screen command shows that it
			// never reaches MainActivity.
			var screen = Device.Start (offline: true);
			Assert.Contains ("screen: LoadingScreen", screen);
			Assert.Contains ("ImageView imageLogoView [SF_01_002_RenteTor_Logo_S]", screen);
			Assert.DoesNotContain ("MainActivity", Device.Run ("screen"));
		}

		[Fact]
		public void ForcedUpdate_ShowsTheUpdateDialog_ItsButtonOpensTheStoreAndEndsTheStart ()
		{
			// forcedUpdateVersion 9.9 in config.plist triggers the update dialog.
			var screen = Device.Start (editData: folder => Device.AddToPlist (folder, "config.plist", "<key>forcedUpdateVersion</key><string>9.9</string>"));
			Assert.Contains ("screen: LoadingScreen", screen);
			Assert.Contains ("dialog \"\" \"Bitte aktualisieren Sie die App, um sie weiter zu nutzen.\" [Zum Play Store]", screen);
			// Back does not close it.
			Assert.Contains ("Bitte aktualisieren Sie die App", Device.Run ("back"));
			// The dialog's only button opens the store, and the start ends with no screen.
			screen = Device.Run ("dialog ok");
			Assert.Contains ("intent: android.intent.action.VIEW market://details?id=com.streamingportal.rentetor", screen);
			Assert.Contains ("screen: (none)", screen);
		}

		[Fact]
		public void CustomerMessage_InItsWindow_GoesOnToHome_OrOpensItsLink ()
		{
			// The window runs from an hour before now to an hour after it, so the message is due
			// at every start in this test.
			Action<string> message = folder => AddMessage (folder, DateTime.Now.AddHours (-1), DateTime.Now.AddHours (1));
			var screen = Device.Start (editData: message);
			Assert.Contains ("dialog \"Wartung\" \"Heute Nacht kurze Wartungsarbeiten.\" [Weiter] [Mehr erfahren]", screen);
			Assert.Contains ("screen: MainActivity", Device.Run ("dialog Weiter"));
			// Back closes it as Weiter does.
			Device.Start (editData: message);
			Assert.Contains ("screen: MainActivity", Device.Run ("back"));

			Device.Start (editData: message);
			// Mehr erfahren opens the message's link, and the start ends with no screen.
			screen = Device.Run ("dialog Mehr erfahren");
			Assert.Contains ("intent: android.intent.action.VIEW http://www.streaming-portal.example/service", screen);
			Assert.Contains ("screen: (none)", screen);
		}

		[Fact]
		public void CustomerMessage_Daily_NotAgainAtTheNextStart_AgainADayLater ()
		{
			var home = Device.NewHome ();
			// The home folder and the data copy are shared by all three processes.
			var data = Device.DataCopy (folder => AddMessage (folder, DateTime.Now.AddMinutes (-30), DateTime.Now.AddHours (2)));
			// Each start is a new process, as on a device; the map saves the settings that keep the shown message.
			Assert.Contains ("dialog \"Wartung\"", Device.StartProcess (home, data, "dialog Weiter\ndialog OK\ntap barButton\n"));
			// A second start on the same day does not show the message.
			Assert.DoesNotContain ("Wartung", Device.StartProcess (home, data, ""));

			var settings = Path.Combine (home, "Documents", "settings_new.plist");
			var dayBefore = "<date>" + DateTime.UtcNow.AddDays (-2).ToString ("yyyy-MM-dd'T'HH:mm:ss'Z'") + "<";
			// The lookbehind keeps the comm_msg_time key, and the pattern consumes the "<" that
			// opens the closing tag. That is why dayBefore ends with "<".
			File.WriteAllText (settings, Regex.Replace (File.ReadAllText (settings), "(?<=<key>comm_msg_time</key>\\s*)<date>[^<]*<", dayBefore));
			Assert.Contains ("dialog \"Wartung\"", Device.StartProcess (home, data, ""));
		}

		[Fact]
		public void CookieNotice_OnFirstBoot_PrivacyPageAndBack_ThenOk ()
		{
			// A plain start on a new home shows the cookie notice over home.
			var screen = Device.Start ();
			Assert.Contains ("TextView alert_header \"Datenschutz & Cookies\"", screen);
			Assert.Contains ("Button alert_cancel_button \"Datenschutz\"", screen);
			Assert.Contains ("Button alert_ok_button \"OK\"", screen);

			screen = Device.Run ("dialog Datenschutz");
			Assert.Contains ("TextView web_view_header \"Datenschutz\"", screen);
			Assert.Contains ("WebView webView1 \"Wir speichern Ihre Favoriten nur auf Ihrem Gerät.\"", screen);
			Assert.DoesNotContain ("alert_header", screen);

			// Back from the privacy page returns home with the notice still open, and only OK
			// closes it.
			screen = Device.Run ("back");
			Assert.Contains ("barButton", screen);
			Assert.Contains ("alert_header \"Datenschutz & Cookies\"", screen);
			Assert.DoesNotContain ("alert_header", Device.Run ("dialog OK"));
		}
	}
}
