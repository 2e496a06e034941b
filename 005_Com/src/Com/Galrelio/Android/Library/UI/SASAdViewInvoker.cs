/*
 * Wraps existing Java SASAdView objects so managed code can call them. Each override packs its
 * View argument into a one-slot JNI argument array on the stack. It then calls the Java method by
 * name and signature through the member table that every instance of this class shares.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Galrelio.Android.Library.UI {
	[global::Android.Runtime.RegisterAttribute ("com/galrelio/android/library/ui/SASAdView", DoNotGenerateAcw=true)]

	internal class SASAdViewInvoker : global::Com.Galrelio.Android.Library.UI.SASAdView {


		/// <summary>
		/// The transfer value tells the base constructor how to treat the incoming JNI reference
		/// handle.
		/// </summary>
		public SASAdViewInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Caches Java method lookups for this type, keyed by name and signature strings.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/galrelio/android/library/ui/SASAdView", typeof (SASAdViewInvoker));

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		[global::Android.Runtime.RegisterAttribute ("installLoaderView", "(Landroid/view/View;)V", "GetInstallLoaderView_Landroid_view_View_Handler")]
		public override unsafe void InstallLoaderView (global::Android.Views.View p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null view is sent as IntPtr.Zero, so the Java method receives null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Dispatches on the Java object's runtime class, so that class's own
				// installLoaderView runs.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("installLoaderView.(Landroid/view/View;)V", this, __args);
			} finally {
			}
		}

		[global::Android.Runtime.RegisterAttribute ("removeLoaderView", "(Landroid/view/View;)V", "GetRemoveLoaderView_Landroid_view_View_Handler")]
		public override unsafe void RemoveLoaderView (global::Android.Views.View p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Same argument packing and dispatch as InstallLoaderView, but for
				// removeLoaderView.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("removeLoaderView.(Landroid/view/View;)V", this, __args);
			} finally {
			}
		}
	}
}
