// Stand-in for the Android support library v7 AppCompat: the action-bar activity and its action bar.
using System;
using Android.Graphics.Drawables;
using Android.Support.V4.App;
using Android.Views;

namespace Android.Support.V7.App
{
	public class ActionBarActivity : FragmentActivity
	{
		ActionBar actionBar;

		public ActionBarActivity () { }

		public ActionBarActivity (IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>The action bar, shown in the window's action-bar container.</summary>
		public ActionBar SupportActionBar { get { return actionBar ?? (actionBar = new ActionBar (Window)); } }
	}

	/// <summary>
	/// The action bar: its custom view stands in the window's action-bar container (the app's theme shows
	/// custom views, so no display option is needed); no title or background is drawn.
	/// </summary>
	public class ActionBar : Java.Lang.Object
	{
		readonly Window window;

		internal ActionBar (Window window)
		{
			this.window = window;
		}

		public View CustomView { get; private set; }

		public void SetCustomView (View view, LayoutParams layoutParams)
		{
			window.ActionBarContainer.RemoveAllViews ();
			CustomView = view;
			if (view != null)
				window.ActionBarContainer.AddView (view, layoutParams);
		}

		public void SetBackgroundDrawable (Drawable d) { }

		public void SetDisplayShowTitleEnabled (bool showTitle) { }

		public class LayoutParams : ViewGroup.MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
		}
	}
}
