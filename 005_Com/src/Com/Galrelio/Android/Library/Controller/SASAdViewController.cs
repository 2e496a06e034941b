/*
 * Wraps a Java controller class so that managed code can call its methods through JNI, and so that
 * Java can call back into managed overrides. Each Java method has two paths: a public virtual
 * method that packs its arguments into a JniArgumentValue array and invokes the Java method by a
 * "name.signature" id, and a static n_ callback whose delegate getter is named in the Register
 * attribute so Java can reach a managed subclass's override. All lookups go through the one static
 * _members table. Three properties read and write Java instance fields directly instead of calling
 * methods.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Galrelio.Android.Library.Controller {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galrelio.android.library.controller']/class[@name='SASAdViewController']"
	[global::Android.Runtime.Register ("com/galrelio/android/library/controller/SASAdViewController", DoNotGenerateAcw=true)]
	public class SASAdViewController : global::Java.Lang.Object {
		/// <summary>
		/// Shared peer table that ties the Java class path to this managed type; every method call
		/// and field access below resolves through it by an id string of the form name plus JNI
		/// signature, such as "vibrate.(Landroid/content/Context;)V", so these strings must match
		/// the Java declarations exactly.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/galrelio/android/library/controller/SASAdViewController", typeof (SASAdViewController));

		/// <summary>
		/// Points at the Java class for this type, not at java.lang.Object.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object the same table, so base-class operations on this object
		/// use this class's Java type rather than java.lang.Object's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, reports the Java class and managed type this wrapper binds,
		/// which the base runtime uses when deciding how to dispatch calls for this object.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, such as one handed over from Java; transfer
		/// states whether this wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected SASAdViewController (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galrelio.android.library.controller']/class[@name='SASAdViewController']/constructor[@name='SASAdViewController' and count(parameter)=1 and parameter[1][@type='com.galrelio.android.library.ui.SASAdView']]"
		[Register (".ctor", "(Lcom/galrelio/android/library/ui/SASAdView;)V", "")]
		public unsafe SASAdViewController (global::Com.Galrelio.Android.Library.UI.SASAdView p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java peer is already attached to this object, for example because Java created
			// the object and the runtime is activating its managed side, a second Java instance
			// must not be constructed.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Lcom/galrelio/android/library/ui/SASAdView;)V";
			try {
				// One slot for the single SASAdView argument; a null view is sent as a zero
				// handle, which Java receives as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Passing the runtime type rather than typeof(SASAdViewController) lets a managed
				// subclass get a Java instance of its own matching class; the returned local
				// reference is then taken over by SetHandle.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs after SetHandle so that the Java constructor executes with this wrapper
				// already bound to its handle.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of isPendingLoadAd; it is built on the first
		/// request and kept in the static field so later requests reuse the same instance and it
		/// stays reachable.
		/// </summary>
		static Delegate cb_isPendingLoadAd;
		static Delegate GetIsPendingLoadAdHandler ()
		{
			// No lock guards this check, so concurrent first requests may each build a delegate;
			// whichever is assigned last is the one kept.
			if (cb_isPendingLoadAd == null)
				cb_isPendingLoadAd = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsPendingLoadAd);
			return cb_isPendingLoadAd;
		}

		/// <summary>
		/// Entry point when Java calls isPendingLoadAd on an object with a managed override: it
		/// finds the managed wrapper for native__this without taking ownership of that reference,
		/// then reads the virtual property so the subclass's version answers.
		/// </summary>
		static bool n_IsPendingLoadAd (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<SASAdViewController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsPendingLoadAd;
		}

		public unsafe virtual bool IsPendingLoadAd {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller']/class[@name='SASAdViewController']/method[@name='isPendingLoadAd' and count(parameter)=0]"
			[Register ("isPendingLoadAd", "()Z", "GetIsPendingLoadAdHandler")]
			get {
				// The getter calls Java with a null argument pointer because the method takes no
				// parameters; Z in the signature means the Java boolean result is returned as-is.
				const string __id = "isPendingLoadAd.()Z";
				try {
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_disableListeners;
		static Delegate GetDisableListenersHandler ()
		{
			if (cb_disableListeners == null)
				cb_disableListeners = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DisableListeners);
			return cb_disableListeners;
		}

		/// <summary>
		/// Java-side entry for disableListeners; resolving the wrapper and calling the virtual
		/// method routes the call to any managed override.
		/// </summary>
		static void n_DisableListeners (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<SASAdViewController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisableListeners ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller']/class[@name='SASAdViewController']/method[@name='disableListeners' and count(parameter)=0]"
		[Register ("disableListeners", "()V", "GetDisableListenersHandler")]
		public unsafe virtual void DisableListeners ()
		{
			// No arguments are needed, so the call passes null for the argument array and returns
			// nothing.
			const string __id = "disableListeners.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_displayAd_Lcom_galrelio_android_library_model_SASAdElement_;
		static Delegate GetDisplayAd_Lcom_galrelio_android_library_model_SASAdElement_Handler ()
		{
			if (cb_displayAd_Lcom_galrelio_android_library_model_SASAdElement_ == null)
				cb_displayAd_Lcom_galrelio_android_library_model_SASAdElement_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_DisplayAd_Lcom_galrelio_android_library_model_SASAdElement_);
			return cb_displayAd_Lcom_galrelio_android_library_model_SASAdElement_;
		}

		/// <summary>
		/// Java-side entry for displayAd: both the controller and the SASAdElement handle are
		/// turned into managed wrappers, and a zero element handle becomes null before the virtual
		/// DisplayAd is called.
		/// </summary>
		static bool n_DisplayAd_Lcom_galrelio_android_library_model_SASAdElement_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<SASAdViewController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Model.SASAdElement> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.DisplayAd (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller']/class[@name='SASAdViewController']/method[@name='displayAd' and count(parameter)=1 and parameter[1][@type='com.galrelio.android.library.model.SASAdElement']]"
		[Register ("displayAd", "(Lcom/galrelio/android/library/model/SASAdElement;)Z", "GetDisplayAd_Lcom_galrelio_android_library_model_SASAdElement_Handler")]
		public unsafe virtual bool DisplayAd (global::Com.Galrelio.Android.Library.Model.SASAdElement p0)
		{
			// Sends the element as its Java handle, or a zero handle when null, and returns the
			// Java method's boolean result unchanged.
			const string __id = "displayAd.(Lcom/galrelio/android/library/model/SASAdElement;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_enableListeners;
		static Delegate GetEnableListenersHandler ()
		{
			if (cb_enableListeners == null)
				cb_enableListeners = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_EnableListeners);
			return cb_enableListeners;
		}

		/// <summary>
		/// Java-side entry for enableListeners, mirroring the disableListeners path.
		/// </summary>
		static void n_EnableListeners (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<SASAdViewController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EnableListeners ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller']/class[@name='SASAdViewController']/method[@name='enableListeners' and count(parameter)=0]"
		[Register ("enableListeners", "()V", "GetEnableListenersHandler")]
		public unsafe virtual void EnableListeners ()
		{
			// Calls Java enableListeners with no arguments; nothing here tracks whether listeners
			// were already enabled.
			const string __id = "enableListeners.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_loadAd_ILjava_lang_String_ILjava_lang_String_ZLcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ILorg_json_JSONObject_Z;
		static Delegate GetLoadAd_ILjava_lang_String_ILjava_lang_String_ZLcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ILorg_json_JSONObject_ZHandler ()
		{
			if (cb_loadAd_ILjava_lang_String_ILjava_lang_String_ZLcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ILorg_json_JSONObject_Z == null)
				cb_loadAd_ILjava_lang_String_ILjava_lang_String_ZLcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ILorg_json_JSONObject_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, int, IntPtr, bool, IntPtr, int, IntPtr, bool>) n_LoadAd_ILjava_lang_String_ILjava_lang_String_ZLcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ILorg_json_JSONObject_Z);
			return cb_loadAd_ILjava_lang_String_ILjava_lang_String_ZLcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ILorg_json_JSONObject_Z;
		}

		/// <summary>
		/// Java-side entry for the nine-argument loadAd: the two Java strings become managed
		/// strings, the handler and JSON object are wrapped without taking ownership, and the ints
		/// and booleans arrive by value, all passed on in the same order p0 through p8.
		/// </summary>
		static void n_LoadAd_ILjava_lang_String_ILjava_lang_String_ZLcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ILorg_json_JSONObject_Z (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, IntPtr native_p3, bool p4, IntPtr native_p5, int p6, IntPtr native_p7, bool p8)
		{
			var __this = global::Java.Lang.Object.GetObject<SASAdViewController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			var p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			var p5 = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler> (native_p5, JniHandleOwnership.DoNotTransfer);
			var p7 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p7, JniHandleOwnership.DoNotTransfer);
			__this.LoadAd (p0, p1, p2, p3, p4, p5, p6, p7, p8);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller']/class[@name='SASAdViewController']/method[@name='loadAd' and count(parameter)=9 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='boolean'] and parameter[6][@type='com.galrelio.android.library.ui.SASAdView.AdResponseHandler'] and parameter[7][@type='int'] and parameter[8][@type='org.json.JSONObject'] and parameter[9][@type='boolean']]"
		[Register ("loadAd", "(ILjava/lang/String;ILjava/lang/String;ZLcom/galrelio/android/library/ui/SASAdView$AdResponseHandler;ILorg/json/JSONObject;Z)V", "GetLoadAd_ILjava_lang_String_ILjava_lang_String_ZLcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ILorg_json_JSONObject_ZHandler")]
		public unsafe virtual void LoadAd (int p0, string p1, int p2, string p3, bool p4, global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler p5, int p6, global::Org.Json.JSONObject p7, bool p8)
		{
			// Nine parameters in Java order (int, String, int, String, boolean, handler, int,
			// JSONObject, boolean); changing one requires updating both this id and the Register
			// attribute's signature.
			const string __id = "loadAd.(ILjava/lang/String;ILjava/lang/String;ZLcom/galrelio/android/library/ui/SASAdView$AdResponseHandler;ILorg/json/JSONObject;Z)V";
			// Both Java strings are created as local references before the try, so the finally
			// block can always release them; a null managed string yields a zero handle, which
			// Java receives as null.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			try {
				// Slots must follow the signature order: for example, slot 5 carries the response
				// handler's handle and slot 7 the JSON object's, each replaced by a zero handle
				// when null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [9];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (native_p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue ((p5 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
				__args [6] = new JniArgumentValue (p6);
				__args [7] = new JniArgumentValue ((p7 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p7).Handle);
				__args [8] = new JniArgumentValue (p8);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deleting the two string references after the call stops local references from
				// piling up when loadAd is called many times from the same native frame.
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p3);
			}
		}

		static Delegate cb_playSound_Landroid_content_Context_;
		static Delegate GetPlaySound_Landroid_content_Context_Handler ()
		{
			if (cb_playSound_Landroid_content_Context_ == null)
				cb_playSound_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_PlaySound_Landroid_content_Context_);
			return cb_playSound_Landroid_content_Context_;
		}

		/// <summary>
		/// Java-side entry for playSound: the Context handle is wrapped as a managed Context, null
		/// when the handle is zero, and passed to the virtual method.
		/// </summary>
		static void n_PlaySound_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<SASAdViewController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PlaySound (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller']/class[@name='SASAdViewController']/method[@name='playSound' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("playSound", "(Landroid/content/Context;)V", "GetPlaySound_Landroid_content_Context_Handler")]
		public unsafe virtual void PlaySound (global::Android.Content.Context p0)
		{
			// Sends the Context's handle, or a zero handle for null, to Java playSound; the call
			// returns no result.
			const string __id = "playSound.(Landroid/content/Context;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_releasePendingLoadAd;
		static Delegate GetReleasePendingLoadAdHandler ()
		{
			if (cb_releasePendingLoadAd == null)
				cb_releasePendingLoadAd = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ReleasePendingLoadAd);
			return cb_releasePendingLoadAd;
		}

		/// <summary>
		/// Java-side entry for releasePendingLoadAd, resolving the wrapper and calling the virtual
		/// method.
		/// </summary>
		static void n_ReleasePendingLoadAd (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<SASAdViewController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ReleasePendingLoadAd ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller']/class[@name='SASAdViewController']/method[@name='releasePendingLoadAd' and count(parameter)=0]"
		[Register ("releasePendingLoadAd", "()V", "GetReleasePendingLoadAdHandler")]
		public unsafe virtual void ReleasePendingLoadAd ()
		{
			// Calls Java releasePendingLoadAd with no arguments; any pending state lives on the
			// Java object, not in this wrapper.
			const string __id = "releasePendingLoadAd.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_setPendingLoadAdCount_I;
		static Delegate GetSetPendingLoadAdCount_IHandler ()
		{
			if (cb_setPendingLoadAdCount_I == null)
				cb_setPendingLoadAdCount_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetPendingLoadAdCount_I);
			return cb_setPendingLoadAdCount_I;
		}

		/// <summary>
		/// Java-side entry for setPendingLoadAdCount; the int arrives by value and is forwarded
		/// unchanged.
		/// </summary>
		static void n_SetPendingLoadAdCount_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<SASAdViewController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetPendingLoadAdCount (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller']/class[@name='SASAdViewController']/method[@name='setPendingLoadAdCount' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setPendingLoadAdCount", "(I)V", "GetSetPendingLoadAdCount_IHandler")]
		public unsafe virtual void SetPendingLoadAdCount (int p0)
		{
			// The count is passed through exactly as given, with no range check on the managed
			// side, so zero or negative values reach Java as they are.
			const string __id = "setPendingLoadAdCount.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_vibrate_Landroid_content_Context_;
		static Delegate GetVibrate_Landroid_content_Context_Handler ()
		{
			if (cb_vibrate_Landroid_content_Context_ == null)
				cb_vibrate_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Vibrate_Landroid_content_Context_);
			return cb_vibrate_Landroid_content_Context_;
		}

		/// <summary>
		/// Java-side entry for vibrate, wrapping the Context handle the same way playSound does.
		/// </summary>
		static void n_Vibrate_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<SASAdViewController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Vibrate (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller']/class[@name='SASAdViewController']/method[@name='vibrate' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("vibrate", "(Landroid/content/Context;)V", "GetVibrate_Landroid_content_Context_Handler")]
		public unsafe virtual void Vibrate (global::Android.Content.Context p0)
		{
			// Sends the Context's handle, or a zero handle for null, to Java vibrate.
			const string __id = "vibrate.(Landroid/content/Context;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galrelio.android.library.controller']/class[@name='SASAdViewController']/field[@name='mMRAIDController']"
		[Register ("mMRAIDController")]
		public global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDController MMRAIDController {
			// Reads the Java field directly, not through a getter method, and wraps the returned
			// local reference with TransferLocalRef so the wrapper takes ownership of it; an unset
			// field gives null.
			get { return global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDController> (_members.InstanceFields.GetObjectValue ("mMRAIDController.Lcom/galrelio/android/library/controller/mraid/SASMRAIDController;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// A local reference to the new value, or a zero handle for null, is made for the
				// write and deleted afterwards; the Java field keeps its own reference, so
				// deleting the local one does not clear the field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try { _members.InstanceFields.SetValue ("mMRAIDController.Lcom/galrelio/android/library/controller/mraid/SASMRAIDController;", this, new JniObjectReference (native_value));} finally { JNIEnv.DeleteLocalRef (native_value); }
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galrelio.android.library.controller']/class[@name='SASAdViewController']/field[@name='mMRAIDSensorController']"
		[Register ("mMRAIDSensorController")]
		public global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController MMRAIDSensorController {
			// Same direct field access as MMRAIDController, for the sensor controller field.
			get { return global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController> (_members.InstanceFields.GetObjectValue ("mMRAIDSensorController.Lcom/galrelio/android/library/controller/mraid/SASMRAIDSensorController;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// Same local-reference write pattern as the other field setters; the temporary
				// reference is released even if the write throws.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try { _members.InstanceFields.SetValue ("mMRAIDSensorController.Lcom/galrelio/android/library/controller/mraid/SASMRAIDSensorController;", this, new JniObjectReference (native_value));} finally { JNIEnv.DeleteLocalRef (native_value); }
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galrelio.android.library.controller']/class[@name='SASAdViewController']/field[@name='mMRAIDVideoController']"
		[Register ("mMRAIDVideoController")]
		public global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDVideoController MMRAIDVideoController {
			// Same direct field access as MMRAIDController, for the video controller field.
			get { return global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDVideoController> (_members.InstanceFields.GetObjectValue ("mMRAIDVideoController.Lcom/galrelio/android/library/controller/mraid/SASMRAIDVideoController;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// Writes the video controller field through a temporary local reference that is
				// always released in the finally block.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try { _members.InstanceFields.SetValue ("mMRAIDVideoController.Lcom/galrelio/android/library/controller/mraid/SASMRAIDVideoController;", this, new JniObjectReference (native_value));} finally { JNIEnv.DeleteLocalRef (native_value); }
			}
		}

	}
}
