using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Raldano.Common.Control;
using Xunit;

namespace CommonLibDroid.Tests
{
	public class UpdateAndMessageTests
	{
		static string Clock (DateTime time)
		{
			return time.ToString ("yyyy'/'MM'/'dd HH':'mm");
		}

		/// <summary>Starts the app logic; true when loading finished, false when a dialog stopped it.</summary>
		static bool StartsThrough ()
		{
			bool finished = false;
			Host.App.FinishedLoadingCallback = () => finished = true;
			AlertDialog.Showing.Clear ();
			Host.Start ();
			Host.Until (() => finished || AlertDialog.Showing.Count > 0);
			return finished;
		}

		[Fact]
		public async Task ForcedUpdateStopsTheStartAndSendsToTheStore ()
		{
			using (Host.WithData (folder => {
				var config = Path.Combine (folder, "config.plist");
				File.WriteAllText (config, File.ReadAllText (config).Replace ("<dict>", "<dict><key>forcedUpdateVersion</key><string>2.2</string>"));
			})) {
				var activity = new Android.Support.V4.App.FragmentActivity ();
				Host.App.CurrentActivity = activity;
				Assert.False (StartsThrough ());
				var dialog = AlertDialog.Showing.Single ();
				Assert.Equal ("Bitte aktualisieren Sie die App, um sie weiter zu nutzen.", dialog.Message);
				Assert.False (dialog.Cancelable);

				var printed = await Host.PrintedAsync (() => Task.Run (() => Host.OnMain (() => {
					dialog.Press (DialogButtonType.Positive);
					return 0;
				})));
				Assert.Contains ("intent: android.intent.action.VIEW market://details?id=com.streamingportal.rentetor", printed);
				Assert.True (activity.IsFinishing);
			}
			await Host.StartAsync ();
			Assert.Null (Host.Module<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).GetForcedUpdate ());
		}

		[Fact]
		public async Task CustomerMessageNeedsAnOlderAppVersionAndTheTimeWindow ()
		{
			var cases = new [] {
				new { Upper = "3.0", Start = -1, End = 1, Active = true },
				new { Upper = "2.1.0", Start = -1, End = 1, Active = false },
				new { Upper = "3.0", Start = -3, End = -2, Active = false },
				new { Upper = "3.0", Start = 2, End = 3, Active = false },
			};
			foreach (var c in cases) {
				await Host.StartAsync ();
				Host.Module<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).GetStrings ().UpdateStrings (new Dictionary<string, string> {
					{ "labelUpperRelease", c.Upper },
					{ "labelStartTime", Clock (DateTime.Now.AddHours (c.Start)) },
					{ "labelEndTime", Clock (DateTime.Now.AddHours (c.End)) },
				});
				Assert.Equal (c.Active, new CustomerCommunications ("de").CheckForMessage ());
			}
		}
	}
}
