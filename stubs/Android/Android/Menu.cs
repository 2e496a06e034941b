// Stand-in for Android.Views' options menus: the menu, its items and the inflater of Resources/menu/<name>.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;

namespace Android.Views
{
	public interface IMenu : Android.Runtime.IJavaObject
	{
		void Clear ();

		IMenuItem FindItem (int id);

		IMenuItem GetItem (int index);

		int Size ();
	}

	public interface IMenuItem : Android.Runtime.IJavaObject
	{
		int ItemId { get; }

		View ActionView { get; }

		bool IsVisible { get; }

		bool IsEnabled { get; }

		IMenuItem SetActionView (View view);

		IMenuItem SetEnabled (bool enabled);

		IMenuItem SetIcon (int iconRes);

		IMenuItem SetIcon (Drawable icon);

		IMenuItem SetTitle (string title);

		IMenuItem SetVisible (bool visible);
	}

	/// <summary>An activity's options menu: its items in the order they were added.</summary>
	sealed class Menu : Java.Lang.Object, IMenu
	{
		internal readonly List<MenuItem> Items = new List<MenuItem> ();

		public void Clear ()
		{
			Items.Clear ();
		}

		public IMenuItem FindItem (int id)
		{
			return Items.FirstOrDefault (i => i.ItemId == id);
		}

		public IMenuItem GetItem (int index)
		{
			return Items [index];
		}

		public int Size ()
		{
			return Items.Count;
		}

		internal MenuItem Add (int id, string title)
		{
			var item = new MenuItem (id) { Title = title };
			Items.Add (item);
			return item;
		}
	}

	/// <summary>A menu item keeps what the app sets; a blank placeholder stands for its icon (kept as a resource id).</summary>
	sealed class MenuItem : Java.Lang.Object, IMenuItem
	{
		internal MenuItem (int id)
		{
			ItemId = id;
			IsVisible = true;
			IsEnabled = true;
		}

		public int ItemId { get; private set; }

		public View ActionView { get; private set; }

		public bool IsVisible { get; private set; }

		public bool IsEnabled { get; private set; }

		internal string Title { get; set; }

		/// <summary>The icon's drawable resource id; 0 for none or for a drawable that is no resource.</summary>
		internal int IconResource { get; set; }

		public IMenuItem SetActionView (View view)
		{
			ActionView = view;
			return this;
		}

		public IMenuItem SetEnabled (bool enabled)
		{
			IsEnabled = enabled;
			return this;
		}

		/// <summary>The icon's drawable when it was given as one, else null.</summary>
		internal Drawable Icon { get; private set; }

		public IMenuItem SetIcon (int iconRes)
		{
			IconResource = iconRes;
			Icon = null;
			return this;
		}

		public IMenuItem SetIcon (Drawable icon)
		{
			IconResource = 0;
			Icon = icon;
			return this;
		}

		public IMenuItem SetTitle (string title)
		{
			Title = title;
			return this;
		}

		public IMenuItem SetVisible (bool visible)
		{
			IsVisible = visible;
			return this;
		}
	}

	/// <summary>Adds the items of the app's Resources/menu/&lt;name&gt;.xml, the name being that of the Resource.Menu constant.</summary>
	public class MenuInflater : Java.Lang.Object
	{
		internal MenuInflater (Context context) { }

		public void Inflate (int menuRes, IMenu menu)
		{
			var file = ResourceNames.Path ("menu", ResourceNames.Name ("Menu", menuRes) ?? "");
			if (file == null)
				throw new ArgumentException (string.Format ("Resource ID #0x{0:x} names no menu.", menuRes));
			foreach (var element in XDocument.Load (file).Root.Descendants ().Where (e => e.Name.LocalName == "item")) {
				var item = ((Menu)menu).Add (ResourceNames.Reference (Attribute (element, "id"), "Id"), ResourceNames.Text (Attribute (element, "title")));
				item.IconResource = ResourceNames.Reference (Attribute (element, "icon"), "Drawable");
			}
		}

		/// <summary>An attribute of the item in any namespace (android: or the app's own app:).</summary>
		static string Attribute (XElement element, string name)
		{
			var attribute = element.Attributes ().FirstOrDefault (a => a.Name.LocalName == name);
			return attribute == null ? null : attribute.Value;
		}
	}
}
