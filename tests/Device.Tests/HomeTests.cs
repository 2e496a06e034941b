/*
 * Drives the app with Device commands, each of which returns the rendered screen as text, and
 * asserts on that text for the settings screen and for back navigation. Passing the same home from
 * Device.NewHome to later Device.Start calls models a restart that keeps saved state, so tests can
 * check what outlasts it. Most tests first close the startup dialog with "dialog OK" before
 * tapping anything.
 */
using System.Threading.Tasks;
using RenteTor;
using Xunit;

namespace Device.Tests
{
	/// <summary>The settings screen and the way back from pushed screens.</summary>
	public class HomeTests
	{
		[Fact]
		public void Settings_TrackingOptOutHoldsAcrossARestart ()
		{
			var home = Device.NewHome ();
			Device.Start (home);
			// The home buttons can only be tapped once the startup dialog is closed.
			Device.Run ("dialog OK");
			var screen = Device.Run ("tap settingsButton");
			Assert.Contains ("TextView settings_header \"Einstellungen\"", screen);
			Assert.Contains ("ToggleButton settings_tracking_switch \"OFF\" [off]", screen);
			Assert.Contains ("settings_tracking_switch \"ON\" [on]", Device.Run ("tap settings_tracking_switch"));

			// This restarts with the same home. With tracking switched off, the start must log
			// neither the home state nor the lifecycle start.
			screen = Device.Start (home);
			Assert.DoesNotContain ("analytics: state", screen);
			Assert.DoesNotContain ("analytics: lifecycle start", screen);
			Device.Run ("dialog OK");
			Assert.Contains ("settings_tracking_switch \"ON\" [on]", Device.Run ("tap settingsButton"));
			// Switching tracking back on does not track the settings screen itself. Only the next
			// screen, home after back, is logged.
			Assert.DoesNotContain ("analytics: state", Device.Run ("tap settings_tracking_switch"));
			Assert.Contains ("analytics: state home", Device.Run ("back"));
		}

		[Fact]
		public async Task Settings_RemovesAllVenueFavourites_OrHintsThatThereAreNone ()
		{
			Device.StartAtHome ();
			var api = RenteTorAPI.Instance;
			foreach (var id in new [] { "b201", "h104" })
				await Favourites.Instance.AddToFavAsync (await api.GetSingleItemAsync (id));
			var screen = Device.Run ("tap settingsButton");
			Assert.Contains ("Button settings_fav_button", screen);
			Assert.DoesNotContain ("settings_fav_hint", screen);

			screen = Device.Run ("tap settings_fav_button");
			Assert.Contains ("alert_header \"Favoriten entfernen\"", screen);
			screen = Device.Run ("dialog Entfernen");
			// Confirming empties the venue favourites, and the screen swaps the remove button for
			// the empty hint.
			Assert.Equal (0, Favourites.Instance.PoiCount);
			Assert.Contains ("TextView settings_fav_hint \"Sie haben keine Favoriten gespeichert.\"", screen);
			Assert.DoesNotContain ("settings_fav_button", screen);
		}

		[Fact]
		public void Settings_RemovesAllFavourites_AlsoALiveEventThatLeftTheListing ()
		{
			var home = Device.NewHome ();
			Device.Start (home);
			Device.Run ("dialog OK");
			Device.Run ("tap liveButton");
			// This favourite's event id is rewritten on the next start, so the favourite no longer
			// matches any listing entry. Removing all must still clear it.
			Device.Run ("tap FavButton#2");
			Device.Run ("dialog Schließen");

			// The planner dropped the event: the listing no longer has its id.
			Device.Start (home, editData: folder => Device.Edit (folder, "live.json", "\"id\": 7103", "\"id\": 97103"));
			Device.Run ("dialog OK");
			Device.Run ("tap settingsButton");
			Device.Run ("tap settings_fav_button");
			Assert.Contains ("TextView settings_fav_hint \"Sie haben keine Favoriten gespeichert.\"", Device.Run ("dialog Entfernen"));
		}

		[Fact]
		public void Back_FromAPushedScreen_ByTheBarButtonOrTheDevice_ResumesHome ()
		{
			Device.StartAtHome ();
			Assert.Contains ("ImageButton [rentetor_back_arrow]", Device.Run ("tap settingsButton"));
			var screen = Device.Run ("tap rentetor_back_arrow");
			Assert.Contains ("analytics: state home", screen);
			Assert.DoesNotContain ("settings_header", screen);
			Assert.DoesNotContain ("rentetor_back_arrow", screen);

			Assert.Contains ("settings_header", Device.Run ("tap settingsButton"));
			screen = Device.Run ("back");
			Assert.Contains ("barButton", screen);
			Assert.DoesNotContain ("settings_header", screen);
			// A second back leaves the home activity, so no screen remains.
			Assert.Contains ("screen: (none)", Device.Run ("back"));
		}

		[Fact]
		public void Back_WhileADialogShows_OnlyClosesIt ()
		{
			var screen = Device.Start ();
			Assert.Contains ("alert_header", screen);
			// Back here only closes the startup dialog and keeps the activity.
			screen = Device.Run ("back");
			Assert.Contains ("screen: MainActivity", screen);
			Assert.Contains ("barButton", screen);
			Assert.DoesNotContain ("alert_header", screen);
		}
	}
}
