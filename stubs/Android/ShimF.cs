// Shim of helper F: the smallest declarations of V's members that F's code needs before V's land (the lead deletes this file at the merge).
using System;
using System.Runtime.CompilerServices;
using Android.Views;

namespace Android.Views
{
	public static class LayoutInflaterShimF
	{
		static readonly ConditionalWeakTable<LayoutInflater, object> managers = new ConditionalWeakTable<LayoutInflater, object> ();

		static Func<LayoutInflater, string, int, string, ViewGroup, View> fragmentTag;

		extension (LayoutInflater)
		{
			// F needs: the hook V's inflater calls for <fragment> (inflater, android:name, android:id, android:tag, parent) -> the fragment's view.
			public static Func<LayoutInflater, string, int, string, ViewGroup, View> FragmentTag {
				get { return fragmentTag; }
				set { fragmentTag = value; }
			}
		}

		extension (LayoutInflater inflater)
		{
			// F needs: the manager that hosts <fragment> tags met by this inflater (a fragment's, set before its OnCreateView).
			public object FragmentManager {
				get {
					object manager;
					return managers.TryGetValue (inflater, out manager) ? manager : null;
				}
				set { managers.AddOrUpdate (inflater, value); }
			}
		}
	}
}

namespace Android.Views.InputMethods
{
	// F needs: the input method service Context.GetSystemService (Context.InputMethodService) gives.
	public class InputMethodManager : Java.Lang.Object
	{
		internal static readonly InputMethodManager Instance = new InputMethodManager ();
	}
}

namespace Android.Util
{
	// F needs: the metrics Resources.DisplayMetrics gives (new DisplayMetrics (): density 2, 720 x 1280).
	public class DisplayMetrics : Java.Lang.Object
	{
	}
}

namespace Android.Views
{
	// F needs: Activity.Window, an activity's window (V's holds the decor, the action-bar container and the content frame).
	public class Window : Java.Lang.Object
	{
		// F needs: the content frame's id, android.R.id.content.
		internal const int ContentId = 0x01020002;

		// F needs: the decor of a new window: a FrameLayout whose child 0 is a vertical LinearLayout holding the action-bar container and the content frame.
		internal Window (Android.Content.Context context)
		{
			var decor = new Android.Widget.FrameLayout (context);
			var column = new Android.Widget.LinearLayout (context);
			ActionBarContainer = new Android.Widget.FrameLayout (context);
			Content = new Android.Widget.FrameLayout (context) { Id = ContentId };
			column.AddView (ActionBarContainer);
			column.AddView (Content);
			decor.AddView (column);
			DecorView = decor;
		}

		// F needs: Activity.FindViewById, MainActivity.SetContentViewWithWrapper.
		public View DecorView { get; private set; }

		// F needs: ActionBar.SetCustomView puts the custom view here.
		internal Android.Widget.FrameLayout ActionBarContainer { get; private set; }

		// F needs: Activity.SetContentView fills it.
		internal Android.Widget.FrameLayout Content { get; private set; }
	}
}
