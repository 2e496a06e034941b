// Stand-in for the C# port of 47 Degrees' SwipeListView: a list whose rows hold a back view under a front
// view; a swipe slides the front view aside and reveals the back view, and a listener hears of it.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Xamarin.NineOldAndroids.Animations;
using Xamarin.NineOldAndroids.Views;

namespace Com.FortySevenDeg.SwipeListView
{
	/// <summary>Hears what happens to the rows of a swipe list; positions are list positions, header rows counted.</summary>
	public class BaseSwipeListViewListener : Java.Lang.Object
	{
		public virtual void OnOpened (int position, bool toRight) { }

		public virtual void OnClosed (int position, bool fromRight) { }

		public virtual void OnListChanged () { }

		public virtual void OnStartOpen (int position, int action, bool right) { }

		public virtual void OnClickFrontView (int position) { }

		public virtual void OnDismiss (int[] reverseSortedPositions) { }

		/// <summary>The swipe mode of the row, or SWIPE_MODE_DEFAULT for the list's.</summary>
		public virtual int OnChangeSwipeMode (int position)
		{
			return SwipeListView.SWIPE_MODE_DEFAULT;
		}
	}

	/// <summary>
	/// A list whose rows can be swiped open. The front and back views of a row are those with the ids the
	/// layout gives in swipeFrontView and swipeBackView (or the ids swipelist_frontview and
	/// swipelist_backview); a row whose layout names neither has its back view first and its front view
	/// last. With swiping on, a tap on a closed row's front goes to the listener, not to ItemClick.
	/// </summary>
	public class SwipeListView : ListView
	{
		public const int SWIPE_MODE_DEFAULT = -1;
		public const int SWIPE_MODE_NONE = 0;
		const int SWIPE_MODE_BOTH = 1;
		const int SWIPE_MODE_RIGHT = 2;
		const int SWIPE_MODE_LEFT = 3;
		const int SWIPE_ACTION_REVEAL = 0;
		// The animation time of a swipe, Android's short animation time (ms).
		const long AnimationTime = 200;

		readonly IAttributeSet attrs;
		readonly SwipeObserver observer;
		readonly HashSet<int> opened = new HashSet<int> ();
		readonly HashSet<int> openedRight = new HashSet<int> ();
		int swipeMode = SWIPE_MODE_BOTH;
		int frontViewId = -1, backViewId = -1;
		IListAdapter swipeAdapter;
		BaseSwipeListViewListener listener;

		public SwipeListView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			this.attrs = attrs;
			observer = new SwipeObserver (this);
		}

		/// <summary>The adapter of the rows; a change of its data closes every row and tells the listener.</summary>
		public IListAdapter SwipeAdapter {
			get { return swipeAdapter; }
			set {
				if (swipeAdapter != null)
					swipeAdapter.UnregisterDataSetObserver (observer);
				swipeAdapter = value;
				Adapter = value;
				ResetItems ();
				if (value != null)
					value.RegisterDataSetObserver (observer);
			}
		}

		public void setSwipeMode (int swipeMode)
		{
			this.swipeMode = swipeMode;
		}

		public void setSwipeListViewListener (BaseSwipeListViewListener swipeListViewListener)
		{
			listener = swipeListViewListener;
		}

		/// <summary>Dismisses the rows chosen in choice mode; none are (the list is never put in it), so the listener hears of none.</summary>
		public void dismissSelected ()
		{
			if (listener != null)
				listener.OnDismiss (new int [0]);
		}

		/// <summary>Slides every open row shut; the listener hears OnClosed for each when it is.</summary>
		public void closeOpenedItems ()
		{
			foreach (var position in opened.OrderBy (p => p).ToArray ())
				CloseAnimate (position);
		}

		/// <summary>
		/// For the device driver: a swipe on the row at <paramref name="position"/> (header rows counted),
		/// to the left unless only swipes to the right are allowed. Unless swiping is off for it or the row
		/// is a header or already open, the listener hears OnStartOpen, the back view shows, the front view
		/// slides aside and the listener hears OnOpened.
		/// </summary>
		internal void Swipe (int position)
		{
			if (!Looper.MainLooper.IsCurrentThread) {
				Looper.MainLooper.Post (() => Swipe (position));
				return;
			}
			var adapter = Adapter;
			if (adapter == null || position < 0 || position >= adapter.Count || !adapter.IsEnabled (position) || adapter.GetItemViewType (position) < 0)
				return;
			int mode = listener == null ? SWIPE_MODE_DEFAULT : listener.OnChangeSwipeMode (position);
			if (mode == SWIPE_MODE_DEFAULT)
				mode = swipeMode;
			if (mode == SWIPE_MODE_NONE || opened.Contains (position))
				return;
			bool right = mode == SWIPE_MODE_RIGHT;
			var row = GetChildAt (position - FirstVisiblePosition);
			if (row == null)
				return;
			if (listener != null)
				listener.OnStartOpen (position, SWIPE_ACTION_REVEAL, right);
			var back = BackView (row);
			if (back != null)
				back.Visibility = ViewStates.Visible;
			Reveal (row, position, true, right);
		}

