/*
 * Lets managed code call a Java object that implements the animator listener interface but has no
 * managed peer, and lets Java call back into managed implementations of it. The constructor checks
 * the handle against the interface class, then keeps a global reference to the object's own class;
 * ThresholdClass reports it, method IDs are looked up in it, and Dispose releases it. Each
 * callback works both ways: the public method calls into Java through a method ID looked up on
 * first use, and the static n_ method, wrapped in a delegate built once by its Get…Handler, turns
 * JNI handles into managed objects and calls the interface method.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Support.V4.View {

	/// <summary>
	/// Wraps a Java animation listener that has no managed peer, so managed code can call it. Named
	/// by the Register attribute on the interface.
	/// </summary>
	[global::Android.Runtime.Register ("android/support/v4/view/ViewPropertyAnimatorListener", DoNotGenerateAcw=true)]
	internal class IViewPropertyAnimatorListenerInvoker : global::Java.Lang.Object, IViewPropertyAnimatorListener {

		/// <summary>
		/// Binds the interface's JNI name to this class; java_class_ref, taken from it, is the
		/// interface class and is used only by Validate.
		/// </summary>
		static readonly JniPeerMembers _members = new JniPeerMembers ("android/support/v4/view/ViewPropertyAnimatorListener", typeof (IViewPropertyAnimatorListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Per instance, so the threshold is the wrapped object's concrete class rather than the
		/// shared interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference owned by this instance: created in the constructor, deleted in Dispose,
		/// zero afterwards.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// transfer states whether the caller's handle passes to the returned wrapper or stays with
		/// the caller.
		/// </summary>
		public static IViewPropertyAnimatorListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IViewPropertyAnimatorListener> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument to the base constructor, so a wrong handle throws
		/// InvalidCastException, naming the object's actual Java class, before the base class takes
		/// ownership of it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "android.support.v4.view.ViewPropertyAnimatorListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check keeps a second Dispose from deleting the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IViewPropertyAnimatorListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, valid only during the current JNI call; it
			// is promoted to a global one, then the local one is freed so it does not fill the
			// local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Held in a static field so one delegate is built, shared and kept alive for every
		/// callback.
		/// </summary>
		static Delegate cb_onAnimationCancel_Landroid_view_View_;
		static Delegate GetOnAnimationCancel_Landroid_view_View_Handler ()
		{
			if (cb_onAnimationCancel_Landroid_view_View_ == null)
				cb_onAnimationCancel_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAnimationCancel_Landroid_view_View_);
			return cb_onAnimationCancel_Landroid_view_View_;
		}

		static void n_OnAnimationCancel_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view)
		{
			// DoNotTransfer: both handles belong to the incoming JNI call, so the wrappers must
			// not take ownership of them.
			global::Android.Support.V4.View.IViewPropertyAnimatorListener __this = global::Java.Lang.Object.GetObject<global::Android.Support.V4.View.IViewPropertyAnimatorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
			__this.OnAnimationCancel (view);
		}

		/// <summary>
		/// Zero until the first call; the signature (Landroid/view/View;)V means one View argument
		/// and a void return.
		/// </summary>
		IntPtr id_onAnimationCancel_Landroid_view_View_;
		public unsafe void OnAnimationCancel (global::Android.Views.View view)
		{
			if (id_onAnimationCancel_Landroid_view_View_ == IntPtr.Zero)
				id_onAnimationCancel_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "onAnimationCancel", "(Landroid/view/View;)V");
			// One slot on the stack holds the view's reference for the call; it is freed when the
			// method returns.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (view);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onAnimationCancel_Landroid_view_View_, __args);
		}

		static Delegate cb_onAnimationEnd_Landroid_view_View_;
		static Delegate GetOnAnimationEnd_Landroid_view_View_Handler ()
		{
			if (cb_onAnimationEnd_Landroid_view_View_ == null)
				cb_onAnimationEnd_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAnimationEnd_Landroid_view_View_);
			return cb_onAnimationEnd_Landroid_view_View_;
		}

		static void n_OnAnimationEnd_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view)
		{
			global::Android.Support.V4.View.IViewPropertyAnimatorListener __this = global::Java.Lang.Object.GetObject<global::Android.Support.V4.View.IViewPropertyAnimatorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
			__this.OnAnimationEnd (view);
		}

		IntPtr id_onAnimationEnd_Landroid_view_View_;
		/// <summary>
		/// Same lookup-once and call pattern as OnAnimationCancel, for the end callback.
		/// </summary>
		public unsafe void OnAnimationEnd (global::Android.Views.View view)
		{
			if (id_onAnimationEnd_Landroid_view_View_ == IntPtr.Zero)
				id_onAnimationEnd_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "onAnimationEnd", "(Landroid/view/View;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (view);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onAnimationEnd_Landroid_view_View_, __args);
		}

		static Delegate cb_onAnimationStart_Landroid_view_View_;
		static Delegate GetOnAnimationStart_Landroid_view_View_Handler ()
		{
			if (cb_onAnimationStart_Landroid_view_View_ == null)
				cb_onAnimationStart_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAnimationStart_Landroid_view_View_);
			return cb_onAnimationStart_Landroid_view_View_;
		}

		static void n_OnAnimationStart_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view)
		{
			global::Android.Support.V4.View.IViewPropertyAnimatorListener __this = global::Java.Lang.Object.GetObject<global::Android.Support.V4.View.IViewPropertyAnimatorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
			__this.OnAnimationStart (view);
		}

		IntPtr id_onAnimationStart_Landroid_view_View_;
		/// <summary>
		/// Same pattern again, for the start callback.
		/// </summary>
		public unsafe void OnAnimationStart (global::Android.Views.View view)
		{
			if (id_onAnimationStart_Landroid_view_View_ == IntPtr.Zero)
				id_onAnimationStart_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "onAnimationStart", "(Landroid/view/View;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (view);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onAnimationStart_Landroid_view_View_, __args);
		}
	}
}
