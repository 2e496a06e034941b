/*
 * Checks the info pages, the analytics lines the app prints, the lifecycle pause and start around
 * power presses and deep links, and the global error handler's dialog for an unreachable backend.
 * Config flags are switched off by rewriting config.plist in the data folder before start. Answer
 * builds real WebExceptions from a short-lived local HTTP server, so HandleError sees what a
 * failed request produces. Printed cuts the output down to the lines printed before the screen
 * dump.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Raldano.Common.Control;
using Xunit;

namespace Device.Tests
{
	/// <summary>The info pages, the analytics calls, the screen-off rule and the no-backend dialog.</summary>
	public class InfoTests
	{
		/// <summary>
		/// This deep link opens venue h104. Opening it pauses and restarts the app, as the
		/// analytics assertions below expect.
		/// </summary>
		const string DeepLink = "open http://www.streaming-guide.example/rentetor/rentetor.html?id=h104";

		[Fact]
		public void Info_ListsThePagesAndTheVersion_EachRowOpensItsText_BackReturnsToTheList ()
		{
			Device.StartAtHome ();
			var screen = Device.Run ("tap infoButton");
			Assert.Contains ("row 0: TextView title \"Nutzungsbedingungen (EULA)\"", screen);
			Assert.Contains ("row 1: TextView title \"Datenschutz\"", screen);
			Assert.Contains ("row 2: TextView title \"Impressum\"", screen);
			Assert.Contains ("TextView versionLabel \"Version: 2.1.0\"", screen);

			var pages = new [] {
				"web_view_header \"Nutzungsbedingungen\"\n      WebView webView1 \"Mit der Nutzung der App stimmen Sie diesen Bedingungen zu.\"",
				"web_view_header \"Datenschutz\"\n      WebView webView1 \"Wir speichern Ihre Favoriten nur auf Ihrem Gerät.\"",
				"web_view_header \"Impressum\"\n      WebView webView1 \"Nordstern Medien GmbH, Musterstraße 1, 80331 München\""
			};
			// Each row replaces the list with its text. Back must restore the list with its
			// version label before the next row is tapped.
			for (int row = 0; row < pages.Length; row++) {
				screen = Device.Run ("row infoList " + row);
				Assert.Contains (pages [row], screen);
				Assert.DoesNotContain ("infoList", screen);
				Assert.Contains ("versionLabel", Device.Run ("back"));
			}
		}

		[Fact]
		public void Analytics_HomeLivePlannerInfoAndVenueDetails_AreTracked_WithTheLifecycle ()
		{
			var screen = Device.Start ();
			Assert.Contains ("analytics: lifecycle start\nanalytics: state home site.pagename=home\n", screen);
			Device.Run ("dialog OK");
			Assert.StartsWith ("analytics: state liveplaner site.pagename=liveplaner\n", Device.Run ("tap liveButton"));
			Device.Run ("back");
			Assert.StartsWith ("analytics: state info site.pagename=info\n", Device.Run ("tap infoButton"));
			screen = Device.Run (DeepLink);
			// The deep link brings the app back through a pause and a start before the details
			// state is logged.
			Assert.StartsWith ("analytics: lifecycle pause\nanalytics: lifecycle start\n", screen);
			// The section is the screen that opened details last, which a deep link leaves as it was.
			Assert.Matches ("analytics: state (\\w+)?::details site.pagename=details, (section.level1=\\w+, )?location.name=h104::Hotel Seeblick, location.type=HOTELBAR\n", screen);
		}

		[Fact]
		public void Analytics_TheUsersOptOut_StopsTrackingAndLifecycleStart_ButNotTheLifecyclePause ()
		{
			Device.StartAtHome ();
			Device.Run ("tap settingsButton");
			Device.Run ("tap settings_tracking_switch");
			Assert.DoesNotContain ("analytics:", Device.Run ("back"));
			Assert.DoesNotContain ("analytics:", Device.Run ("tap infoButton"));
			Assert.DoesNotContain ("analytics:", Device.Run ("row infoList 0"));
			// After the opt-out, the first power press still logs the pause, but the second press
			// logs no lifecycle start.
			Assert.StartsWith ("analytics: lifecycle pause\nscreen:", Device.Run ("power"));
			Assert.DoesNotContain ("analytics:", Device.Run ("power"));
		}

		[Fact]
		public void Analytics_OffInTheConfig_TrackingOffKeepsTheLifecycle_InactiveStopsAll ()
		{
			// With only the tracking flag off, screen states are silent but the lifecycle pair
			// still appears. With the active flag off, nothing is printed at all.
			Device.Start (editData: folder => TurnOff (folder, "omnitureTrackingActive"));
			Device.Run ("dialog OK");
			Assert.DoesNotContain ("analytics:", Device.Run ("tap infoButton"));
			Assert.Equal ("analytics: lifecycle pause\nanalytics: lifecycle start\n", Printed (Device.Run (DeepLink)));

			Device.Start (editData: folder => TurnOff (folder, "omnitureActive"));
			Device.Run ("dialog OK");
			Assert.DoesNotContain ("analytics:", Device.Run ("tap infoButton") + Device.Run (DeepLink));
		}

		[Fact]
		public void ScreenOffAndOn_DoesNotCountTheScreenAgain_TheNextVisitCounts ()
		{
			Device.StartAtHome ();
			Device.Run ("tap infoButton");
			// A power press pauses without leaving the info screen. The next press starts again
			// without logging the info state a second time.
			Assert.StartsWith ("analytics: lifecycle pause\nscreen: MainActivity", Device.Run ("power"));
			var screen = Device.Run ("power");
			Assert.StartsWith ("analytics: lifecycle start\nscreen: MainActivity", screen);
			Assert.Contains ("versionLabel", screen);
			// The next screen visited is tracked again, and so is the info screen on the way back.
			Assert.StartsWith ("analytics: state agb site.pagename=agb\n", Device.Run ("row infoList 0"));
			Assert.StartsWith ("analytics: state info site.pagename=info\n", Device.Run ("back"));
		}

		[Fact]
		public async Task NoBackend_A503WithoutBody_ShowsTheDialogOnTheCurrentScreen_ItsButtonEndsIt ()
		{
			Device.StartAtHome ();
			Device.Run ("tap infoButton");
			var handler = AppLogic.Instance.GlobalErrorHandler;
			handler.HandleError ("InfoTests", "Load", await Answer (HttpStatusCode.ServiceUnavailable, null));
			// Only a 503 without a body sets isServiceUnavailable and shows the dialog on the
			// current screen. Its ok button ends the app, leaving no screen.
			Assert.True (handler.isServiceUnavailable);
			var screen = Device.Run ("screen");
			Assert.Contains ("screen: MainActivity", screen);
			Assert.Contains ("dialog \"\" \"Der Dienst ist gerade nicht erreichbar. Bitte versuchen Sie es später noch einmal.\" [ok]", screen);
			Assert.Contains ("screen: (none)", Device.Run ("dialog ok"));
		}

		[Fact]
		public async Task NoBackend_OtherErrors_ShowNoDialog ()
		{
			Device.StartAtHome ();
			var handler = AppLogic.Instance.GlobalErrorHandler;
			// A 503 with a body, a 500 and a non-HTTP IOException must each leave the flag false
			// and show no dialog.
			foreach (var error in new Exception[] {
				await Answer (HttpStatusCode.ServiceUnavailable, "Wartung"),
				await Answer (HttpStatusCode.InternalServerError, null),
				new IOException ("Verbindung unterbrochen")
			}) {
				handler.HandleError ("InfoTests", "Load", error);
				Assert.False (handler.isServiceUnavailable);
			}
			Assert.DoesNotContain ("dialog", Device.Run ("screen"));
		}

		/// <summary>Sets the config's flag key to false.</summary>
		static void TurnOff (string folder, string key)
		{
			var path = Path.Combine (folder, "config.plist");
			// Group 1 keeps the key element and any whitespace after it, and only the true that
			// follows is swapped for false. A key that is absent or already false leaves the text
			// unchanged.
			File.WriteAllText (path, Regex.Replace (File.ReadAllText (path), "(<key>" + key + "</key>\\s*)<true/>", "$1<false/>"));
		}

		/// <summary>The lines printed for the user, before the screen.</summary>
		static string Printed (string output)
		{
			// Keeps everything before the first "screen: ". If the marker is missing, IndexOf
			// returns -1 and Substring throws.
			return output.Substring (0, output.IndexOf ("screen: "));
		}

		/// <summary>The error a request gets from a server that answers with status and body (none: no body, no type).</summary>
		static async Task<WebException> Answer (HttpStatusCode status, string body)
		{
			// Binding to port 0 lets the OS pick a free port, which is read and released so
			// HttpListener can listen on it.
			var probe = new TcpListener (IPAddress.Loopback, 0);
			probe.Start ();
			var url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop ();
			using (var server = new HttpListener ()) {
				server.Prefixes.Add (url);
				server.Start ();
				// Answers the single request it receives with the given status. When a body is
				// given, it is sent as UTF-8 plain text with its length. With a null body, no
				// content type is set.
				var answer = server.GetContextAsync ().ContinueWith (t => {
					var response = t.Result.Response;
					response.StatusCode = (int)status;
					if (body != null) {
						response.ContentType = "text/plain";
						var bytes = Encoding.UTF8.GetBytes (body);
						response.ContentLength64 = bytes.Length;
						response.OutputStream.Write (bytes, 0, bytes.Length);
					}
					response.Close ();
				});
#pragma warning disable SYSLIB0014
				// HttpWebRequest throws a WebException for the error statuses used here, and that
				// exception carries the response the handler inspects.
				var request = WebRequest.CreateHttp (url);
#pragma warning restore SYSLIB0014
				try {
					// A success status yields null instead of an exception.
					using (await request.GetResponseAsync ())
						return null;
				} catch (WebException e) {
					// Awaiting the server callback makes sure the response is closed before the
					// listener is disposed.
					await answer;
					return e;
				}
			}
		}
	}
}
