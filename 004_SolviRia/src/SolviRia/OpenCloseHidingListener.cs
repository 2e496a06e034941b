using System;
using Android.Views;
using Com.FortySevenDeg.SwipeListView;

namespace SolviRia
{
	/// <summary>
	/// Shows a row's back view only while the row is swiped open, and hides it again when the row
	/// closes, so it never shows through the front. Taps on a row's front are passed on with the
	/// row's list position (the header rows counted).
	/// </summary>
	public class OpenCloseHidingListener : BaseSwipeListViewListener
	{
		readonly SwipeListView listView;
		readonly int backViewId;

		public event Action<int> FrontClicked;

		public OpenCloseHidingListener (SwipeListView listView, int backViewId)
		{
			this.listView = listView;
			this.backViewId = backViewId;
		}

		public override void OnStartOpen (int position, int action, bool right)
		{
			SetBackViewVisibility (position, ViewStates.Visible);
		}

		public override void OnClosed (int position, bool fromRight)
		{
			SetBackViewVisibility (position, ViewStates.Invisible);
		}

		public override void OnClickFrontView (int position)
		{
			if (FrontClicked != null)
				FrontClicked (position);
		}

		void SetBackViewVisibility (int position, ViewStates visibility)
		{
			var row = listView.GetChildAt (position - listView.FirstVisiblePosition);
			var backView = row != null ? row.FindViewById (backViewId) : null;
			if (backView != null)
				backView.Visibility = visibility;
		}
	}
}
