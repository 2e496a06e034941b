// What the user sees, as text: the activity on top, its visible views top-down (id name, type and text or
// state, list rows as the adapter rendered them, maps with their markers and lines), the options menu and
// the open dialogs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Android.App;
using Android.Gms.Maps;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace StandIn.Device
{
	static class Screen
	{
		public static Activity Top { get { return Activity.Running.LastOrDefault (); } }

		/// <summary>The views the user can reach: the newest dialog's while one is open, else the top activity's.</summary>
		public static View Root {
			get {
				var dialog = Dialog.Open.LastOrDefault ();
				if (dialog != null)
					return dialog.ContentView;
				return Top == null ? null : Top.Window.DecorView;
			}
		}

		/// <summary>
		/// The visible views under root, top-down: hidden subtrees are left out, and in a
		/// frame the children below the last one that fills it are covered; a view slid aside by its width is out of sight.
		/// </summary>
		public static IEnumerable<View> Visible (View root)
		{
			if (root == null || root.Visibility != ViewStates.Visible || SlidAside (root))
				yield break;
			yield return root;
			var group = root as ViewGroup;
			if (group == null || SupportMapFragment.MapOf (root) != null)
				yield break;
			int first = 0;
			if (group is FrameLayout)
				for (int i = 0; i < group.ChildCount; i++)
					if (Fills (group.GetChildAt (i)))
						first = i;
			for (int i = first; i < group.ChildCount; i++)
				foreach (var child in Visible (group.GetChildAt (i)))
					yield return child;
		}

		static bool Fills (View view)
		{
			var size = view.LayoutParameters;
			return view.Visibility == ViewStates.Visible && !SlidAside (view) && size != null
				&& size.Width == ViewGroup.LayoutParams.MatchParent && size.Height == ViewGroup.LayoutParams.MatchParent;
		}

		/// <summary>A view moved aside by its whole width (a swiped-open row's front) is out of sight.</summary>
		static bool SlidAside (View view)
		{
			return view.Width > 0 && Math.Abs (view.TranslationX) >= view.Width;
		}

		public static string IdName (View view)
		{
			return view.Id == 0 || view.Id == -1 ? null : ResourceNames.Name ("Id", view.Id);
		}

		/// <summary>How the user names a view: its id, or for an image without id the image it shows.</summary>
		public static string Name (View view)
		{
			var image = view as ImageView;
			return IdName (view) ?? (image == null ? null : Drawable (image));
		}

		static string Drawable (ImageView image)
		{
			var drawable = image.Drawable == null ? image.ImageResource : image.Drawable.ResourceId;
			if (drawable == 0)
				drawable = image.BackgroundResource;
			return drawable == 0 ? null : ResourceNames.Name ("Drawable", drawable) ?? ResourceNames.Name ("Mipmap", drawable) ?? drawable.ToString ();
		}

		public static string Print ()
		{
			var text = new StringBuilder ();
			var top = Top;
			text.AppendLine ("screen: " + (top == null ? "(none)" : top.GetType ().Name));
			if (top == null)
				return text.ToString ();
			PrintViews (text, top.Window.DecorView, "");
			var menu = top.OptionsMenu;
			if (menu != null)
				for (int i = 0; i < menu.Size (); i++) {
					var item = menu.GetItem (i);
					if (item.IsVisible)
						text.AppendLine ("menu " + Describe (item));
				}
			foreach (var dialog in Dialog.Open) {
				var alert = dialog as AlertDialog;
				if (alert != null) {
					text.AppendLine ("dialog " + Quote (alert.Title) + " " + Quote (alert.Message) + string.Concat (alert.Buttons.Values.Select (b => " [" + b.Key + "]")));
					continue;
				}
				text.AppendLine ("dialog");
				PrintViews (text, dialog.ContentView, "  ");
			}
			return text.ToString ();
		}

		/// <summary>Prints a line for each described view, indented by the printed lines above it, so that plain containers add no indentation.</summary>
		static void PrintViews (StringBuilder text, View root, string indent)
		{
			// The indentation of a view's children: its own, plus one level when it has a line.
			var levels = new Dictionary<View, int> ();
			foreach (var view in Visible (root)) {
				int level = 0;
				if (view != root)
					levels.TryGetValue ((View)view.Parent, out level);
				var list = view.Parent as AdapterView;
				var line = Describe (view);
				if (list != null)
					line = "row " + list.IndexOfChild (view) + ":" + (line.Length == 0 ? "" : " " + line);
				if (line.Length > 0)
					text.Append (indent).Append (' ', 2 * level).AppendLine (line);
				var map = SupportMapFragment.MapOf (view);
				if (map != null)
					PrintMap (text, map, indent + new string (' ', 2 * level + 2));
				levels [view] = line.Length > 0 ? level + 1 : level;
			}
		}

		static string Describe (View view)
		{
			var id = IdName (view);
			var state = State (view);
			if (id == null && state.Length == 0)
				return "";
			return view.GetType ().Name + (id == null ? "" : " " + id) + state + (view.Enabled ? "" : " [disabled]");
		}

		static string State (View view)
		{
			var compound = view as CompoundButton;
			if (compound != null)
				return (string.IsNullOrEmpty (compound.Text) ? "" : " " + Quote (compound.Text)) + (compound.Checked ? " [on]" : " [off]");
			var textView = view as TextView;
			if (textView != null) {
				if (!string.IsNullOrEmpty (textView.Text))
					return " " + Quote (Styled (textView));
				var color = textView.HintTextColor.ToArgb == 0 ? "" : " #" + (textView.HintTextColor.ToArgb & 0xFFFFFF).ToString ("X6");
				return string.IsNullOrEmpty (textView.Hint) ? "" : " hint " + Quote (textView.Hint) + color;
			}
			var image = view as ImageView;
			if (image != null) {
				var url = Squareup.Picasso.Picasso.ImageUrl (image);
				if (url != null)
					return " [image " + url + "]";
				var drawable = Drawable (image);
				return drawable == null ? "" : " [" + drawable + "]";
			}
			var progress = view as ProgressBar;
			if (progress != null)
				return progress.Indeterminate ? " [busy]" : " [" + progress.Progress + "/" + progress.Max + "]";
			var web = view as WebView;
			if (web != null && web.Data != null)
				return " " + Quote (System.Text.RegularExpressions.Regex.Replace (web.Data, "<[^>]*>", " ").Trim ());
			var list = view as ListView;
			return list != null && list.Selection > 0 ? " [scrolled to row " + list.Selection + "]" : "";
		}

		/// <summary>The text, with the parts that spans draw in a bold face between ** marks.</summary>
		static string Styled (TextView view)
		{
			var text = view.Text;
			var spanned = view.TextFormatted as Android.Text.SpannableStringBuilder;
			var bold = new bool [text.Length + 1];
			foreach (var span in spanned == null ? Enumerable.Empty<Tuple<Java.Lang.Object, int, int>> () : spanned.Spans ()) {
				var style = span.Item1 as Android.Text.Style.CharacterStyle;
				var paint = new Android.Text.TextPaint ();
				if (style != null)
					style.UpdateDrawState (paint);
				if (paint.Typeface != null && paint.Typeface.IsBold)
					for (int i = span.Item2; i < span.Item3; i++)
						bold [i] = true;
			}
			var styled = new StringBuilder ();
			for (int i = 0; i <= text.Length; i++) {
				if (bold [i] != (i > 0 && bold [i - 1]))
					styled.Append ("**");
				if (i < text.Length)
					styled.Append (text [i]);
			}
			return styled.ToString ();
		}

		static string Describe (IMenuItem item)
		{
			var id = item.ItemId == 0 ? "" : ResourceNames.Name ("Id", item.ItemId) ?? "";
			var title = ((MenuItem)item).Title;
			var icon = ((MenuItem)item).IconResource;
			var bitmap = ((MenuItem)item).Icon as Android.Graphics.Drawables.BitmapDrawable;
			return id + (string.IsNullOrEmpty (title) ? "" : " " + Quote (title)) + (icon == 0 ? "" : " [" + ResourceNames.Name ("Drawable", icon) + "]")
				+ (bitmap == null || bitmap.Bitmap == null || bitmap.Bitmap.Url == null ? "" : " [image " + bitmap.Bitmap.Url + "]")
				+ (item.ActionView == null ? "" : " (action view " + item.ActionView.GetType ().Name + ")") + (item.IsEnabled ? "" : " [disabled]");
		}

		static void PrintMap (StringBuilder text, GoogleMap map, string indent)
		{
			var camera = map.CameraPosition;
			text.Append (indent).AppendLine ("camera " + Position (camera.Target) + " zoom " + camera.Zoom.ToString ("0.#", CultureInfo.InvariantCulture));
			for (int i = 0; i < map.Markers.Count; i++) {
				var marker = map.Markers [i];
				text.Append (indent).AppendLine ("marker " + i + ": " + Position (marker.Position) + (string.IsNullOrEmpty (marker.Snippet) ? "" : " " + Quote (marker.Snippet))
					+ (marker.Icon == null ? "" : " [" + ResourceNames.Name ("Drawable", marker.Icon.ResourceId) + "]"));
			}
			foreach (var line in map.Polylines)
				text.Append (indent).AppendLine ("polyline " + line.Points.Count + " points " + Position (line.Points.First ()) + " .. " + Position (line.Points.Last ()));
		}

		static string Position (Android.Gms.Maps.Model.LatLng position)
		{
			return position == null ? "-" : position.Latitude.ToString ("0.#####", CultureInfo.InvariantCulture) + "," + position.Longitude.ToString ("0.#####", CultureInfo.InvariantCulture);
		}

		static string Quote (string text)
		{
			return "\"" + (text ?? "").Replace ("\r", "").Replace ("\n", "\\n") + "\"";
		}
	}
}
