using System;
using Android.Runtime;

namespace SolviRia
{
	/// <summary>
	/// The screen at the bottom of the navigation: MainActivity adds it without a back-stack entry,
	/// and every other screen is pushed over it.
	/// </summary>
	public abstract class NavigationRootFragment : NavigationFragment
	{
		public NavigationRootFragment () : base (true)
		{
		}

		public NavigationRootFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
