/*
 * Exposes a Java banner view class to C# by wrapping a Java peer object. A shared static member
 * table, _members, ties the Java class to this type, and every constructor and method reaches JNI
 * through it. Construction either adopts an existing Java handle or creates a new Java object from
 * a Context and an optional attribute set. The two loader-view methods work in both directions: C#
 * calls are forwarded into Java through the member table, while Java calls reach C# through lazily
 * cached delegates that look up the managed object and call its override.
 */
using Android.Runtime;

namespace Com.Galrelio.Android.Library{

	[global::Android.Runtime.RegisterAttribute ("com/galrelio/android/library/SASBannerView", DoNotGenerateAcw=true)]
	public class SASBannerView : global::Com.Galrelio.Android.Library.UI.SASAdView {

		/// <summary>
		/// The Java class name here must match the one in RegisterAttribute above, since all JNI
		/// lookups in this class go through this table.
		/// </summary>
		internal static readonly Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/galrelio/android/library/SASBannerView", typeof (SASBannerView));

		internal static global::System.IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and the managed type this wrapper
		/// is bound to, and both are read from _members.
		/// </summary>
		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; transfer says whether
		/// this wrapper takes over the passed JNI reference.
		/// </summary>
		protected SASBannerView (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.RegisterAttribute (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe SASBannerView (global::Android.Content.Context p0)
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Landroid/content/Context;)V";

			// A nonzero handle means a Java peer is already attached, so creating a second Java
			// object is skipped.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
			// A null Context is passed to Java as a null reference (IntPtr.Zero).
			__args [0] = new Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Creation is split in two. SetHandle with TransferLocalRef hands the new object's
			// local reference to this wrapper, which then owns it, before FinishCreateInstance
			// completes construction with the same arguments.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		[global::Android.Runtime.RegisterAttribute (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe SASBannerView (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1)
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";

			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [2];
			__args [0] = new Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The attribute set may also be null and is passed the same way.
			__args [1] = new Java.Interop.JniArgumentValue ((p1 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		static global::System.Delegate cb_installLoaderView_Landroid_view_View_;

		static global::System.Delegate GetInstallLoaderView_Landroid_view_View_Handler ()
		{
			// The delegate is built on the first request and reused afterwards; Java calls to
			// installLoaderView are routed through it to n_InstallLoaderView_Landroid_view_View_.
			if (cb_installLoaderView_Landroid_view_View_ == null)
				cb_installLoaderView_Landroid_view_View_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_InstallLoaderView_Landroid_view_View_);
			return cb_installLoaderView_Landroid_view_View_;
		}

		static void n_InstallLoaderView_Landroid_view_View_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			// Both handles come from Java and are wrapped with DoNotTransfer, so the caller keeps
			// the JNI references; the call then goes to the managed, possibly overridden,
			// InstallLoaderView.
			var __this = global::Java.Lang.Object.GetObject<SASBannerView> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.InstallLoaderView (p0);
		}

		[global::Android.Runtime.RegisterAttribute ("installLoaderView", "(Landroid/view/View;)V", "GetInstallLoaderView_Landroid_view_View_Handler")]
		public override unsafe void InstallLoaderView (global::Android.Views.View p0)
		{
			const string __id = "installLoaderView.(Landroid/view/View;)V";
			Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
			__args [0] = new Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Invokes Java installLoaderView through JNI with the view's handle, or a null
			// reference if p0 is null.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static global::System.Delegate cb_removeLoaderView_Landroid_view_View_;

		static global::System.Delegate GetRemoveLoaderView_Landroid_view_View_Handler ()
		{
			// Same lazy caching as the install handler, for removeLoaderView.
			if (cb_removeLoaderView_Landroid_view_View_ == null)
				cb_removeLoaderView_Landroid_view_View_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_RemoveLoaderView_Landroid_view_View_);
			return cb_removeLoaderView_Landroid_view_View_;
		}

		static void n_RemoveLoaderView_Landroid_view_View_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<SASBannerView> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.RemoveLoaderView (p0);
		}

		[global::Android.Runtime.RegisterAttribute ("removeLoaderView", "(Landroid/view/View;)V", "GetRemoveLoaderView_Landroid_view_View_Handler")]
		public override unsafe void RemoveLoaderView (global::Android.Views.View p0)
		{
			const string __id = "removeLoaderView.(Landroid/view/View;)V";
			Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
			__args [0] = new Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Mirrors InstallLoaderView, forwarding to Java removeLoaderView.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

	}
}
