// Stand-in for the Android support library v4 (fragments), apart from the binding pieces in 002.
using System;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
	public class Fragment : Java.Lang.Object
	{
		public Fragment () { }

		public Fragment (IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) { }

		public View View { get; internal set; }

		public virtual void OnCreate (Bundle savedInstanceState) { }

		public virtual View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return null;
		}

		public virtual void OnResume () { }

		public virtual void OnPause () { }

		public virtual void OnHiddenChanged (bool hidden) { }

		public virtual void OnDestroyView () { }

		public virtual void OnDestroy () { }
	}

	public class FragmentActivity : Android.App.Activity
	{
		public FragmentActivity () { }

		public FragmentActivity (IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
