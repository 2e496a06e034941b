using System;
using Android.Runtime;
using Raldano.Common.UI;

namespace SolviRia
{
	/// <summary>
	/// A screen that is pushed over the one before it (NavigateToNextFragment) and slid out again by
	/// MainActivity's back handling. Screens built with a condition resume only while no pushed
	/// screen covers them.
	/// </summary>
	public abstract class NavigationFragment : ResumableFragment
	{
		public NavigationFragment (bool hasResume) : base (hasResume)
		{
			DoTrack = true;
		}

		public NavigationFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The screen pushed over this one; set by NavigateToNextFragment.
		/// </summary>
		internal Android.Support.V4.App.Fragment CoveredBy { get; set; }

		/// <summary>
		/// The gate stays shut while the screen pushed over this one is still added, so the
		/// activity's own resume leaves a covered screen paused. Once that screen is popped,
		/// MainActivity calls OnResume here and the gate opens again.
		/// </summary>
		public override void OnResume ()
		{
			Condition = CoveredBy == null || !CoveredBy.IsAdded;
			base.OnResume ();
		}
	}
}
