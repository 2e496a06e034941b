using Android.Support.V4.App;

namespace SolviRia
{
	public static class NavigationExtensions
	{
		/// <summary>
		/// The navigation screen on top: the last pushed NavigationFragment, or null while only the
		/// root shows. Fragments hosted inside a screen use it to reach their screen.
		/// </summary>
		public static NavigationFragment GetNavigationFragment (this Fragment fragment)
		{
			if (fragment.Activity == null)
				return null;

			var manager = fragment.Activity.SupportFragmentManager;
			for (int i = manager.BackStackEntryCount - 1; i >= 0; i--) {
				var navigationFragment = manager.FindFragmentByTag (manager.GetBackStackEntryAt (i).Name) as NavigationFragment;
				if (navigationFragment != null)
					return navigationFragment;
			}
			return null;
		}

		/// <summary>
		/// Pushes next over the screen on top: its view goes into the activity's container and the
		/// back-stack entry is named with its tag, which MainActivity's back handling looks it up by.
		/// The covered screen is paused and stays so until next is popped; next resumes once the
		/// transaction has run.
		/// </summary>
		public static void NavigateToNextFragment (this Fragment fragment, Fragment next, string tag)
		{
			var covered = fragment.GetNavigationFragment () ?? fragment as NavigationFragment;
			if (covered != null) {
				// Paused while its gate is still open, then shut until next is gone.
				covered.TriggerPause ();
				covered.CoveredBy = next;
				covered.Condition = false;
			}

			var nextNavigationFragment = next as NavigationFragment;
			if (nextNavigationFragment != null)
				nextNavigationFragment.CoveredBy = null;

			var transaction = fragment.Activity.SupportFragmentManager.BeginTransaction ();
			transaction.Add (Resource.Id.container, next, tag);
			transaction.AddToBackStack (tag);
			transaction.CommitAllowingStateLoss ();
		}
	}
}