		/// <summary>A tap on a row: with swiping on, a closed row's front view takes it.</summary>
		public override bool PerformItemClick (View view, int position, long id)
		{
			var adapter = Adapter;
			var row = GetChildAt (position - FirstVisiblePosition);
			if (swipeMode != SWIPE_MODE_NONE && adapter != null && adapter.IsEnabled (position) && adapter.GetItemViewType (position) >= 0
			    && row != null && FrontView (row) != null && !opened.Contains (position)) {
				if (listener != null)
					listener.OnClickFrontView (position);
				return true;
			}
			return base.PerformItemClick (view, position, id);
		}

		void CloseAnimate (int position)
		{
			var row = GetChildAt (position - FirstVisiblePosition);
			if (row != null)
				Reveal (row, position, false, openedRight.Contains (position));
		}

		/// <summary>Slides the row's front view open (aside by the row's width) or shut, then marks the row and tells the listener.</summary>
		void Reveal (View row, int position, bool open, bool right)
		{
			Action done = () => {
				if (open) {
					opened.Add (position);
					if (right)
						openedRight.Add (position);
					else
						openedRight.Remove (position);
					if (listener != null)
						listener.OnOpened (position, right);
				} else {
					opened.Remove (position);
					openedRight.Remove (position);
					if (listener != null)
						listener.OnClosed (position, right);
				}
			};
			var front = FrontView (row);
			if (front == null) {
				done ();
				return;
			}
			float moveTo = open ? (right ? row.Width : -row.Width) : 0;
			ViewPropertyAnimator.Animate (front)
				.TranslationX (moveTo)
				.SetDuration (AnimationTime)
				.SetListener (new AnimatorEndedListenerAdapterWrapper (animator => done ()));
		}

		void ResetItems ()
		{
			opened.Clear ();
			openedRight.Clear ();
		}

		View FrontView (View row)
		{
			ReadViewIds ();
			if (frontViewId != 0)
				return row.FindViewById (frontViewId);
			var group = row as ViewGroup;
			return group != null && group.ChildCount > 1 ? group.GetChildAt (group.ChildCount - 1) : null;
		}

		View BackView (View row)
		{
			ReadViewIds ();
			if (backViewId != 0)
				return row.FindViewById (backViewId);
			var group = row as ViewGroup;
			return group != null && group.ChildCount > 1 ? group.GetChildAt (0) : null;
		}

		/// <summary>The ids of the front and back views: from the layout's attributes, else the default names; 0 when neither.</summary>
		void ReadViewIds ()
		{
			if (frontViewId >= 0)
				return;
			var resources = Context.Resources;
			var package = Context.PackageName;
			frontViewId = IdAttribute (resources, package, "swipeFrontView");
			backViewId = IdAttribute (resources, package, "swipeBackView");
			if (frontViewId == 0 || backViewId == 0) {
				frontViewId = resources.GetIdentifier ("swipelist_frontview", "id", package);
				backViewId = resources.GetIdentifier ("swipelist_backview", "id", package);
			}
			if (frontViewId == 0 || backViewId == 0)
				frontViewId = backViewId = 0;
		}

		/// <summary>The id an attribute of the layout names ("@id/x" or "@+id/x"), or 0.</summary>
		int IdAttribute (Android.Content.Res.Resources resources, string package, string name)
		{
			int attr = attrs == null ? 0 : resources.GetIdentifier (name, "attr", package);
			var value = attr == 0 ? null : attrs.GetAttributeValue (attr);
			int slash = value == null ? -1 : value.IndexOf ('/');
			if (slash < 0 || !value.StartsWith ("@", StringComparison.Ordinal))
				return 0;
			return resources.GetIdentifier (value.Substring (slash + 1), "id", package);
		}

		void OnListChanged ()
		{
			ResetItems ();
			if (listener != null)
				listener.OnListChanged ();
		}

		sealed class SwipeObserver : DataSetObserver
		{
			readonly SwipeListView list;

			public SwipeObserver (SwipeListView list)
			{
				this.list = list;
			}

			public override void OnChanged ()
			{
				list.OnListChanged ();
			}
		}
	}

	/// <summary>An animator listener that runs the action when the animation ends (or is cancelled).</summary>
	public class AnimatorEndedListenerAdapterWrapper : AnimatorListenerAdapter
	{
		readonly Action<Animator> ended;

		public AnimatorEndedListenerAdapterWrapper (Action<Animator> ended)
		{
			this.ended = ended;
		}

		public override void OnAnimationEnd (Animator animation)
		{
			ended (animation);
		}
	}
}
