using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Com.FortySevenDeg.SwipeListView;
using PullToRefresharp.Android.Widget;
using Raldano.Common.UI;

namespace SolviRia
{
	/// <summary>
	/// A swipe list that refreshes when pulled, as PullToRefresharp's lists do: pulled down from its
	/// top and let go, it raises RefreshActivated; the owner reloads and calls OnRefreshCompleted.
	/// </summary>
	public class RefreshSwipeListView : SwipeListView, IPullToRefresharpView
	{
		float pullStartY = -1;
		bool refreshing;

		public RefreshSwipeListView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}

		public event EventHandler RefreshActivated;

		/// <summary>
		/// Until then another pull does nothing.
		/// </summary>
		public void OnRefreshCompleted ()
		{
			refreshing = false;
		}

		public override bool OnTouchEvent (MotionEvent e)
		{
			switch (e.Action) {
			case MotionEventActions.Down:
				// A pull starts only on a list showing its first row.
				pullStartY = FirstVisiblePosition == 0 ? e.GetY () : -1;
				break;
			case MotionEventActions.Up:
				if (pullStartY >= 0 && !refreshing && e.GetY () - pullStartY > UIUtils.ToDip (80, this)) {
					refreshing = true;
					if (RefreshActivated != null)
						RefreshActivated (this, EventArgs.Empty);
				}
				pullStartY = -1;
				break;
			}
			return base.OnTouchEvent (e);
		}
	}
}
