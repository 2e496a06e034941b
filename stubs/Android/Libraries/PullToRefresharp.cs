// Stand-in for PullToRefresharp: the contract of a view that refreshes when pulled down from its top.
using System;

namespace PullToRefresharp.Android.Widget
{
	public interface IPullToRefresharpView
	{
		/// <summary>Raised when the user pulls the view down and lets go; the owner then reloads its content.</summary>
		event EventHandler RefreshActivated;

		/// <summary>Called by the owner when the reload is done; until then another pull does nothing.</summary>
		void OnRefreshCompleted ();
	}
}
