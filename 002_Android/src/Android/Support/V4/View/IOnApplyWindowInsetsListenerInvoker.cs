/*
 * Lets C# and Java call each other through the OnApplyWindowInsetsListener interface. A call from
 * C# goes through OnApplyWindowInsets, which finds the Java method id on the object's class and
 * invokes it over JNI. A call from Java enters the static n_ callback, whose delegate is built
 * once and kept. The constructor checks the handle and keeps a global reference to its class,
 * which Dispose releases.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Support.V4.View {

	/// <summary>
	/// Wraps a Java object that implements OnApplyWindowInsetsListener and has no managed peer, so
	/// managed code can call it. Named by the Register attribute on the interface.
	/// </summary>
	[global::Android.Runtime.Register ("android/support/v4/view/OnApplyWindowInsetsListener", DoNotGenerateAcw=true)]
	internal class IOnApplyWindowInsetsListenerInvoker : global::Java.Lang.Object, IOnApplyWindowInsetsListener {

		/// <summary>
		/// Resolves the interface's members by its JNI name; one instance serves every wrapper.
		/// </summary>
		static readonly JniPeerMembers _members = new JniPeerMembers ("android/support/v4/view/OnApplyWindowInsetsListener", typeof (IOnApplyWindowInsetsListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// A global reference to the wrapped object's own class, taken in the constructor and freed
		/// in Dispose; method ids are looked up on it.
		/// </summary>
		IntPtr class_ref;

		public static IOnApplyWindowInsetsListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IOnApplyWindowInsetsListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Validate runs before the base constructor, so a handle whose object doesn't
			// implement the interface throws before any wrapper is made.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "android.support.v4.view.OnApplyWindowInsetsListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check and the reset keep a second Dispose from deleting the same global
			// reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IOnApplyWindowInsetsListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives a local reference that is valid only during the current native
			// call. It becomes a global one so it lasts as long as the wrapper, and then the local
			// one is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onApplyWindowInsets_Landroid_view_View_Landroid_support_v4_view_WindowInsetsCompat_;
		static Delegate GetOnApplyWindowInsets_Landroid_view_View_Landroid_support_v4_view_WindowInsetsCompat_Handler ()
		{
			if (cb_onApplyWindowInsets_Landroid_view_View_Landroid_support_v4_view_WindowInsetsCompat_ == null)
				cb_onApplyWindowInsets_Landroid_view_View_Landroid_support_v4_view_WindowInsetsCompat_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnApplyWindowInsets_Landroid_view_View_Landroid_support_v4_view_WindowInsetsCompat_);
			return cb_onApplyWindowInsets_Landroid_view_View_Landroid_support_v4_view_WindowInsetsCompat_;
		}

		/// <summary>
		/// Java calls this on a listener written in C#. Both arguments are borrowed, and the
		/// returned insets go back as a new local reference.
		/// </summary>
		static IntPtr n_OnApplyWindowInsets_Landroid_view_View_Landroid_support_v4_view_WindowInsetsCompat_ (IntPtr jnienv, IntPtr native__this, IntPtr native_v, IntPtr native_insets)
		{
			// DoNotTransfer: all three references belong to the Java caller, so these wrappers
			// never delete them.
			global::Android.Support.V4.View.IOnApplyWindowInsetsListener __this = global::Java.Lang.Object.GetObject<global::Android.Support.V4.View.IOnApplyWindowInsetsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View v = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_v, JniHandleOwnership.DoNotTransfer);
			global::Android.Support.V4.View.WindowInsetsCompat insets = global::Java.Lang.Object.GetObject<global::Android.Support.V4.View.WindowInsetsCompat> (native_insets, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.OnApplyWindowInsets (v, insets));
		}

		IntPtr id_onApplyWindowInsets_Landroid_view_View_Landroid_support_v4_view_WindowInsetsCompat_;
		public unsafe global::Android.Support.V4.View.WindowInsetsCompat OnApplyWindowInsets (global::Android.Views.View v, global::Android.Support.V4.View.WindowInsetsCompat insets)
		{
			// The id is looked up once per wrapper, on the first call, by name and JNI signature.
			if (id_onApplyWindowInsets_Landroid_view_View_Landroid_support_v4_view_WindowInsetsCompat_ == IntPtr.Zero)
				id_onApplyWindowInsets_Landroid_view_View_Landroid_support_v4_view_WindowInsetsCompat_ = JNIEnv.GetMethodID (class_ref, "onApplyWindowInsets", "(Landroid/view/View;Landroid/support/v4/view/WindowInsetsCompat;)Landroid/support/v4/view/WindowInsetsCompat;");
			// The arguments sit on the stack in Java's parameter order: the view, then the insets.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (v);
			__args [1] = new JValue (insets);
			// TransferLocalRef: the returned local reference is handed to the wrapper, which frees
			// it, so none stay behind.
			return global::Java.Lang.Object.GetObject<global::Android.Support.V4.View.WindowInsetsCompat> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_onApplyWindowInsets_Landroid_view_View_Landroid_support_v4_view_WindowInsetsCompat_, __args), JniHandleOwnership.TransferLocalRef);
		}
	}
}
