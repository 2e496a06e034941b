// Shim of helper A for the app's own new code: stand-in types, members and resource names that are not there yet. Deleted at the merge.
using System;

namespace Android.App
{
	// MainApplication
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ApplicationAttribute : Attribute
	{
	}
}

namespace Android.Views
{
	// RefreshSwipeListView
	public enum MotionEventActions
	{
		// RefreshSwipeListView
		Down = 0,
		// RefreshSwipeListView
		Up = 1,
	}

	// RefreshSwipeListView
	public class MotionEvent : Java.Lang.Object
	{
		// RefreshSwipeListView
		public MotionEventActions Action { get; set; }
		// RefreshSwipeListView
		public float GetY () { throw new NotImplementedException (); }
	}

	// KeyboardLayoutListener
	public class ViewTreeObserver : Java.Lang.Object
	{
		// KeyboardLayoutListener
		public interface IOnGlobalLayoutListener : Android.Runtime.IJavaObject
		{
			// KeyboardLayoutListener
			void OnGlobalLayout ();
		}
	}
}

namespace Android.Widget
{
	// AlertFragment, SettingsFragment
	public class Button : TextView
	{
		public Button (Android.Content.Context context) : base (context) { }
		// AlertFragment, SettingsFragment
		public event EventHandler Click;
	}

	// SettingsFragment
	public class CompoundButton : Button
	{
		public CompoundButton (Android.Content.Context context) : base (context) { }
		// SettingsFragment
		public bool Checked { get; set; }
		// SettingsFragment
		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		// SettingsFragment
		public class CheckedChangeEventArgs : EventArgs
		{
			// SettingsFragment
			public bool IsChecked { get; private set; }
		}
	}

	// SettingsFragment
	public class ToggleButton : CompoundButton
	{
		public ToggleButton (Android.Content.Context context) : base (context) { }
	}
}

namespace Android.Text
{
	// CustomTypefaceSpan
	public class TextPaint : Java.Lang.Object
	{
		// CustomTypefaceSpan
		public Android.Graphics.Typeface SetTypeface (Android.Graphics.Typeface typeface) { throw new NotImplementedException (); }
	}
}

namespace Android.Text.Style
{
	// CustomTypefaceSpan
	public class TypefaceSpan : Java.Lang.Object
	{
		// CustomTypefaceSpan
		public TypefaceSpan (string family) { }
		// CustomTypefaceSpan
		public virtual void UpdateDrawState (Android.Text.TextPaint ds) { }
		// CustomTypefaceSpan
		public virtual void UpdateMeasureState (Android.Text.TextPaint paint) { }
	}
}

namespace Android.Support.V4.App
{
	// NavigationExtensions, AlertFragment
	public class FragmentManager : Java.Lang.Object
	{
		// NavigationExtensions
		public int BackStackEntryCount { get { throw new NotImplementedException (); } }
		// NavigationExtensions
		public IBackStackEntry GetBackStackEntryAt (int index) { throw new NotImplementedException (); }
		// NavigationExtensions
		public Fragment FindFragmentByTag (string tag) { throw new NotImplementedException (); }
		// NavigationExtensions
		public FragmentTransaction BeginTransaction () { throw new NotImplementedException (); }

		// NavigationExtensions
		public interface IBackStackEntry
		{
			// NavigationExtensions
			string Name { get; }
		}
	}

	// NavigationExtensions
	public class FragmentTransaction : Java.Lang.Object
	{
		// NavigationExtensions
		public FragmentTransaction Add (int containerViewId, Fragment fragment, string tag) { throw new NotImplementedException (); }
		// NavigationExtensions
		public FragmentTransaction AddToBackStack (string name) { throw new NotImplementedException (); }
		// NavigationExtensions
		public int CommitAllowingStateLoss () { throw new NotImplementedException (); }
	}

	// AlertFragment
	public class DialogFragment : Fragment
	{
		// AlertFragment
		public bool Cancelable { get; set; }
		// AlertFragment
		public void Show (FragmentManager manager, string tag) { }
		// AlertFragment
		public virtual void Dismiss () { }
		// AlertFragment
		public virtual void DismissAllowingStateLoss () { }
	}
}

namespace Com.FortySevenDeg.SwipeListView
{
	// OpenCloseHidingListener, RefreshSwipeListView
	public class SwipeListView : Android.Views.ViewGroup
	{
		// RefreshSwipeListView
		public SwipeListView (Android.Content.Context context, Android.Util.IAttributeSet attrs) : base (context, attrs) { }
		// OpenCloseHidingListener, RefreshSwipeListView
		public int FirstVisiblePosition { get { throw new NotImplementedException (); } }
		// RefreshSwipeListView
		public virtual bool OnTouchEvent (Android.Views.MotionEvent e) { throw new NotImplementedException (); }
	}

	// OpenCloseHidingListener
	public class BaseSwipeListViewListener : Java.Lang.Object
	{
		// OpenCloseHidingListener
		public virtual void OnStartOpen (int position, int action, bool right) { }
		// OpenCloseHidingListener
		public virtual void OnClosed (int position, bool fromRight) { }
		// OpenCloseHidingListener
		public virtual void OnClickFrontView (int position) { }
	}
}

namespace Squareup.Picasso
{
	// PicExt
	public class Picasso : Java.Lang.Object
	{
		// PicExt.Default
		public static Picasso With (Android.Content.Context context) { throw new NotImplementedException (); }
	}

	// PicExt.ScaleHeight
	public class RequestCreator : Java.Lang.Object
	{
		// PicExt.ScaleHeight
		public RequestCreator Resize (int targetWidth, int targetHeight) { throw new NotImplementedException (); }
	}
}

namespace SolviRia
{
	static class ShimA
	{
		extension (Android.Support.V4.App.Fragment fragment)
		{
			// NavigationExtensions, AlertFragment, WebViewFragment, SettingsFragment
			public Android.Support.V4.App.FragmentActivity Activity { get { throw new NotImplementedException (); } }
			// NavigationFragment
			public bool IsAdded { get { throw new NotImplementedException (); } }
		}

		extension (Android.Support.V4.App.FragmentActivity activity)
		{
			// NavigationExtensions, AlertFragment
			public Android.Support.V4.App.FragmentManager SupportFragmentManager { get { throw new NotImplementedException (); } }
		}

		extension (Android.Views.View view)
		{
			// KeyboardLayoutListener
			public Android.Views.View RootView { get { throw new NotImplementedException (); } }
			// KeyboardLayoutListener
			public int Height { get { throw new NotImplementedException (); } }
			// KeyboardLayoutListener
			public void GetWindowVisibleDisplayFrame (Android.Graphics.Rect outRect) { throw new NotImplementedException (); }
		}

		extension (Android.Graphics.Rect rect)
		{
			// KeyboardLayoutListener
			public int Height () { throw new NotImplementedException (); }
		}

		extension (Android.Webkit.WebView webView)
		{
			// WebViewFragment
			public void LoadData (string data, string mimeType, string encoding) { throw new NotImplementedException (); }
		}
	}

	public partial class Resource
	{
		public partial class Id
		{
			// NavigationExtensions (and MainActivity)
			public const int container = 0;
			// AlertFragment
			public const int alert_image = 0;
			// SettingsFragment
			public const int settings_tracking_label = 0;
			// SettingsFragment
			public const int settings_tracking_switch = 0;
		}
	}
}
