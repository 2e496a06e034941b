/*
 * Exposes a Java sensor-controller class to managed code through JNI: each member builds a
 * "name.signature" key, looks up the matching Java method in the shared _members table, and
 * invokes it on the Java object this wrapper holds a handle to. For each Java method there is also
 * a static n_ callback and a getter that builds its delegate once. The getter's name appears in
 * that method's Register attribute, so that when a managed subclass overrides the member, calls
 * made on the Java side reach the override. A static Java string field is read and written through
 * the same table. The constructor creates the Java object from an ad view and attaches its handle
 * before any other member is used; any order among the later calls is up to the Java class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Galrelio.Android.Library.Controller.Mraid
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galrelio.android.library.controller.mraid']/class[@name='SASMRAIDSensorController']"
	[global::Android.Runtime.Register ("com/galrelio/android/library/controller/mraid/SASMRAIDSensorController", DoNotGenerateAcw=true)]
	public class SASMRAIDSensorController : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galrelio.android.library.controller.mraid']/class[@name='SASMRAIDSensorController']/field[@name='MRAID_SENSOR_JS_NAME']"
		[Register ("MRAID_SENSOR_JS_NAME")]
		public static string MraidSensorJsName {
			get {
				// GetString copies the Java string into a managed string. TransferLocalRef means
				// GetString releases the local reference that reading the field made, and a null
				// field gives a null string.
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("MRAID_SENSOR_JS_NAME.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			// NewString makes a Java string and a local reference to it. SetValue stores the
			// string in the static field, and the field then keeps the string alive on the Java
			// side. The local reference is therefore deleted in finally, even when SetValue
			// throws, so local references don't pile up across repeated sets.
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.StaticFields.SetValue ("MRAID_SENSOR_JS_NAME.Ljava/lang/String;", new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// One table shared by every instance, bound to the Java class path and to this managed
		/// type. Every field, constructor and method key used below, such as "getHeading.()F", is
		/// resolved against it, so each key must match the Java name and JNI signature exactly.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/galrelio/android/library/controller/mraid/SASMRAIDSensorController", typeof (SASMRAIDSensorController));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the same table, for code that needs the
		/// class reference itself instead of a wrapped call.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared table to the Java.Lang.Object base, so the base's helpers resolve
		/// members against this class and not the root object class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares against this class and ThresholdType below to tell a direct
		/// instance from a managed subclass when it chooses between virtual and non-virtual Java
		/// calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type the table was built for. An instance whose runtime type differs from it
		/// is treated as a subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists, for example when
		/// GetObject in an n_ callback needs a managed peer. transfer says whether this wrapper
		/// takes over the given reference or leaves it with the caller.
		/// </summary>
		protected SASMRAIDSensorController (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galrelio.android.library.controller.mraid']/class[@name='SASMRAIDSensorController']/constructor[@name='SASMRAIDSensorController' and count(parameter)=1 and parameter[1][@type='com.galrelio.android.library.ui.SASAdView']]"
		[Register (".ctor", "(Lcom/galrelio/android/library/ui/SASAdView;)V", "")]
		public unsafe SASMRAIDSensorController (global::Com.Galrelio.Android.Library.UI.SASAdView p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already set when the Java object was created first and the runtime is
			// now building this managed peer for it. Returning here keeps a second Java object
			// from being made.
			if (Handle != IntPtr.Zero)
				return;

			   // Must match the Java constructor that takes one ad view and returns void (V).
			   const string __id = "(Lcom/galrelio/android/library/ui/SASAdView;)V";
			try {
				// Room for the single constructor argument, allocated on the stack for this call
				// only.
				var __args = stackalloc JniArgumentValue [1];
				// A null ad view is passed to Java as a null reference. Otherwise the wrapper's
				// current handle is passed, so p0 must not be disposed before this call.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// For an exact SASMRAIDSensorController, this calls the Java constructor with this
				// signature. For a managed subclass, it creates the Java type registered for
				// this.GetType() with the same signature, so the Java object matches the managed
				// type.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
				// Takes over the returned local reference. From here on, Handle is non-zero, and
				// every member below can call into Java.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Must come after SetHandle. It receives the same key and arguments, which lets
				// the creation started above complete against the now-attached peer.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the Java getHeading callback, built on first request and then reused. The
		/// other cb_ fields below follow the same pattern for their own methods.
		/// </summary>
		static Delegate cb_getHeading;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Heading. The runtime calls it when it registers
		/// native methods for a managed subclass, so Java's getHeading can be routed to
		/// n_GetHeading.
		/// </summary>
		static Delegate GetGetHeadingHandler ()
		{
			if (cb_getHeading == null)
				cb_getHeading = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetHeading);
			return cb_getHeading;
		}

		/// <summary>
		/// Runs when Java calls getHeading on an object whose managed type overrides Heading.
		/// GetObject finds or creates the managed peer for native__this. DoNotTransfer leaves the
		/// reference with JNI, which owns it for the duration of the call.
		/// </summary>
		static float n_GetHeading (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reading the virtual property runs the managed override, and its float goes back to
			// Java as the return value.
			return __this.Heading;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller.mraid']/class[@name='SASMRAIDSensorController']/method[@name='getHeading' and count(parameter)=0]"
		public virtual unsafe float Heading {
			// Binds the getter to Java's getHeading, which takes no arguments and returns a float
			// (F), and to the handler getter above.
			[Register ("getHeading", "()F", "GetGetHeadingHandler")]
			get {
				const string __id = "getHeading.()F";
				try {
					// A direct instance gets a normal virtual Java call. For a subclass, the base
					// implementation is called non-virtually, so a subclass override that reads
					// base.Heading doesn't bounce back through n_GetHeading into itself forever.
					return _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_isTrackingHeading;
#pragma warning disable 0169
		static Delegate GetIsTrackingHeadingHandler ()
		{
			if (cb_isTrackingHeading == null)
				cb_isTrackingHeading = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTrackingHeading);
			return cb_isTrackingHeading;
		}

		/// <summary>
		/// Java-to-managed entry for isTrackingHeading. The bool result is returned to Java as a
		/// JNI boolean.
		/// </summary>
		static bool n_IsTrackingHeading (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsTrackingHeading;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller.mraid']/class[@name='SASMRAIDSensorController']/method[@name='isTrackingHeading' and count(parameter)=0]"
		public virtual unsafe bool IsTrackingHeading {
			// Z is the JNI code for boolean. Java must have an isTrackingHeading method with no
			// arguments, or resolving the key fails at the first read.
			[Register ("isTrackingHeading", "()Z", "GetIsTrackingHeadingHandler")]
			get {
				const string __id = "isTrackingHeading.()Z";
				try {
					// Calls Java on every read. Nothing is cached on the managed side, so the
					// value always reflects the Java object's current answer.
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_isTrackingShake;
#pragma warning disable 0169
		static Delegate GetIsTrackingShakeHandler ()
		{
			if (cb_isTrackingShake == null)
				cb_isTrackingShake = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTrackingShake);
			return cb_isTrackingShake;
		}

		/// <summary>
		/// Entry from Java for isTrackingShake. It resolves the peer the same way as n_GetHeading
		/// and then reads the possibly overridden property.
		/// </summary>
		static bool n_IsTrackingShake (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsTrackingShake;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller.mraid']/class[@name='SASMRAIDSensorController']/method[@name='isTrackingShake' and count(parameter)=0]"
		public virtual unsafe bool IsTrackingShake {
			[Register ("isTrackingShake", "()Z", "GetIsTrackingShakeHandler")]
			get {
				const string __id = "isTrackingShake.()Z";
				try {
					// Boolean Java call, dispatched virtually or non-virtually by the same rule as
					// Heading.
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_isTrackingTilt;
#pragma warning disable 0169
		static Delegate GetIsTrackingTiltHandler ()
		{
			if (cb_isTrackingTilt == null)
				cb_isTrackingTilt = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTrackingTilt);
			return cb_isTrackingTilt;
		}

		/// <summary>
		/// Entry from Java for isTrackingTilt. The managed override's result becomes the JNI return
		/// value.
		/// </summary>
		static bool n_IsTrackingTilt (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsTrackingTilt;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller.mraid']/class[@name='SASMRAIDSensorController']/method[@name='isTrackingTilt' and count(parameter)=0]"
		public virtual unsafe bool IsTrackingTilt {
			[Register ("isTrackingTilt", "()Z", "GetIsTrackingTiltHandler")]
			get {
				const string __id = "isTrackingTilt.()Z";
				try {
					// Each read asks the Java object again; two reads can differ if the Java state
					// changes between them.
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getTilt;
#pragma warning disable 0169
		static Delegate GetGetTiltHandler ()
		{
			if (cb_getTilt == null)
				cb_getTilt = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTilt);
			return cb_getTilt;
		}

		/// <summary>
		/// Entry from Java for getTilt. Unlike the float and bool callbacks, this one must turn the
		/// managed string into a Java object before returning it.
		/// </summary>
		static IntPtr n_GetTilt (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString makes a new Java string and hands its local reference back to Java as the
			// return value. A null Tilt goes back as a null reference.
			return JNIEnv.NewString (__this.Tilt);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller.mraid']/class[@name='SASMRAIDSensorController']/method[@name='getTilt' and count(parameter)=0]"
		public virtual unsafe string Tilt {
			// Binds the getter to Java's getTilt, which takes no arguments and returns
			// java.lang.String.
			[Register ("getTilt", "()Ljava/lang/String;", "GetGetTiltHandler")]
			get {
				const string __id = "getTilt.()Ljava/lang/String;";
				try {
					// The object call returns a reference, not a primitive value, so the Java
					// string has to be converted before it can be returned.
					return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_disableListeners;
#pragma warning disable 0169
		static Delegate GetDisableListenersHandler ()
		{
			if (cb_disableListeners == null)
				cb_disableListeners = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DisableListeners);
			return cb_disableListeners;
		}

		/// <summary>
		/// Entry from Java for disableListeners. It returns nothing, so the override only runs for
		/// its effects.
		/// </summary>
		static void n_DisableListeners (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisableListeners ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller.mraid']/class[@name='SASMRAIDSensorController']/method[@name='disableListeners' and count(parameter)=0]"
		[Register ("disableListeners", "()V", "GetDisableListenersHandler")]
		public virtual unsafe void DisableListeners ()
		{
			const string __id = "disableListeners.()V";
			try {
				// Void call with no arguments (null argument pointer), dispatched virtually or
				// non-virtually by the same rule as Heading.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_enableListeners;
#pragma warning disable 0169
		static Delegate GetEnableListenersHandler ()
		{
			if (cb_enableListeners == null)
				cb_enableListeners = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_EnableListeners);
			return cb_enableListeners;
		}

		/// <summary>
		/// Entry from Java for enableListeners, forwarding to the possibly overridden managed
		/// method.
		/// </summary>
		static void n_EnableListeners (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EnableListeners ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller.mraid']/class[@name='SASMRAIDSensorController']/method[@name='enableListeners' and count(parameter)=0]"
		[Register ("enableListeners", "()V", "GetEnableListenersHandler")]
		public virtual unsafe void EnableListeners ()
		{
			const string __id = "enableListeners.()V";
			try {
				// Forwards to Java's enableListeners; any exception thrown on the Java side
				// propagates out of this call.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_init;
#pragma warning disable 0169
		static Delegate GetInitHandler ()
		{
			if (cb_init == null)
				cb_init = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Init);
			return cb_init;
		}

		/// <summary>
		/// Entry from Java for init, resolving the managed peer without taking over the JNI
		/// reference.
		/// </summary>
		static void n_Init (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Init ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller.mraid']/class[@name='SASMRAIDSensorController']/method[@name='init' and count(parameter)=0]"
		[Register ("init", "()V", "GetInitHandler")]
		public virtual unsafe void Init ()
		{
			const string __id = "init.()V";
			try {
				// Forwards to Java's init, which takes no arguments and returns void.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_onHeadingChange_F;
#pragma warning disable 0169
		static Delegate GetOnHeadingChange_FHandler ()
		{
			if (cb_onHeadingChange_F == null)
				cb_onHeadingChange_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_OnHeadingChange_F);
			return cb_onHeadingChange_F;
		}

		/// <summary>
		/// Entry from Java for onHeadingChange. The Java float arrives unchanged as p0 and is
		/// passed to the override.
		/// </summary>
		static void n_OnHeadingChange_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnHeadingChange (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller.mraid']/class[@name='SASMRAIDSensorController']/method[@name='onHeadingChange' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("onHeadingChange", "(F)V", "GetOnHeadingChange_FHandler")]
		public virtual unsafe void OnHeadingChange (float p0)
		{
			const string __id = "onHeadingChange.(F)V";
			try {
				// One float argument, wrapped in a JniArgumentValue so it matches the (F) in the
				// signature.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// A subclass that overrides OnHeadingChange and calls the base reaches the Java
				// implementation here, non-virtually.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_onShake;
#pragma warning disable 0169
		static Delegate GetOnShakeHandler ()
		{
			if (cb_onShake == null)
				cb_onShake = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnShake);
			return cb_onShake;
		}

		/// <summary>
		/// Entry from Java for onShake, which carries no sensor values.
		/// </summary>
		static void n_OnShake (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnShake ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller.mraid']/class[@name='SASMRAIDSensorController']/method[@name='onShake' and count(parameter)=0]"
		[Register ("onShake", "()V", "GetOnShakeHandler")]
		public virtual unsafe void OnShake ()
		{
			const string __id = "onShake.()V";
			try {
				// No-argument void call into Java's onShake.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_onTilt_FFF;
#pragma warning disable 0169
		static Delegate GetOnTilt_FFFHandler ()
		{
			if (cb_onTilt_FFF == null)
				cb_onTilt_FFF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float, float>) n_OnTilt_FFF);
			return cb_onTilt_FFF;
		}

		/// <summary>
		/// Entry from Java for onTilt. The three floats keep their Java order as p0, p1 and p2.
		/// </summary>
		static void n_OnTilt_FFF (IntPtr jnienv, IntPtr native__this, float p0, float p1, float p2)
		{
			global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnTilt (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller.mraid']/class[@name='SASMRAIDSensorController']/method[@name='onTilt' and count(parameter)=3 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='float']]"
		[Register ("onTilt", "(FFF)V", "GetOnTilt_FFFHandler")]
		public virtual unsafe void OnTilt (float p0, float p1, float p2)
		{
			const string __id = "onTilt.(FFF)V";
			try {
				// Three float slots that line up with (FFF)V. Swapping two assignments would
				// silently pass the values to the wrong Java parameters, because all three share
				// one type.
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_startHeadingListener;
#pragma warning disable 0169
		static Delegate GetStartHeadingListenerHandler ()
		{
			if (cb_startHeadingListener == null)
				cb_startHeadingListener = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartHeadingListener);
			return cb_startHeadingListener;
		}

		/// <summary>
		/// Entry from Java for startHeadingListener, forwarding to the managed method.
		/// </summary>
		static void n_StartHeadingListener (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartHeadingListener ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller.mraid']/class[@name='SASMRAIDSensorController']/method[@name='startHeadingListener' and count(parameter)=0]"
		[Register ("startHeadingListener", "()V", "GetStartHeadingListenerHandler")]
		public virtual unsafe void StartHeadingListener ()
		{
			const string __id = "startHeadingListener.()V";
			try {
				// Calls Java's startHeadingListener. It pairs with StopHeadingListener below.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_startShakeListener;
#pragma warning disable 0169
		static Delegate GetStartShakeListenerHandler ()
		{
			if (cb_startShakeListener == null)
				cb_startShakeListener = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartShakeListener);
			return cb_startShakeListener;
		}

		/// <summary>
		/// Entry from Java for startShakeListener.
		/// </summary>
		static void n_StartShakeListener (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartShakeListener ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller.mraid']/class[@name='SASMRAIDSensorController']/method[@name='startShakeListener' and count(parameter)=0]"
		[Register ("startShakeListener", "()V", "GetStartShakeListenerHandler")]
		public virtual unsafe void StartShakeListener ()
		{
			const string __id = "startShakeListener.()V";
			try {
				// Calls Java's startShakeListener. It pairs with StopShakeListener.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_startTiltListener;
#pragma warning disable 0169
		static Delegate GetStartTiltListenerHandler ()
		{
			if (cb_startTiltListener == null)
				cb_startTiltListener = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartTiltListener);
			return cb_startTiltListener;
		}

		/// <summary>
		/// Entry from Java for startTiltListener.
		/// </summary>
		static void n_StartTiltListener (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartTiltListener ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller.mraid']/class[@name='SASMRAIDSensorController']/method[@name='startTiltListener' and count(parameter)=0]"
		[Register ("startTiltListener", "()V", "GetStartTiltListenerHandler")]
		public virtual unsafe void StartTiltListener ()
		{
			const string __id = "startTiltListener.()V";
			try {
				// Calls Java's startTiltListener. It pairs with StopTiltListener.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_stopHeadingListener;
#pragma warning disable 0169
		static Delegate GetStopHeadingListenerHandler ()
		{
			if (cb_stopHeadingListener == null)
				cb_stopHeadingListener = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopHeadingListener);
			return cb_stopHeadingListener;
		}

		/// <summary>
		/// Entry from Java for stopHeadingListener, resolving the peer without taking over the
		/// reference.
		/// </summary>
		static void n_StopHeadingListener (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopHeadingListener ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller.mraid']/class[@name='SASMRAIDSensorController']/method[@name='stopHeadingListener' and count(parameter)=0]"
		[Register ("stopHeadingListener", "()V", "GetStopHeadingListenerHandler")]
		public virtual unsafe void StopHeadingListener ()
		{
			const string __id = "stopHeadingListener.()V";
			try {
				// Calls Java's stopHeadingListener, dispatched virtually or non-virtually by the
				// same rule as Heading.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_stopShakeListener;
#pragma warning disable 0169
		static Delegate GetStopShakeListenerHandler ()
		{
			if (cb_stopShakeListener == null)
				cb_stopShakeListener = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopShakeListener);
			return cb_stopShakeListener;
		}

		/// <summary>
		/// Entry from Java for stopShakeListener.
		/// </summary>
		static void n_StopShakeListener (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopShakeListener ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller.mraid']/class[@name='SASMRAIDSensorController']/method[@name='stopShakeListener' and count(parameter)=0]"
		[Register ("stopShakeListener", "()V", "GetStopShakeListenerHandler")]
		public virtual unsafe void StopShakeListener ()
		{
			const string __id = "stopShakeListener.()V";
			try {
				// Calls Java's stopShakeListener; no arguments are passed.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_stopTiltListener;
#pragma warning disable 0169
		static Delegate GetStopTiltListenerHandler ()
		{
			if (cb_stopTiltListener == null)
				cb_stopTiltListener = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopTiltListener);
			return cb_stopTiltListener;
		}

		/// <summary>
		/// Entry from Java for stopTiltListener, forwarding to the possibly overridden managed
		/// method.
		/// </summary>
		static void n_StopTiltListener (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.Mraid.SASMRAIDSensorController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopTiltListener ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.controller.mraid']/class[@name='SASMRAIDSensorController']/method[@name='stopTiltListener' and count(parameter)=0]"
		[Register ("stopTiltListener", "()V", "GetStopTiltListenerHandler")]
		public virtual unsafe void StopTiltListener ()
		{
			const string __id = "stopTiltListener.()V";
			try {
				// Calls Java's stopTiltListener. A Java exception surfaces here as a managed
				// exception.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

	}
}
