// The user's commands, run on the main thread: tap, type, key, row, menu, dialog, marker, swipe, back, open.
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Views;
using Android.Widget;

namespace StandIn.Device
{
	static class Commands
	{
		/// <summary>Runs the command; gives a line saying why it could not run, or null.</summary>
		public static string Run (string command)
		{
			var words = command.Trim ().Split (new [] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			var argument = words.Length > 1 ? words [1] : null;
			switch (words [0]) {
			case "screen":
				return null;
			case "tap":
				return Tap (Find (argument));
			case "type":
				return Type (Find (argument), words.Length > 2 ? words [2] : "");
			case "row":
				return Row (Find (argument), words.Length > 2 ? words [2] : "");
			case "key":
				return Key (Find (argument), words.Length > 2 ? words [2] : "");
			case "swipe":
				return Swipe (Find (argument), words.Length > 2 ? words [2] : "left");
			case "pull":
				return Pull (Find (argument));
			case "menu":
				return Menu (argument);
			case "dialog":
				return DialogButton (command.Trim ().Substring (words [0].Length).Trim ());
			case "marker":
				return Marker (argument);
			case "back":
				Activity.PressBack ();
				return null;
			case "power":
				Activity.PressPower ();
				return null;
			case "open":
				Activity.Launch (new Intent (Intent.ActionView, Android.Net.Uri.Parse (argument)), true);
				return null;
			default:
				return "unknown command: " + words [0];
			}
		}

		/// <summary>The visible view named "ID" (or the image an unnamed image view shows) or the n-th of them "ID#n" (from 0) that the user can reach.</summary>
		static View Find (string name)
		{
			if (name == null)
				return null;
			int n = 0, hash = name.IndexOf ('#');
			if (hash >= 0) {
				n = int.Parse (name.Substring (hash + 1));
				name = name.Substring (0, hash);
			}
			return Screen.Visible (Screen.Root).Where (v => Screen.Name (v) == name).Skip (n).FirstOrDefault ();
		}

		/// <summary>A finger goes down on the view's middle and lifts; the touch goes to the view or up to the first parent that takes it.</summary>
		static string Tap (View view)
		{
			if (view == null)
				return "no such view";
			var time = Environment.TickCount64;
			for (var target = view; target != null; target = target.Parent as View) {
				float x = target.Width / 2f, y = target.Height / 2f;
				if (target.DispatchTouchEvent (MotionEvent.Obtain (time, time, MotionEventActions.Down, x, y, MetaKeyStates.None))) {
					target.DispatchTouchEvent (MotionEvent.Obtain (time, time + 80, MotionEventActions.Up, x, y, MetaKeyStates.None));
					return null;
				}
			}
			return "the view takes no touch";
		}

		static string Type (View view, string text)
		{
			var field = view as TextView;
			if (field == null)
				return "no such text field";
			field.RequestFocus ();
			field.Text = text;
			return null;
		}

		/// <summary>Presses the keyboard's action key (e.g. "search") while the field has the focus.</summary>
		static string Key (View view, string action)
		{
			var field = view as TextView;
			Android.Views.InputMethods.ImeAction code;
			if (field == null)
				return "no such text field";
			if (!Enum.TryParse (action, true, out code))
				return "no such key";
			field.RequestFocus ();
			field.OnEditorAction (code);
			return null;
		}

		/// <summary>Taps row N of a list, or group N / child N.M of an expandable list.</summary>
		static string Row (View view, string position)
		{
			var list = view as AdapterView;
			if (list == null)
				return "no such list";
			var parts = position.Split ('.').Select (int.Parse).ToArray ();
			int flat = parts [0];
			var expandable = list as ExpandableListView;
			if (expandable != null)
				flat = expandable.GetFlatListPosition (parts.Length == 1 ? ExpandableListView.GetPackedPositionForGroup (parts [0])
					: ExpandableListView.GetPackedPositionForChild (parts [0], parts [1]));
			if (flat < 0 || flat >= list.ChildCount)
				return "no such row";
			list.PerformItemClick (list.GetChildAt (flat), flat, ((AbsListView)list).Adapter.GetItemId (flat));
			return null;
		}

		/// <summary>Reveals the back view of row N of a swipe list, or flings a view (or drags the map it shows) "left" or "right", over "N" % of its width (80 unless given).</summary>
		static string Swipe (View view, string how)
		{
			if (view == null)
				return "no such view";
			var list = view as Com.FortySevenDeg.SwipeListView.SwipeListView;
			if (list != null) {
				list.Swipe (int.Parse (how));
				return null;
			}
			// A finger on a view that shows a map lands on the map.
			view = Screen.Visible (view).FirstOrDefault (v => SupportMapFragment.MapOf (v) != null) ?? view;
			var words = how.Split (' ');
			float share = words.Length > 1 ? int.Parse (words [1]) / 100f : 0.8f;
			float from = view.Width * 0.9f, to = from - view.Width * share, y = view.Height / 2f;
			if (words [0] == "right") {
				from = view.Width * 0.1f;
				to = from + view.Width * share;
			}
			Drag (view, from, y, to, y, 100);
			return null;
		}

		/// <summary>A finger goes down on the view's top, drags 120 dp down and lifts: a pull to refresh.</summary>
		static string Pull (View view)
		{
			if (view == null)
				return "no such view";
			float x = view.Width / 2f, to = Android.Util.TypedValue.ApplyDimension (Android.Util.ComplexUnitType.Dip, 120, view.Context.Resources.DisplayMetrics);
			Drag (view, x, 0, x, to, 300);
			return null;
		}

		/// <summary>A finger goes down on the view at one point, moves through the middle and lifts at the other, over the duration (ms).</summary>
		static void Drag (View view, float fromX, float fromY, float toX, float toY, long duration)
		{
			var time = Environment.TickCount64;
			view.DispatchTouchEvent (MotionEvent.Obtain (time, time, MotionEventActions.Down, fromX, fromY, MetaKeyStates.None));
			view.DispatchTouchEvent (MotionEvent.Obtain (time, time + duration / 2, MotionEventActions.Move, (fromX + toX) / 2, (fromY + toY) / 2, MetaKeyStates.None));
			view.DispatchTouchEvent (MotionEvent.Obtain (time, time + duration, MotionEventActions.Up, toX, toY, MetaKeyStates.None));
		}

		static string Menu (string name)
		{
			var top = Screen.Top;
			var menu = top == null ? null : top.OptionsMenu;
			if (menu == null)
				return "no options menu";
			for (int i = 0; i < menu.Size (); i++) {
				var item = menu.GetItem (i);
				if (item.IsVisible && ResourceNames.Name ("Id", item.ItemId) == name)
					return item.ActionView != null ? Tap (item.ActionView) : top.SelectOptionsItem (item) ? null : "the item did nothing";
			}
			return "no such menu item";
		}

		/// <summary>Presses a button of the newest dialog: ok, cancel or the button's text.</summary>
		static string DialogButton (string name)
		{
			var dialog = Dialog.Open.LastOrDefault ();
			if (dialog == null)
				return "no dialog";
			var alert = dialog as AlertDialog;
			if (alert != null) {
				foreach (var button in alert.Buttons)
					if (string.Equals (button.Value.Key, name, StringComparison.OrdinalIgnoreCase)
						|| (name == "ok" && button.Key == DialogButtonType.Positive) || (name == "cancel" && button.Key == DialogButtonType.Negative)) {
						alert.Press (button.Key);
						return null;
					}
				return "no such button";
			}
			var found = Screen.Visible (dialog.ContentView).OfType<Button> ()
				.FirstOrDefault (b => string.Equals (b.Text, name, StringComparison.OrdinalIgnoreCase));
			if (found != null)
				return Tap (found);
			if (name == "cancel" && dialog.Cancelable) {
				dialog.Cancel ();
				return null;
			}
			return "no such button";
		}

		static string Marker (string number)
		{
			var map = Screen.Visible (Screen.Root).Select (SupportMapFragment.MapOf).FirstOrDefault (m => m != null);
			if (map == null)
				return "no map";
			map.TapMarker (int.Parse (number));
			return null;
		}
	}
}
