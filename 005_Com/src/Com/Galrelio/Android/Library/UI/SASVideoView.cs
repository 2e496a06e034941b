/*
 * Binds a Java VideoView subclass so an existing Java object can be wrapped, and binds its nested
 * visibility listener interface in both directions. The interface's Register attribute names the
 * invoker class, so a Java listener that reaches C# is wrapped in an invoker, whose
 * OnVideoViewVisibilityChanged calls the Java method through JNI. A call from Java into a C#
 * implementation enters through the static n_ callback, whose delegate the handler getter builds
 * once and caches. Each invoker holds a global reference to its wrapped object's class from
 * construction until Dispose.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Galrelio.Android.Library.UI {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASVideoView']"
	[global::Android.Runtime.Register ("com/galrelio/android/library/ui/SASVideoView", DoNotGenerateAcw=true)]
	public class SASVideoView : global::Android.Widget.VideoView {

		/// <summary>
		/// The JNI class name must match the Register attribute; the MRAID video controller
		/// listens to a view of this class.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/galrelio/android/library/ui/SASVideoView", typeof (SASVideoView));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, such as the value of a field read from Java.
		/// </summary>
		protected SASVideoView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.galrelio.android.library.ui']/interface[@name='SASVideoView.OnVideoViewVisibilityChanged']"
		[global::Android.Runtime.Register ("com/galrelio/android/library/ui/SASVideoView$OnVideoViewVisibilityChanged", DoNotGenerateAcw=true)]
		internal class IOnVideoViewVisibilityChangedInvoker : global::Java.Lang.Object, global::Com.Galrelio.Android.Library.UI.SASVideoView.IOnVideoViewVisibilityChanged {
			/// <summary>
			/// Global reference to the runtime class of the wrapped Java object, against which the
			/// method ID is looked up. It is released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// The interface's own class, shared by all invokers and read from the static members;
			/// Validate uses it to check the type, and Dispose does not release it.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// This is the wrapped object's runtime class, not the interface class, so it can
			/// differ for each invoker.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public static global::Com.Galrelio.Android.Library.UI.SASVideoView.IOnVideoViewVisibilityChanged GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASVideoView.IOnVideoViewVisibilityChanged> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor, so an object that does not implement the interface
			/// throws InvalidCastException before any wrapper is built.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.galrelio.android.library.ui.SASVideoView.OnVideoViewVisibilityChanged"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Zeroing the field after deleting the reference keeps a second Dispose from
				// deleting the same global reference twice.
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnVideoViewVisibilityChangedInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// A local reference is valid only within the current JNI frame, so it is promoted
				// to a global reference and the local one is freed at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onVideoViewVisibilityChanged_I;
			static Delegate GetOnVideoViewVisibilityChanged_IHandler ()
			{
				// Kept in a static field, so the delegate is built once and stays referenced while
				// Java can still call it.
				if (cb_onVideoViewVisibilityChanged_I == null)
					cb_onVideoViewVisibilityChanged_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnVideoViewVisibilityChanged_I);
				return cb_onVideoViewVisibilityChanged_I;
			}

			/// <summary>
			/// Runs when Java reports a visibility change to a listener written in C#.
			/// </summary>
			static void n_OnVideoViewVisibilityChanged_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// DoNotTransfer leaves the reference with the Java caller, and the call then goes
				// to the managed implementation.
				global::Com.Galrelio.Android.Library.UI.SASVideoView.IOnVideoViewVisibilityChanged __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASVideoView.IOnVideoViewVisibilityChanged> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnVideoViewVisibilityChanged (p0);
			}

			IntPtr id_onVideoViewVisibilityChanged_I;
			public unsafe void OnVideoViewVisibilityChanged (int p0)
			{
				// The method ID is looked up against class_ref on this invoker's first call and
				// reused afterwards; "(I)V" means one int argument and a void return.
				if (id_onVideoViewVisibilityChanged_I == IntPtr.Zero)
					id_onVideoViewVisibilityChanged_I = JNIEnv.GetMethodID (class_ref, "onVideoViewVisibilityChanged", "(I)V");
				// One stack slot holds the single int argument, so no heap memory is allocated for
				// the call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_onVideoViewVisibilityChanged_I, __args);
			}

			/// <summary>
			/// The $ in the name marks the nested Java interface, and both java_class_ref and
			/// JniPeerMembers read this object.
			/// </summary>
			internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/galrelio/android/library/ui/SASVideoView$OnVideoViewVisibilityChanged", typeof (IOnVideoViewVisibilityChangedInvoker));
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.galrelio.android.library.ui']/interface[@name='SASVideoView.OnVideoViewVisibilityChanged']"
		[global::Android.Runtime.Register ("com/galrelio/android/library/ui/SASVideoView$OnVideoViewVisibilityChanged", "", "Com.Galrelio.Android.Library.UI.SASVideoView/IOnVideoViewVisibilityChangedInvoker")]
		public interface IOnVideoViewVisibilityChanged : global::Android.Runtime.IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/interface[@name='SASVideoView.OnVideoViewVisibilityChanged']/method[@name='onVideoViewVisibilityChanged' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("onVideoViewVisibilityChanged", "(I)V", "GetOnVideoViewVisibilityChanged_IHandler:Com.Galrelio.Android.Library.UI.SASVideoView/IOnVideoViewVisibilityChangedInvoker, GalreLioDroid")]
			void OnVideoViewVisibilityChanged (int p0);
		}
	}
}
