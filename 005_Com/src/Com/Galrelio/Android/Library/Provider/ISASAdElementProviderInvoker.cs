/*
 * Calls loadAd on a Java ad element provider that has no managed peer, and hands calls from Java
 * on to a provider written in C#. The constructor checks the handle against the interface class.
 * It then keeps a global reference to the object's concrete class. LoadAd looks up its method ID
 * against that class on the first call and caches it per instance. Dispose releases the class
 * reference before the base class releases the object handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Galrelio.Android.Library.Provider
{
	/// <summary>
	/// Wraps a Java ad element provider that has no managed peer, so managed code can call it.
	/// Named by the Register attribute on ISASAdElementProvider.
	/// </summary>
	[global::Android.Runtime.Register ("com/galrelio/android/library/provider/SASAdElementProvider", DoNotGenerateAcw=true)]
	internal class ISASAdElementProviderInvoker : global::Java.Lang.Object, ISASAdElementProvider
	{
		/// <summary>
		/// Global reference to the runtime class of the wrapped Java object, against which the
		/// method ID is looked up. It is released in Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// The interface class comes from _members and is shared by all instances. Validate uses it
		/// only for the type check, and Dispose never deletes it, unlike class_ref.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This is the concrete class of this particular instance, so it reads zero once Dispose
		/// has run.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static ISASAdElementProvider GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ISASAdElementProvider> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Validate runs inside the base constructor's argument, before this wrapper takes over
			// the handle. A handle of the wrong type is rejected with InvalidCastException, and
			// the message names its actual Java class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.galrelio.android.library.provider.SASAdElementProvider"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// class_ref is zeroed after deletion, so a second Dispose does not delete the same
			// global reference twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISASAdElementProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that dies with the current JNI frame.
			// Promoting it to a global reference keeps it usable for later LoadAd calls, and the
			// local copy is then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_loadAd_ILjava_lang_String_ILjava_lang_String_ZLcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ILorg_json_JSONObject_;
		static Delegate GetLoadAd_ILjava_lang_String_ILjava_lang_String_ZLcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ILorg_json_JSONObject_Handler ()
		{
			// The delegate is created once and kept in a static field, so the native pointer Java
			// holds to it stays valid for as long as the type is loaded.
			if (cb_loadAd_ILjava_lang_String_ILjava_lang_String_ZLcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ILorg_json_JSONObject_ == null)
				cb_loadAd_ILjava_lang_String_ILjava_lang_String_ZLcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ILorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, int, IntPtr, bool, IntPtr, int, IntPtr>) n_LoadAd_ILjava_lang_String_ILjava_lang_String_ZLcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ILorg_json_JSONObject_);
			return cb_loadAd_ILjava_lang_String_ILjava_lang_String_ZLcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ILorg_json_JSONObject_;
		}

		/// <summary>
		/// Runs when Java asks a provider written in C# for an ad. The strings are copied and the
		/// objects are borrowed from the Java caller.
		/// </summary>
		static void n_LoadAd_ILjava_lang_String_ILjava_lang_String_ZLcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ILorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, IntPtr native_p3, bool p4, IntPtr native_p5, int p6, IntPtr native_p7)
		{
			// The provider, the handler and the JSON object are all borrowed from the Java caller,
			// hence DoNotTransfer: the wrappers must not release them.
			ISASAdElementProvider __this = global::Java.Lang.Object.GetObject<ISASAdElementProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler p5 = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler> (native_p5, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p7 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p7, JniHandleOwnership.DoNotTransfer);
			__this.LoadAd (p0, p1, p2, p3, p4, p5, p6, p7);
		}

		/// <summary>
		/// Zero means the method ID has not been looked up yet. It is cached per invoker and
		/// resolved against class_ref, not against the interface.
		/// </summary>
		IntPtr id_loadAd_ILjava_lang_String_ILjava_lang_String_ZLcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ILorg_json_JSONObject_;
		public unsafe void LoadAd (int p0, string p1, int p2, string p3, bool p4, global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler p5, int p6, global::Org.Json.JSONObject p7)
		{
			if (id_loadAd_ILjava_lang_String_ILjava_lang_String_ZLcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ILorg_json_JSONObject_ == IntPtr.Zero)
				id_loadAd_ILjava_lang_String_ILjava_lang_String_ZLcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ILorg_json_JSONObject_ = JNIEnv.GetMethodID (class_ref, "loadAd", "(ILjava/lang/String;ILjava/lang/String;ZLcom/galrelio/android/library/ui/SASAdView$AdResponseHandler;ILorg/json/JSONObject;)V");
			// The strings exist as Java strings only for this call and are freed after it.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			// There are eight slots, in the order of the JNI signature: int, String, int, String,
			// boolean, handler, int, JSONObject. Swapping two entries would hand Java values of
			// the wrong type.
			JValue* __args = stackalloc JValue [8];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (native_p3);
			__args [4] = new JValue (p4);
			// The handler and the JSON object pass as their existing handles. Only the two strings
			// were created for this call and need deleting afterwards.
			__args [5] = new JValue (p5);
			__args [6] = new JValue (p6);
			__args [7] = new JValue (p7);
			JNIEnv.CallVoidMethod (Handle, id_loadAd_ILjava_lang_String_ILjava_lang_String_ZLcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ILorg_json_JSONObject_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p3);
		}

		/// <summary>
		/// Interface-level member table. Its class path must match the Register attribute on
		/// ISASAdElementProviderInvoker.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/galrelio/android/library/provider/SASAdElementProvider", typeof (ISASAdElementProviderInvoker));
	}
}
