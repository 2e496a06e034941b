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
	/// The action bar keeps its custom view and display options. As on AppCompat, the custom view stands in
	/// the window's action-bar container only while the custom display option is on (it is off at first:
	/// the bar shows its title).
	/// </summary>
	public class ActionBar : Java.Lang.Object
	{
		readonly Window window;
		bool showCustom;

		internal ActionBar (Window window)
		{
			this.window = window;
			DisplayShowTitle = true;
		}

		public View CustomView { get; private set; }

		internal LayoutParams CustomViewParams { get; private set; }

		internal Drawable Background { get; private set; }

		internal bool DisplayShowTitle { get; private set; }

		public void SetCustomView (View view, LayoutParams layoutParams)
		{
			if (CustomView != null && CustomView.Parent == window.ActionBarContainer)
				window.ActionBarContainer.RemoveView (CustomView);
			CustomView = view;
			CustomViewParams = layoutParams;
			if (view != null && showCustom)
				window.ActionBarContainer.AddView (view);
		}

		public void SetBackgroundDrawable (Drawable d)
		{
			Background = d;
		}

		public void SetDisplayShowTitleEnabled (bool showTitle)
		{
			DisplayShowTitle = showTitle;
		}

		public void SetDisplayShowCustomEnabled (bool showCustom)
		{
			if (this.showCustom == showCustom)
				return;
			this.showCustom = showCustom;
			if (CustomView == null)
				return;
			if (showCustom)
				window.ActionBarContainer.AddView (CustomView);
			else if (CustomView.Parent == window.ActionBarContainer)
				window.ActionBarContainer.RemoveView (CustomView);
		}

		/// <summary>A custom view's size in the bar (width, height: MatchParent -1, WrapContent -2, or px).</summary>
		public class LayoutParams : Java.Lang.Object
		{
			public LayoutParams (int width, int height)
			{
				Width = width;
				Height = height;
			}

			public int Width { get; set; }

			public int Height { get; set; }
		}
	}
}
