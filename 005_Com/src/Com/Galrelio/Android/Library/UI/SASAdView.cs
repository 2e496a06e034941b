/*
 * Lets C# code drive a Java RelativeLayout subclass registered as SASAdView, and lets C#
 * subclasses take part in its calls. For calls going out, each property and method packs its
 * arguments into JNI values, calls the Java member through the shared static _members table, and
 * wraps any returned object as a managed peer; a group of properties instead reads and writes Java
 * instance fields directly. For calls coming in, each overridable member has a Get...Handler that
 * builds and caches a delegate to an n_ method on first use; that method finds the managed peer
 * and calls the C# member. Two nested invoker classes wrap Java objects that implement the
 * AdResponseHandler and MessageHandler interfaces.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Galrelio.Android.Library.UI
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']"
	[global::Android.Runtime.Register ("com/galrelio/android/library/ui/SASAdView", DoNotGenerateAcw=true)]
	public abstract class SASAdView : global::Android.Widget.RelativeLayout {
		/// <summary>
		/// Each cb_ field holds the delegate that one Get...Handler method builds on first use and
		/// reuses afterwards. The part after the Java name spells out the JNI parameter types, so
		/// every overload, such as each form of expand or loadAd, gets its own field. A field stays
		/// null until the runtime asks for that handler.
		/// </summary>
		static Delegate cb_getCurrentBounds;
		static Delegate cb_getCurrentLoaderView;
		static Delegate cb_getDefaultBounds;
		/// <summary>
		/// The getter and setter of one Java property need separate fields, because
		/// isEnableStateChangeEvent and setEnableStateChangeEvent are distinct Java methods, each
		/// with its own native registration.
		/// </summary>
		static Delegate cb_isEnableStateChangeEvent;
		static Delegate cb_setEnableStateChangeEvent_Z;
		static Delegate cb_getExpandParentContainer;
		static Delegate cb_setExpandParentContainer_Landroid_widget_FrameLayout_;
		static Delegate cb_getExpandParentView;
		static Delegate cb_getExpandPolicy;
		static Delegate cb_setExpandPolicy_I;
		static Delegate cb_isAdWasOpened;
		static Delegate cb_isCloseButtonVisible;
		static Delegate cb_isExpanded;
		static Delegate cb_getLoaderView;
		static Delegate cb_setLoaderView_Landroid_view_View_;
		static Delegate cb_getLocation;
		static Delegate cb_setLocation_Landroid_location_Location_;
		static Delegate cb_getNeededTopPadding;
		static Delegate cb_addCloseArea_Landroid_view_View_OnClickListener_;
		static Delegate cb_addCloseButton_Landroid_view_View_OnClickListener_;
		static Delegate cb_close;
		static Delegate cb_closeImpl;
		static Delegate cb_collapse;
		static Delegate cb_collapseImpl;
		/// <summary>
		/// The displayAndPrefetchAd fields follow the overloads' growing signatures: int, String,
		/// int, boolean, then optionally a String, an AdResponseHandler and a final int. JNI tells
		/// overloads apart only by their full signature, so sharing one field between two of them
		/// would hand one delegate to two different argument layouts.
		/// </summary>
		static Delegate cb_displayAndPrefetchAd_ILjava_lang_String_IZ;
		static Delegate cb_displayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_;
		static Delegate cb_displayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_;
		static Delegate cb_displayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_I;
		static Delegate cb_executeOnUIThread_Ljava_lang_Runnable_;
		static Delegate cb_expand_IIZ;
		static Delegate cb_expand_Ljava_lang_String_II;
		static Delegate cb_expand_Ljava_lang_String_IIZ;
		static Delegate cb_expand_Ljava_lang_String_IIZLjava_lang_String_;
		/// <summary>
		/// The longest expand signature, (Ljava/lang/String;IIIIZZZLjava/lang/String;Z)V, decodes
		/// as String, four ints, three booleans, String, boolean. That is ten parameters, which is
		/// why its delegate type lists ten values after the two leading pointers.
		/// </summary>
		static Delegate cb_expand_Ljava_lang_String_IIIIZZZLjava_lang_String_Z;
		static Delegate cb_fireStateChangeEvent_I;
		static Delegate cb_handleKeyUpEvent_ILandroid_view_KeyEvent_;
		static Delegate cb_injectJavaScript_Ljava_lang_String_;
		static Delegate cb_installLoaderView_Landroid_view_View_;
		static Delegate cb_loadAd_ILjava_lang_String_IZ;
		static Delegate cb_loadAd_ILjava_lang_String_IZLjava_lang_String_;
		static Delegate cb_loadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_;
		static Delegate cb_loadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_I;
		/// <summary>
		/// This loadAd form, ending in int then boolean, is the only overload that is protected on
		/// the C# side. It still has a cached handler, so a subclass override stays reachable from
		/// Java.
		/// </summary>
		static Delegate cb_loadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_IZ;
		static Delegate cb_onDestroy;
		static Delegate cb_open_Ljava_lang_String_;
		static Delegate cb_raiseError_Ljava_lang_String_Ljava_lang_String_;
		static Delegate cb_removeCloseButton;
		static Delegate cb_removeLoaderView_Landroid_view_View_;
		static Delegate cb_reset;
		static Delegate cb_sendJavascriptEvent_Ljava_lang_String_Ljava_util_ArrayList_;
		static Delegate cb_sendMessage_Ljava_lang_String_;
		static Delegate cb_setCoordinates_DD;
		static Delegate cb_setMessageHandler_Lcom_galrelio_android_library_ui_SASAdView_MessageHandler_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='installLoaderView' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[global::Android.Runtime.Register ("installLoaderView", "(Landroid/view/View;)V", "GetInstallLoaderView_Landroid_view_View_Handler")]
		public abstract void InstallLoaderView (global::Android.Views.View p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='removeLoaderView' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[global::Android.Runtime.Register ("removeLoaderView", "(Landroid/view/View;)V", "GetRemoveLoaderView_Landroid_view_View_Handler")]
		public abstract void RemoveLoaderView (global::Android.Views.View p0);

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/field[@name='mAdElement']"
		[global::Android.Runtime.Register ("mAdElement")]
		public global::Com.Galrelio.Android.Library.Model.SASAdElement MAdElement {
			// GetObjectValue finds the field by the "name.signature" key, here the name mAdElement
			// and a signature naming the SASAdElement class, and returns a new local reference.
			// TransferLocalRef lets GetObject take ownership of that reference and release it.
			// GetObject returns the managed peer already registered for that Java object when one
			// exists.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Model.SASAdElement> (_members.InstanceFields.GetObjectValue ("mAdElement.Lcom/galrelio/android/library/model/SASAdElement;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// ToLocalJniHandle creates a local reference to the value's Java object just for
				// the store. The Java field keeps its own strong reference, so deleting the local
				// one in the finally block does not clear the field.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mAdElement.Lcom/galrelio/android/library/model/SASAdElement;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/field[@name='mAdElementProvider']"
		[global::Android.Runtime.Register ("mAdElementProvider")]
		public global::Com.Galrelio.Android.Library.Provider.Http.SASHttpAdElementProvider MAdElementProvider {
			// Same field access pattern as MAdElement. If the signature part of the key does not
			// match the Java field's declared type, the field lookup fails at run time, not at
			// compile time.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Provider.Http.SASHttpAdElementProvider> (_members.InstanceFields.GetObjectValue ("mAdElementProvider.Lcom/galrelio/android/library/provider/http/SASHttpAdElementProvider;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					// The key string must match the Java field exactly in both name and type
					// descriptor. Renaming the C# property is harmless, but editing this string is
					// not.
					_members.InstanceFields.SetValue ("mAdElementProvider.Lcom/galrelio/android/library/provider/http/SASHttpAdElementProvider;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/field[@name='mAdViewController']"
		[global::Android.Runtime.Register ("mAdViewController")]
		public global::Com.Galrelio.Android.Library.Controller.SASAdViewController MAdViewController {
			// Reading a field, unlike calling a getter, bypasses any Java method override, so this
			// returns whatever the Java field holds at that moment.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.SASAdViewController> (_members.InstanceFields.GetObjectValue ("mAdViewController.Lcom/galrelio/android/library/controller/SASAdViewController;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					// Writing the field directly runs no Java setter logic, so any work a Java
					// setter might do alongside the assignment does not happen here.
					_members.InstanceFields.SetValue ("mAdViewController.Lcom/galrelio/android/library/controller/SASAdViewController;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/field[@name='mAdWasOpened']"
		[global::Android.Runtime.Register ("mAdWasOpened")]
		protected bool MAdWasOpened {
			get {
				// Primitive fields carry no references. The Z-typed field is read and written by
				// value, so neither accessor creates or deletes a JNI reference.
				return _members.InstanceFields.GetBooleanValue ("mAdWasOpened.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("mAdWasOpened.Z", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/field[@name='mCollapseAfterAdOpened']"
		[global::Android.Runtime.Register ("mCollapseAfterAdOpened")]
		public bool MCollapseAfterAdOpened {
			// Unlike MAdWasOpened, this field is public. Neither accessor goes through a Java
			// method, so no Java code runs on a read or a write.
			get {
				return _members.InstanceFields.GetBooleanValue ("mCollapseAfterAdOpened.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("mCollapseAfterAdOpened.Z", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/field[@name='mHttpRequestManager']"
		[global::Android.Runtime.Register ("mHttpRequestManager")]
		public global::Com.Galrelio.Android.Library.Http.SASHttpRequestManager MHttpRequestManager {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Http.SASHttpRequestManager> (_members.InstanceFields.GetObjectValue ("mHttpRequestManager.Lcom/galrelio/android/library/http/SASHttpRequestManager;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The finally block runs even if SetValue throws, so the local reference never
				// piles up in the current thread's limited JNI local reference table.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mHttpRequestManager.Lcom/galrelio/android/library/http/SASHttpRequestManager;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/field[@name='mSecondaryWebView']"
		[global::Android.Runtime.Register ("mSecondaryWebView")]
		public global::Com.Galrelio.Android.Library.UI.SASWebView MSecondaryWebView {
			// MSecondaryWebView and MWebView share the SASWebView type but are separate Java
			// fields; only the key strings keep them apart.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASWebView> (_members.InstanceFields.GetObjectValue ("mSecondaryWebView.Lcom/galrelio/android/library/ui/SASWebView;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mSecondaryWebView.Lcom/galrelio/android/library/ui/SASWebView;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/field[@name='mWebChromeClient']"
		[global::Android.Runtime.Register ("mWebChromeClient")]
		public global::Com.Galrelio.Android.Library.Controller.SASWebChromeClient MWebChromeClient {
			get {
				// Each read makes a fresh JNI call and lookup. Callers that read the field in a
				// loop get the current value each time, at the cost of one crossing per read.
				return global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.SASWebChromeClient> (_members.InstanceFields.GetObjectValue ("mWebChromeClient.Lcom/galrelio/android/library/controller/SASWebChromeClient;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mWebChromeClient.Lcom/galrelio/android/library/controller/SASWebChromeClient;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/field[@name='mWebView']"
		[global::Android.Runtime.Register ("mWebView")]
		public global::Com.Galrelio.Android.Library.UI.SASWebView MWebView {
			get {
				// GetObject<SASWebView> casts to the requested wrapper type, so the Java field's
				// runtime class must be compatible with SASWebView for the read to succeed.
				return global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASWebView> (_members.InstanceFields.GetObjectValue ("mWebView.Lcom/galrelio/android/library/ui/SASWebView;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mWebView.Lcom/galrelio/android/library/ui/SASWebView;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/field[@name='mWebViewClient']"
		[global::Android.Runtime.Register ("mWebViewClient")]
		public global::Com.Galrelio.Android.Library.Controller.SASWebViewClient MWebViewClient {
			get {
				// Same ownership rule as the other object fields: the local reference from
				// GetObjectValue belongs to the wrapper once TransferLocalRef is passed.
				return global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Controller.SASWebViewClient> (_members.InstanceFields.GetObjectValue ("mWebViewClient.Lcom/galrelio/android/library/controller/SASWebViewClient;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mWebViewClient.Lcom/galrelio/android/library/controller/SASWebViewClient;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// This is the JNI handle of the Java class itself. It is owned by _members, and callers
		/// must not delete it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Every instance returns the same static table, so class and method IDs are looked up once
		/// per class and shared.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares the instance against this class to decide between a virtual call
		/// and a non-virtual call into the base Java implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type paired with ThresholdClass. An instance whose GetType() differs from it
		/// is treated as a subclass when Java calls are dispatched.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java object. The handle and its
		/// ownership pass straight to the base class, and no Java constructor runs.
		/// </summary>
		protected SASAdView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/constructor[@name='SASAdView' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe SASAdView (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists and this managed peer is
			// being attached to it, so a second Java object must not be created.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null context is sent as a null Java reference. Otherwise its handle is borrowed,
			// so no reference needs deleting afterwards.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);

			// StartCreateInstance chooses the Java class to create from this.GetType(). Because
			// this C# class is abstract, the type here is always a subclass, which receives its
			// own Java counterpart.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", this.GetType (), __args);
			// SetHandle binds this object to the new Java reference and takes over that local
			// reference. This happens before the constructor call completes, so Java code run
			// during construction can already find the managed peer.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction with the same signature and the same arguments. The order
			// StartCreateInstance, SetHandle, FinishCreateInstance must be kept.
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/constructor[@name='SASAdView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe SASAdView (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Two stack slots, filled in Java parameter order: the context first, then the
			// attribute set. Both handles are borrowed, and a null in either becomes a null
			// reference.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);

			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this.GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Finishes the two-argument Java constructor. Its signature string must match the one
			// passed to StartCreateInstance.
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='getBaseUrl' and count(parameter)=0]"
		public static unsafe string BaseUrl {
			// Static Java accessors are called with no instance. C# cannot override a static
			// property, so the connector names in these attributes never route a Java call back
			// into C#.
			[global::Android.Runtime.Register ("getBaseUrl", "()Ljava/lang/String;", "GetGetBaseUrlHandler")]
			get {
				// The returned Java string is copied into a .NET string, and TransferLocalRef
				// releases its local reference afterwards.
				return global::Android.Runtime.JNIEnv.GetString (_members.StaticMethods.InvokeObjectMethod ("getBaseUrl.()Ljava/lang/String;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setBaseUrl", "(Ljava/lang/String;)V", "GetSetBaseUrl_Ljava_lang_String_Handler")]
			set {
				// Copies the .NET string into a new Java string whose local reference must be
				// deleted once the call returns, hence the finally block.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.StaticMethods.InvokeVoidMethod ("setBaseUrl.(Ljava/lang/String;)V", __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The runtime finds this method by the name given in the Register attribute on
		/// CurrentBounds. It wraps n_GetCurrentBounds in a delegate once and returns the same
		/// delegate on every later request.
		/// </summary>
		static Delegate GetGetCurrentBoundsHandler ()
		{
			if (cb_getCurrentBounds == null)
				cb_getCurrentBounds = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCurrentBounds);
			return cb_getCurrentBounds;
		}

		/// <summary>
		/// Entry point when Java calls getCurrentBounds on an object whose C# type overrides
		/// CurrentBounds. It borrows the Java this without taking ownership, reads the managed
		/// property, and returns a new local reference as the Java result.
		/// </summary>
		static IntPtr n_GetCurrentBounds (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).CurrentBounds);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='getCurrentBounds' and count(parameter)=0]"
		public virtual unsafe global::Android.Graphics.Rect CurrentBounds {
			[global::Android.Runtime.Register ("getCurrentBounds", "()Landroid/graphics/Rect;", "GetGetCurrentBoundsHandler")]
			get {
				// InvokeVirtualObjectMethod picks virtual or non-virtual dispatch by comparing
				// this object's type with the declaring peer type. A subclass override that calls
				// base.CurrentBounds therefore reaches the Java implementation instead of calling
				// itself again.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getCurrentBounds.()Landroid/graphics/Rect;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetCurrentLoaderViewHandler ()
		{
			if (cb_getCurrentLoaderView == null)
				cb_getCurrentLoaderView = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCurrentLoaderView);
			return cb_getCurrentLoaderView;
		}

		static IntPtr n_GetCurrentLoaderView (IntPtr jnienv, IntPtr native__this)
		{
			// CurrentLoaderView has only a getter, so only one delegate exists for it. The result
			// goes back to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).CurrentLoaderView);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='getCurrentLoaderView' and count(parameter)=0]"
		public virtual unsafe global::Android.Views.View CurrentLoaderView {
			[global::Android.Runtime.Register ("getCurrentLoaderView", "()Landroid/view/View;", "GetGetCurrentLoaderViewHandler")]
			get {
				// The View comes back as an owned local reference. GetObject gives the existing
				// managed peer when the view was created from C#, and a new wrapper otherwise.
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getCurrentLoaderView.()Landroid/view/View;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='getDefaultAdLoadingTimeout' and count(parameter)=0]"
		public static unsafe int DefaultAdLoadingTimeout {
			// The timeout is a static int. This layer checks neither its unit nor its range, so
			// whatever is assigned reaches setDefaultAdLoadingTimeout unchanged.
			[global::Android.Runtime.Register ("getDefaultAdLoadingTimeout", "()I", "GetGetDefaultAdLoadingTimeoutHandler")]
			get {
				return _members.StaticMethods.InvokeInt32Method ("getDefaultAdLoadingTimeout.()I", null);
			}
			[global::Android.Runtime.Register ("setDefaultAdLoadingTimeout", "(I)V", "GetSetDefaultAdLoadingTimeout_IHandler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int is stored in the JNI slot by value; no reference is created, so no
				// cleanup follows.
				__args [0] = new JniArgumentValue (value);
				_members.StaticMethods.InvokeVoidMethod ("setDefaultAdLoadingTimeout.(I)V", __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='getDefaultAdPrefetchTimeout' and count(parameter)=0]"
		public static unsafe int DefaultAdPrefetchTimeout {
			// Same static int pattern as DefaultAdLoadingTimeout. The two settings are read and
			// written through separate Java methods and do not affect each other here.
			[global::Android.Runtime.Register ("getDefaultAdPrefetchTimeout", "()I", "GetGetDefaultAdPrefetchTimeoutHandler")]
			get {
				return _members.StaticMethods.InvokeInt32Method ("getDefaultAdPrefetchTimeout.()I", null);
			}
			[global::Android.Runtime.Register ("setDefaultAdPrefetchTimeout", "(I)V", "GetSetDefaultAdPrefetchTimeout_IHandler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.StaticMethods.InvokeVoidMethod ("setDefaultAdPrefetchTimeout.(I)V", __args);
			}
		}

		static Delegate GetGetDefaultBoundsHandler ()
		{
			if (cb_getDefaultBounds == null)
				cb_getDefaultBounds = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDefaultBounds);
			return cb_getDefaultBounds;
		}

		/// <summary>
		/// DefaultBounds mirrors CurrentBounds: a getter-only Rect, marshaled back to Java as a new
		/// local reference when a C# override answers the call.
		/// </summary>
		static IntPtr n_GetDefaultBounds (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DefaultBounds);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='getDefaultBounds' and count(parameter)=0]"
		public virtual unsafe global::Android.Graphics.Rect DefaultBounds {
			[global::Android.Runtime.Register ("getDefaultBounds", "()Landroid/graphics/Rect;", "GetGetDefaultBoundsHandler")]
			get {
				// Each read returns the Rect produced by the Java getter at the time of the call.
				// Nothing is cached on the C# side between reads.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getDefaultBounds.()Landroid/graphics/Rect;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetIsEnableStateChangeEventHandler ()
		{
			// The delegate type ends in bool, so the runtime converts the jboolean result and
			// n_IsEnableStateChangeEvent can return the property directly.
			if (cb_isEnableStateChangeEvent == null)
				cb_isEnableStateChangeEvent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEnableStateChangeEvent);
			return cb_isEnableStateChangeEvent;
		}

		static bool n_IsEnableStateChangeEvent (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).EnableStateChangeEvent;
		}

		static Delegate GetSetEnableStateChangeEvent_ZHandler ()
		{
			if (cb_setEnableStateChangeEvent_Z == null)
				cb_setEnableStateChangeEvent_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEnableStateChangeEvent_Z);
			return cb_setEnableStateChangeEvent_Z;
		}

		/// <summary>
		/// Runs when Java calls setEnableStateChangeEvent on an object whose C# type overrides the
		/// setter. The bool parameter arrives already converted.
		/// </summary>
		static void n_SetEnableStateChangeEvent_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).EnableStateChangeEvent = p0;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='isEnableStateChangeEvent' and count(parameter)=0]"
		public virtual unsafe bool EnableStateChangeEvent {
			// The getter and setter are two Java methods with separate connectors, so the Java
			// call path for each accessor is wired up independently.
			[global::Android.Runtime.Register ("isEnableStateChangeEvent", "()Z", "GetIsEnableStateChangeEventHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isEnableStateChangeEvent.()Z", this, null);
			}
			[global::Android.Runtime.Register ("setEnableStateChangeEvent", "(Z)V", "GetSetEnableStateChangeEvent_ZHandler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// The bool goes into a single JNI slot. InvokeVirtualVoidMethod then uses the same
				// virtual or non-virtual choice as the getters.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setEnableStateChangeEvent.(Z)V", this, __args);
			}
		}

		static Delegate GetGetExpandParentContainerHandler ()
		{
			if (cb_getExpandParentContainer == null)
				cb_getExpandParentContainer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetExpandParentContainer);
			return cb_getExpandParentContainer;
		}

		static IntPtr n_GetExpandParentContainer (IntPtr jnienv, IntPtr native__this)
		{
			// The FrameLayout from the C# getter is returned as a new local reference for the Java
			// caller to take.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ExpandParentContainer);
		}

		static Delegate GetSetExpandParentContainer_Landroid_widget_FrameLayout_Handler ()
		{
			if (cb_setExpandParentContainer_Landroid_widget_FrameLayout_ == null)
				cb_setExpandParentContainer_Landroid_widget_FrameLayout_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetExpandParentContainer_Landroid_widget_FrameLayout_);
			return cb_setExpandParentContainer_Landroid_widget_FrameLayout_;
		}

		static void n_SetExpandParentContainer_Landroid_widget_FrameLayout_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Both the instance and the argument are references borrowed from the Java caller,
			// hence DoNotTransfer for each wrapper lookup.
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Widget.FrameLayout p0 = global::Java.Lang.Object.GetObject<global::Android.Widget.FrameLayout> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Assigning the property sends the value into the C# setter, which may be an override
			// in a subclass.
			__this.ExpandParentContainer = p0;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='getExpandParentContainer' and count(parameter)=0]"
		public virtual unsafe global::Android.Widget.FrameLayout ExpandParentContainer {
			[global::Android.Runtime.Register ("getExpandParentContainer", "()Landroid/widget/FrameLayout;", "GetGetExpandParentContainerHandler")]
			get {
				return global::Java.Lang.Object.GetObject<global::Android.Widget.FrameLayout> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getExpandParentContainer.()Landroid/widget/FrameLayout;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setExpandParentContainer", "(Landroid/widget/FrameLayout;)V", "GetSetExpandParentContainer_Landroid_widget_FrameLayout_Handler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null container is sent as a null reference. Otherwise the existing handle is
				// borrowed, and no new reference is created.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setExpandParentContainer.(Landroid/widget/FrameLayout;)V", this, __args);
			}
		}

		static Delegate GetGetExpandParentViewHandler ()
		{
			if (cb_getExpandParentView == null)
				cb_getExpandParentView = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetExpandParentView);
			return cb_getExpandParentView;
		}

		static IntPtr n_GetExpandParentView (IntPtr jnienv, IntPtr native__this)
		{
			// ExpandParentView is bound as getter-only, so Java can call back into C# for reading
			// it but never for writing it.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ExpandParentView);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='getExpandParentView' and count(parameter)=0]"
		public virtual unsafe global::Android.Widget.FrameLayout ExpandParentView {
			[global::Android.Runtime.Register ("getExpandParentView", "()Landroid/widget/FrameLayout;", "GetGetExpandParentViewHandler")]
			get {
				// ExpandParentView and ExpandParentContainer share the FrameLayout type but call
				// different Java getters, getExpandParentView and getExpandParentContainer.
				return global::Java.Lang.Object.GetObject<global::Android.Widget.FrameLayout> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getExpandParentView.()Landroid/widget/FrameLayout;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetExpandPolicyHandler ()
		{
			if (cb_getExpandPolicy == null)
				cb_getExpandPolicy = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetExpandPolicy);
			return cb_getExpandPolicy;
		}

		static int n_GetExpandPolicy (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ExpandPolicy;
		}

		static Delegate GetSetExpandPolicy_IHandler ()
		{
			if (cb_setExpandPolicy_I == null)
				cb_setExpandPolicy_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetExpandPolicy_I);
			return cb_setExpandPolicy_I;
		}

		static void n_SetExpandPolicy_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Forwards an int from Java into the C# ExpandPolicy setter unchanged; this layer
			// defines no set of valid values.
			global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ExpandPolicy = p0;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='getExpandPolicy' and count(parameter)=0]"
		public virtual unsafe int ExpandPolicy {
			[global::Android.Runtime.Register ("getExpandPolicy", "()I", "GetGetExpandPolicyHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getExpandPolicy.()I", this, null);
			}
			[global::Android.Runtime.Register ("setExpandPolicy", "(I)V", "GetSetExpandPolicy_IHandler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Any int is passed through to setExpandPolicy. Out-of-range handling, if any,
				// happens in the Java method.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setExpandPolicy.(I)V", this, __args);
			}
		}

		static Delegate GetIsAdWasOpenedHandler ()
		{
			if (cb_isAdWasOpened == null)
				cb_isAdWasOpened = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAdWasOpened);
			return cb_isAdWasOpened;
		}

		static bool n_IsAdWasOpened (IntPtr jnienv, IntPtr native__this)
		{
			// Calls the C# IsAdWasOpened property, so a subclass override decides what Java sees
			// from isAdWasOpened.
			return global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsAdWasOpened;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='isAdWasOpened' and count(parameter)=0]"
		public virtual unsafe bool IsAdWasOpened {
			[global::Android.Runtime.Register ("isAdWasOpened", "()Z", "GetIsAdWasOpenedHandler")]
			get {
				// This calls the Java isAdWasOpened method. It can differ from reading the
				// MAdWasOpened field directly when a subclass overrides the method.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isAdWasOpened.()Z", this, null);
			}
		}

		static Delegate GetIsCloseButtonVisibleHandler ()
		{
			if (cb_isCloseButtonVisible == null)
				cb_isCloseButtonVisible = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsCloseButtonVisible);
			return cb_isCloseButtonVisible;
		}

		static bool n_IsCloseButtonVisible (IntPtr jnienv, IntPtr native__this)
		{
			// Getter-only callback: Java's isCloseButtonVisible gets its answer from the C#
			// property when a subclass overrides it.
			return global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsCloseButtonVisible;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='isCloseButtonVisible' and count(parameter)=0]"
		public virtual unsafe bool IsCloseButtonVisible {
			[global::Android.Runtime.Register ("isCloseButtonVisible", "()Z", "GetIsCloseButtonVisibleHandler")]
			get {
				// No setter is bound for this property; the Java getter is called each time it is
				// read.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isCloseButtonVisible.()Z", this, null);
			}
		}

		static Delegate GetIsExpandedHandler ()
		{
			if (cb_isExpanded == null)
				cb_isExpanded = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsExpanded);
			return cb_isExpanded;
		}

		static bool n_IsExpanded (IntPtr jnienv, IntPtr native__this)
		{
			// Same getter-only callback pattern as IsCloseButtonVisible, for isExpanded.
			return global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsExpanded;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='isExpanded' and count(parameter)=0]"
		public virtual unsafe bool IsExpanded {
			[global::Android.Runtime.Register ("isExpanded", "()Z", "GetIsExpandedHandler")]
			get {
				// Each read crosses into Java. Code that needs one consistent value across several
				// steps should read it once.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isExpanded.()Z", this, null);
			}
		}

		static Delegate GetGetLoaderViewHandler ()
		{
			if (cb_getLoaderView == null)
				cb_getLoaderView = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLoaderView);
			return cb_getLoaderView;
		}

		static IntPtr n_GetLoaderView (IntPtr jnienv, IntPtr native__this)
		{
			// LoaderView has both accessors bound, unlike CurrentLoaderView, which is getter-only.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).LoaderView);
		}

		static Delegate GetSetLoaderView_Landroid_view_View_Handler ()
		{
			if (cb_setLoaderView_Landroid_view_View_ == null)
				cb_setLoaderView_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLoaderView_Landroid_view_View_);
			return cb_setLoaderView_Landroid_view_View_;
		}

		static void n_SetLoaderView_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Passes the borrowed View into the C# LoaderView setter; the Java caller keeps
			// ownership of its reference.
			__this.LoaderView = p0;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='getLoaderView' and count(parameter)=0]"
		public virtual unsafe global::Android.Views.View LoaderView {
			[global::Android.Runtime.Register ("getLoaderView", "()Landroid/view/View;", "GetGetLoaderViewHandler")]
			get {
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getLoaderView.()Landroid/view/View;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setLoaderView", "(Landroid/view/View;)V", "GetSetLoaderView_Landroid_view_View_Handler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null View is sent as a null reference. Any non-null View must be a Java-backed
				// object whose handle can be borrowed.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setLoaderView.(Landroid/view/View;)V", this, __args);
			}
		}

		static Delegate GetGetLocationHandler ()
		{
			if (cb_getLocation == null)
				cb_getLocation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLocation);
			return cb_getLocation;
		}

		static IntPtr n_GetLocation (IntPtr jnienv, IntPtr native__this)
		{
			// The Location from the C# getter goes back to Java as a new local reference owned by
			// the caller.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Location);
		}

		static Delegate GetSetLocation_Landroid_location_Location_Handler ()
		{
			if (cb_setLocation_Landroid_location_Location_ == null)
				cb_setLocation_Landroid_location_Location_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLocation_Landroid_location_Location_);
			return cb_setLocation_Landroid_location_Location_;
		}

		static void n_SetLocation_Landroid_location_Location_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Locations.Location p0 = global::Java.Lang.Object.GetObject<global::Android.Locations.Location> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The Location wrapper is obtained with DoNotTransfer, so this callback creates no
			// reference that it would have to release.
			__this.Location = p0;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='getLocation' and count(parameter)=0]"
		public virtual unsafe global::Android.Locations.Location Location {
			[global::Android.Runtime.Register ("getLocation", "()Landroid/location/Location;", "GetGetLocationHandler")]
			get {
				return global::Java.Lang.Object.GetObject<global::Android.Locations.Location> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getLocation.()Landroid/location/Location;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setLocation", "(Landroid/location/Location;)V", "GetSetLocation_Landroid_location_Location_Handler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null becomes a null reference. Otherwise the Location's existing handle is
				// passed to setLocation.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setLocation.(Landroid/location/Location;)V", this, __args);
			}
		}

		static Delegate GetGetNeededTopPaddingHandler ()
		{
			if (cb_getNeededTopPadding == null)
				cb_getNeededTopPadding = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetNeededTopPadding);
			return cb_getNeededTopPadding;
		}

		static int n_GetNeededTopPadding (IntPtr jnienv, IntPtr native__this)
		{
			// The int result needs no conversion or reference handling on its way back to Java.
			return global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).NeededTopPadding;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='getNeededTopPadding' and count(parameter)=0]"
		public virtual unsafe int NeededTopPadding {
			[global::Android.Runtime.Register ("getNeededTopPadding", "()I", "GetGetNeededTopPaddingHandler")]
			get {
				// NeededTopPadding is read-only here; Java computes each value, and nothing is
				// cached in C#.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getNeededTopPadding.()I", this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='isUseHashedAndroidId' and count(parameter)=0]"
		public static unsafe bool UseHashedAndroidId {
			[global::Android.Runtime.Register ("isUseHashedAndroidId", "()Z", "GetIsUseHashedAndroidIdHandler")]
			get {
				// A static boolean read by calling isUseHashedAndroidId, with no instance
				// argument.
				return _members.StaticMethods.InvokeBooleanMethod ("isUseHashedAndroidId.()Z", null);
			}

			[global::Android.Runtime.Register ("setUseHashedAndroidId", "(Z)V", "GetSetUseHashedAndroidId_ZHandler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// The static setter takes a single bool slot. Its setting is stored on the Java
				// side, not in this C# class.
				_members.StaticMethods.InvokeVoidMethod ("setUseHashedAndroidId.(Z)V", __args);
			}
		}

		static Delegate GetAddCloseArea_Landroid_view_View_OnClickListener_Handler ()
		{
			if (cb_addCloseArea_Landroid_view_View_OnClickListener_ == null)
				cb_addCloseArea_Landroid_view_View_OnClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddCloseArea_Landroid_view_View_OnClickListener_);
			return cb_addCloseArea_Landroid_view_View_OnClickListener_;
		}

		static void n_AddCloseArea_Landroid_view_View_OnClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View.IOnClickListener p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View.IOnClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Passes the listener wrapper into the C# AddCloseArea, which may be overridden in a
			// subclass.
			__this.AddCloseArea (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='addCloseArea' and count(parameter)=1 and parameter[1][@type='android.view.View.OnClickListener']]"
		[global::Android.Runtime.Register ("addCloseArea", "(Landroid/view/View$OnClickListener;)V", "GetAddCloseArea_Landroid_view_View_OnClickListener_Handler")]
		public virtual unsafe void AddCloseArea (global::Android.Views.View.IOnClickListener p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The cast to Java.Lang.Object means a non-null listener must be a Java-backed object;
			// a plain C# class implementing IOnClickListener fails at this cast.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("addCloseArea.(Landroid/view/View$OnClickListener;)V", this, __args);
		}

		static Delegate GetAddCloseButton_Landroid_view_View_OnClickListener_Handler ()
		{
			if (cb_addCloseButton_Landroid_view_View_OnClickListener_ == null)
				cb_addCloseButton_Landroid_view_View_OnClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddCloseButton_Landroid_view_View_OnClickListener_);
			return cb_addCloseButton_Landroid_view_View_OnClickListener_;
		}

		static void n_AddCloseButton_Landroid_view_View_OnClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View.IOnClickListener p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View.IOnClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Same inbound path as AddCloseArea, ending in the C# AddCloseButton.
			__this.AddCloseButton (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='addCloseButton' and count(parameter)=1 and parameter[1][@type='android.view.View.OnClickListener']]"
		[global::Android.Runtime.Register ("addCloseButton", "(Landroid/view/View$OnClickListener;)V", "GetAddCloseButton_Landroid_view_View_OnClickListener_Handler")]
		public virtual unsafe void AddCloseButton (global::Android.Views.View.IOnClickListener p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Same rule as AddCloseArea: a non-null listener must derive from Java.Lang.Object for
			// its handle to be borrowed.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("addCloseButton.(Landroid/view/View$OnClickListener;)V", this, __args);
		}

		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			// Takes no arguments, so only the managed peer lookup is needed before calling the C#
			// Close.
			global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Close ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='close' and count(parameter)=0]"
		[global::Android.Runtime.Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			// A null argument pointer is passed because close takes no parameters.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("close.()V", this, null);
		}

		static Delegate GetCloseImplHandler ()
		{
			if (cb_closeImpl == null)
				cb_closeImpl = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CloseImpl);
			return cb_closeImpl;
		}

		static void n_CloseImpl (IntPtr jnienv, IntPtr native__this)
		{
			// Close and CloseImpl are separate Java methods with separate registrations, and each
			// can be overridden on its own in C#.
			global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).CloseImpl ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='closeImpl' and count(parameter)=0]"
		[global::Android.Runtime.Register ("closeImpl", "()V", "GetCloseImplHandler")]
		public virtual unsafe void CloseImpl ()
		{
			// Calls closeImpl through the same virtual or non-virtual dispatch choice as every
			// instance member here.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("closeImpl.()V", this, null);
		}

		static Delegate GetCollapseHandler ()
		{
			if (cb_collapse == null)
				cb_collapse = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Collapse);
			return cb_collapse;
		}

		static void n_Collapse (IntPtr jnienv, IntPtr native__this)
		{
			// Java's collapse call reaches the C# Collapse only when a subclass overrides it.
			global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Collapse ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='collapse' and count(parameter)=0]"
		[global::Android.Runtime.Register ("collapse", "()V", "GetCollapseHandler")]
		public virtual unsafe void Collapse ()
		{
			// No arguments and no result, so no JNI references are created or freed.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("collapse.()V", this, null);
		}

		static Delegate GetCollapseImplHandler ()
		{
			if (cb_collapseImpl == null)
				cb_collapseImpl = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CollapseImpl);
			return cb_collapseImpl;
		}

		static void n_CollapseImpl (IntPtr jnienv, IntPtr native__this)
		{
			// CollapseImpl has its own delegate separate from Collapse; overriding one does not
			// reroute the other.
			global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).CollapseImpl ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='collapseImpl' and count(parameter)=0]"
		[global::Android.Runtime.Register ("collapseImpl", "()V", "GetCollapseImplHandler")]
		public virtual unsafe void CollapseImpl ()
		{
			// Calls collapseImpl on the Java side with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("collapseImpl.()V", this, null);
		}

		static Delegate GetDisplayAndPrefetchAd_ILjava_lang_String_IZHandler ()
		{
			if (cb_displayAndPrefetchAd_ILjava_lang_String_IZ == null)
				cb_displayAndPrefetchAd_ILjava_lang_String_IZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, int, bool>) n_DisplayAndPrefetchAd_ILjava_lang_String_IZ);
			return cb_displayAndPrefetchAd_ILjava_lang_String_IZ;
		}

		static void n_DisplayAndPrefetchAd_ILjava_lang_String_IZ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, bool p3)
		{
			// The Java this is borrowed; DoNotTransfer keeps the caller's reference alive after
			// this method returns.
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString copies the Java string into a .NET string and leaves the caller's
			// reference untouched.
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Arguments keep their Java order: int, string, int, bool. For example, a Java call
			// with the values 5, "x", 0, true reaches the C# method as p0=5, p1="x", p2=0,
			// p3=true.
			__this.DisplayAndPrefetchAd (p0, p1, p2, p3);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='displayAndPrefetchAd' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='boolean']]"
		[global::Android.Runtime.Register ("displayAndPrefetchAd", "(ILjava/lang/String;IZ)V", "GetDisplayAndPrefetchAd_ILjava_lang_String_IZHandler")]
		public virtual unsafe void DisplayAndPrefetchAd (int p0, string p1, int p2, bool p3)
		{
			// The Java string is created before the try, and it is the only reference this call
			// must free.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				// The signature string must list parameters in the same order as the four slots
				// filled above.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("displayAndPrefetchAd.(ILjava/lang/String;IZ)V", this, __args);
			} finally {
				// Deleting the string's local reference after the call keeps repeated calls from
				// filling the thread's local reference table.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static Delegate GetDisplayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_Handler ()
		{
			if (cb_displayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_ == null)
				cb_displayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, int, bool, IntPtr>) n_DisplayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_);
			return cb_displayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_;
		}

		static void n_DisplayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, bool p3, IntPtr native_p4)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The second string is copied the same way as the first. Both copies are independent
			// .NET strings.
			string p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
			__this.DisplayAndPrefetchAd (p0, p1, p2, p3, p4);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='displayAndPrefetchAd' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='boolean'] and parameter[5][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("displayAndPrefetchAd", "(ILjava/lang/String;IZLjava/lang/String;)V", "GetDisplayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_Handler")]
		public virtual unsafe void DisplayAndPrefetchAd (int p0, string p1, int p2, bool p3, string p4)
		{
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Two Java strings are created, one per string parameter, and both are freed together
			// in the finally block.
			IntPtr native_p4 = JNIEnv.NewString (p4);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (native_p4);
				// Five slots: the ints and the bool are stored by value, and the two strings by
				// their new local references.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("displayAndPrefetchAd.(ILjava/lang/String;IZLjava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				// Both deletes run even when the Java call throws, so neither string reference
				// outlives this method.
				JNIEnv.DeleteLocalRef (native_p4);
			}
		}

		static Delegate GetDisplayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_Handler ()
		{
			if (cb_displayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ == null)
				cb_displayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, int, bool, IntPtr, IntPtr>) n_DisplayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_);
			return cb_displayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_;
		}

		static void n_DisplayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, bool p3, IntPtr native_p4, IntPtr native_p5)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
			// The handler is fetched as an interface. GetObject returns the existing C#
			// implementation for a handle that came from C#, and an invoker wrapper otherwise.
			global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler p5 = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler> (native_p5, JniHandleOwnership.DoNotTransfer);
			__this.DisplayAndPrefetchAd (p0, p1, p2, p3, p4, p5);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='displayAndPrefetchAd' and count(parameter)=6 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='boolean'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='com.galrelio.android.library.ui.SASAdView.AdResponseHandler']]"
		[global::Android.Runtime.Register ("displayAndPrefetchAd", "(ILjava/lang/String;IZLjava/lang/String;Lcom/galrelio/android/library/ui/SASAdView$AdResponseHandler;)V", "GetDisplayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_Handler")]
		public virtual unsafe void DisplayAndPrefetchAd (int p0, string p1, int p2, bool p3, string p4, global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler p5)
		{
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p4 = JNIEnv.NewString (p4);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (native_p4);
				// A null handler is sent as null. A non-null handler must be a Java.Lang.Object so
				// that its handle can be borrowed.
				__args [5] = new JniArgumentValue ((p5 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("displayAndPrefetchAd.(ILjava/lang/String;IZLjava/lang/String;Lcom/galrelio/android/library/ui/SASAdView$AdResponseHandler;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p4);
			}
		}

		static Delegate GetDisplayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_IHandler ()
		{
			if (cb_displayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_I == null)
				cb_displayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, int, bool, IntPtr, IntPtr, int>) n_DisplayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_I);
			return cb_displayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_I;
		}

		static void n_DisplayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_I (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, bool p3, IntPtr native_p4, IntPtr native_p5, int p6)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
			global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler p5 = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler> (native_p5, JniHandleOwnership.DoNotTransfer);
			// The seven-argument form adds a trailing int after the handler, passed to the C#
			// override unchanged.
			__this.DisplayAndPrefetchAd (p0, p1, p2, p3, p4, p5, p6);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='displayAndPrefetchAd' and count(parameter)=7 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='boolean'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='com.galrelio.android.library.ui.SASAdView.AdResponseHandler'] and parameter[7][@type='int']]"
		[global::Android.Runtime.Register ("displayAndPrefetchAd", "(ILjava/lang/String;IZLjava/lang/String;Lcom/galrelio/android/library/ui/SASAdView$AdResponseHandler;I)V", "GetDisplayAndPrefetchAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_IHandler")]
		public virtual unsafe void DisplayAndPrefetchAd (int p0, string p1, int p2, bool p3, string p4, global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler p5, int p6)
		{
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p4 = JNIEnv.NewString (p4);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (native_p4);
				__args [5] = new JniArgumentValue ((p5 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
				__args [6] = new JniArgumentValue (p6);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("displayAndPrefetchAd.(ILjava/lang/String;IZLjava/lang/String;Lcom/galrelio/android/library/ui/SASAdView$AdResponseHandler;I)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p4);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='enableLogging' and count(parameter)=0]"
		[global::Android.Runtime.Register ("enableLogging", "()V", "")]
		public static unsafe void EnableLogging ()
		{
			// Static with an empty connector, so a Java call to enableLogging never routes into
			// C#; this only calls out to Java.
			_members.StaticMethods.InvokeVoidMethod ("enableLogging.()V", null);
		}

		static Delegate GetExecuteOnUIThread_Ljava_lang_Runnable_Handler ()
		{
			if (cb_executeOnUIThread_Ljava_lang_Runnable_ == null)
				cb_executeOnUIThread_Ljava_lang_Runnable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ExecuteOnUIThread_Ljava_lang_Runnable_);
			return cb_executeOnUIThread_Ljava_lang_Runnable_;
		}

		static void n_ExecuteOnUIThread_Ljava_lang_Runnable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.IRunnable p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.IRunnable> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The runnable wrapper is handed to the C# ExecuteOnUIThread, which may be overridden
			// in a subclass.
			__this.ExecuteOnUIThread (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='executeOnUIThread' and count(parameter)=1 and parameter[1][@type='java.lang.Runnable']]"
		[global::Android.Runtime.Register ("executeOnUIThread", "(Ljava/lang/Runnable;)V", "GetExecuteOnUIThread_Ljava_lang_Runnable_Handler")]
		public virtual unsafe void ExecuteOnUIThread (global::Java.Lang.IRunnable p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The runnable must be a Java.Lang.Object. A C# lambda has to be wrapped in a
			// Java-backed IRunnable before it can be passed.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("executeOnUIThread.(Ljava/lang/Runnable;)V", this, __args);
		}

		static Delegate GetExpand_IIZHandler ()
		{
			if (cb_expand_IIZ == null)
				cb_expand_IIZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, bool>) n_Expand_IIZ);
			return cb_expand_IIZ;
		}

		static void n_Expand_IIZ (IntPtr jnienv, IntPtr native__this, int p0, int p1, bool p2)
		{
			// Forwards the two ints and the bool straight to the C# Expand(int, int, bool)
			// overload.
			global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Expand (p0, p1, p2);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='expand' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='boolean']]"
		[global::Android.Runtime.Register ("expand", "(IIZ)V", "GetExpand_IIZHandler")]
		public virtual unsafe void Expand (int p0, int p1, bool p2)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			// This overload has no string, so it creates no references and needs no finally block.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("expand.(IIZ)V", this, __args);
		}

		static Delegate GetExpand_Ljava_lang_String_IIHandler ()
		{
			if (cb_expand_Ljava_lang_String_II == null)
				cb_expand_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_Expand_Ljava_lang_String_II);
			return cb_expand_Ljava_lang_String_II;
		}

		static void n_Expand_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// This overload leads with a string, so the string is copied first, then the two ints
			// are passed on.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Expand (p0, p1, p2);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='expand' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register ("expand", "(Ljava/lang/String;II)V", "GetExpand_Ljava_lang_String_IIHandler")]
		public virtual unsafe void Expand (string p0, int p1, int p2)
		{
			// Created outside the try, so if NewString itself throws there is no reference left
			// for the finally block to delete.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("expand.(Ljava/lang/String;II)V", this, __args);
			} finally {
				// Frees the only local reference this overload creates.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetExpand_Ljava_lang_String_IIZHandler ()
		{
			if (cb_expand_Ljava_lang_String_IIZ == null)
				cb_expand_Ljava_lang_String_IIZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, bool>) n_Expand_Ljava_lang_String_IIZ);
			return cb_expand_Ljava_lang_String_IIZ;
		}

		static void n_Expand_Ljava_lang_String_IIZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, bool p3)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Same as the three-argument string form, plus a trailing bool.
			__this.Expand (p0, p1, p2, p3);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='expand' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='boolean']]"
		[global::Android.Runtime.Register ("expand", "(Ljava/lang/String;IIZ)V", "GetExpand_Ljava_lang_String_IIZHandler")]
		public virtual unsafe void Expand (string p0, int p1, int p2, bool p3)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				// The four slots follow the signature (Ljava/lang/String;IIZ)V: string, int, int,
				// boolean.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("expand.(Ljava/lang/String;IIZ)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetExpand_Ljava_lang_String_IIZLjava_lang_String_Handler ()
		{
			if (cb_expand_Ljava_lang_String_IIZLjava_lang_String_ == null)
				cb_expand_Ljava_lang_String_IIZLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, bool, IntPtr>) n_Expand_Ljava_lang_String_IIZLjava_lang_String_);
			return cb_expand_Ljava_lang_String_IIZLjava_lang_String_;
		}

		static void n_Expand_Ljava_lang_String_IIZLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, bool p3, IntPtr native_p4)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The two strings here sit in first and last position, unlike the displayAndPrefetchAd
			// forms, where they come second and fifth.
			string p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
			__this.Expand (p0, p1, p2, p3, p4);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='expand' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='boolean'] and parameter[5][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("expand", "(Ljava/lang/String;IIZLjava/lang/String;)V", "GetExpand_Ljava_lang_String_IIZLjava_lang_String_Handler")]
		public virtual unsafe void Expand (string p0, int p1, int p2, bool p3, string p4)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p4 = JNIEnv.NewString (p4);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (native_p4);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("expand.(Ljava/lang/String;IIZLjava/lang/String;)V", this, __args);
			} finally {
				// Both string references are deleted whether or not the Java expand call throws.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p4);
			}
		}

		static Delegate GetExpand_Ljava_lang_String_IIIIZZZLjava_lang_String_ZHandler ()
		{
			if (cb_expand_Ljava_lang_String_IIIIZZZLjava_lang_String_Z == null)
				cb_expand_Ljava_lang_String_IIIIZZZLjava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int, int, bool, bool, bool, IntPtr, bool>) n_Expand_Ljava_lang_String_IIIIZZZLjava_lang_String_Z);
			return cb_expand_Ljava_lang_String_IIIIZZZLjava_lang_String_Z;
		}

		static void n_Expand_Ljava_lang_String_IIIIZZZLjava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3, int p4, bool p5, bool p6, bool p7, IntPtr native_p8, bool p9)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Strings come in only at parameter positions zero and eight; every other parameter
			// arrives already as a primitive.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p8 = JNIEnv.GetString (native_p8, JniHandleOwnership.DoNotTransfer);
			// All ten arguments keep Java order. The C# override sees p1 to p4 as the four ints
			// and p5 to p7 as the three booleans.
			__this.Expand (p0, p1, p2, p3, p4, p5, p6, p7, p8, p9);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='expand' and count(parameter)=10 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='boolean'] and parameter[7][@type='boolean'] and parameter[8][@type='boolean'] and parameter[9][@type='java.lang.String'] and parameter[10][@type='boolean']]"
		[global::Android.Runtime.Register ("expand", "(Ljava/lang/String;IIIIZZZLjava/lang/String;Z)V", "GetExpand_Ljava_lang_String_IIIIZZZLjava_lang_String_ZHandler")]
		public virtual unsafe void Expand (string p0, int p1, int p2, int p3, int p4, bool p5, bool p6, bool p7, string p8, bool p9)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p8 = JNIEnv.NewString (p8);
			try {
				// Ten slots, one per Java parameter. Stack allocation keeps them off the heap, but
				// they are valid only during this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [10];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue (p5);
				__args [6] = new JniArgumentValue (p6);
				__args [7] = new JniArgumentValue (p7);
				// Slot eight takes the second Java string, matching the Ljava/lang/String; placed
				// after the three Z entries in the signature.
				__args [8] = new JniArgumentValue (native_p8);
				__args [9] = new JniArgumentValue (p9);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("expand.(Ljava/lang/String;IIIIZZZLjava/lang/String;Z)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Only the two string slots hold references this method created; the other eight
				// slots hold primitive values.
				JNIEnv.DeleteLocalRef (native_p8);
			}
		}

		static Delegate GetFireStateChangeEvent_IHandler ()
		{
			if (cb_fireStateChangeEvent_I == null)
				cb_fireStateChangeEvent_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_FireStateChangeEvent_I);
			return cb_fireStateChangeEvent_I;
		}

		static void n_FireStateChangeEvent_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Forwards the int to the C# FireStateChangeEvent. This layer assigns no meaning to
			// the value.
			global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).FireStateChangeEvent (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='fireStateChangeEvent' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("fireStateChangeEvent", "(I)V", "GetFireStateChangeEvent_IHandler")]
		public virtual unsafe void FireStateChangeEvent (int p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The int is passed through to fireStateChangeEvent without any check.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("fireStateChangeEvent.(I)V", this, __args);
		}

		static Delegate GetHandleKeyUpEvent_ILandroid_view_KeyEvent_Handler ()
		{
			if (cb_handleKeyUpEvent_ILandroid_view_KeyEvent_ == null)
				cb_handleKeyUpEvent_ILandroid_view_KeyEvent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_HandleKeyUpEvent_ILandroid_view_KeyEvent_);
			return cb_handleKeyUpEvent_ILandroid_view_KeyEvent_;
		}

		static void n_HandleKeyUpEvent_ILandroid_view_KeyEvent_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The KeyEvent wrapper is borrowed from the caller; the int goes to the C# method
			// unchanged.
			global::Android.Views.KeyEvent p1 = global::Java.Lang.Object.GetObject<global::Android.Views.KeyEvent> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.HandleKeyUpEvent (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='handleKeyUpEvent' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.view.KeyEvent']]"
		[global::Android.Runtime.Register ("handleKeyUpEvent", "(ILandroid/view/KeyEvent;)V", "GetHandleKeyUpEvent_ILandroid_view_KeyEvent_Handler")]
		public virtual unsafe void HandleKeyUpEvent (int p0, global::Android.Views.KeyEvent p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			// A null KeyEvent becomes a null reference; otherwise its handle is borrowed.
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("handleKeyUpEvent.(ILandroid/view/KeyEvent;)V", this, __args);
		}

		static Delegate GetInjectJavaScript_Ljava_lang_String_Handler ()
		{
			if (cb_injectJavaScript_Ljava_lang_String_ == null)
				cb_injectJavaScript_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_InjectJavaScript_Ljava_lang_String_);
			return cb_injectJavaScript_Ljava_lang_String_;
		}

		static void n_InjectJavaScript_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The script text is copied into a .NET string before reaching the C# InjectJavaScript
			// override.
			__this.InjectJavaScript (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='injectJavaScript' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("injectJavaScript", "(Ljava/lang/String;)V", "GetInjectJavaScript_Ljava_lang_String_Handler")]
		public virtual unsafe void InjectJavaScript (string p0)
		{
			// The script is copied into a new Java string for the duration of the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("injectJavaScript.(Ljava/lang/String;)V", this, __args);
			} finally {
				// The script string's local reference is deleted even if the Java call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// InstallLoaderView is abstract in C#, so every concrete subclass implements it. Java
		/// calls to installLoaderView always reach that implementation through this handler.
		/// </summary>
		static Delegate GetInstallLoaderView_Landroid_view_View_Handler ()
		{
			if (cb_installLoaderView_Landroid_view_View_ == null)
				cb_installLoaderView_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_InstallLoaderView_Landroid_view_View_);
			return cb_installLoaderView_Landroid_view_View_;
		}

		static void n_InstallLoaderView_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls the subclass's implementation of the abstract InstallLoaderView.
			__this.InstallLoaderView (p0);
		}

		static Delegate GetLoadAd_ILjava_lang_String_IZHandler ()
		{
			if (cb_loadAd_ILjava_lang_String_IZ == null)
				cb_loadAd_ILjava_lang_String_IZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, int, bool>) n_LoadAd_ILjava_lang_String_IZ);
			return cb_loadAd_ILjava_lang_String_IZ;
		}

		static void n_LoadAd_ILjava_lang_String_IZ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, bool p3)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the one string argument; the three other values arrive as primitives.
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.LoadAd (p0, p1, p2, p3);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='loadAd' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='boolean']]"
		[global::Android.Runtime.Register ("loadAd", "(ILjava/lang/String;IZ)V", "GetLoadAd_ILjava_lang_String_IZHandler")]
		public virtual unsafe void LoadAd (int p0, string p1, int p2, bool p3)
		{
			// The loadAd overloads marshal exactly like the displayAndPrefetchAd ones with the
			// same parameter lists; only the Java method name differs.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("loadAd.(ILjava/lang/String;IZ)V", this, __args);
			} finally {
				// Frees the single string reference this four-argument form creates.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static Delegate GetLoadAd_ILjava_lang_String_IZLjava_lang_String_Handler ()
		{
			if (cb_loadAd_ILjava_lang_String_IZLjava_lang_String_ == null)
				cb_loadAd_ILjava_lang_String_IZLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, int, bool, IntPtr>) n_LoadAd_ILjava_lang_String_IZLjava_lang_String_);
			return cb_loadAd_ILjava_lang_String_IZLjava_lang_String_;
		}

		static void n_LoadAd_ILjava_lang_String_IZLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, bool p3, IntPtr native_p4)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
			// Passes both copied strings and the primitives to the five-argument C# LoadAd.
			__this.LoadAd (p0, p1, p2, p3, p4);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='loadAd' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='boolean'] and parameter[5][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("loadAd", "(ILjava/lang/String;IZLjava/lang/String;)V", "GetLoadAd_ILjava_lang_String_IZLjava_lang_String_Handler")]
		public virtual unsafe void LoadAd (int p0, string p1, int p2, bool p3, string p4)
		{
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p4 = JNIEnv.NewString (p4);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (native_p4);
				// Five slots for (ILjava/lang/String;IZLjava/lang/String;)V: int, string, int,
				// boolean, string.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("loadAd.(ILjava/lang/String;IZLjava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p4);
			}
		}

		static Delegate GetLoadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_Handler ()
		{
			if (cb_loadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ == null)
				cb_loadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, int, bool, IntPtr, IntPtr>) n_LoadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_);
			return cb_loadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_;
		}

		static void n_LoadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, bool p3, IntPtr native_p4, IntPtr native_p5)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
			global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler p5 = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler> (native_p5, JniHandleOwnership.DoNotTransfer);
			// The AdResponseHandler argument is resolved to the C# implementation or an invoker,
			// as for displayAndPrefetchAd.
			__this.LoadAd (p0, p1, p2, p3, p4, p5);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='loadAd' and count(parameter)=6 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='boolean'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='com.galrelio.android.library.ui.SASAdView.AdResponseHandler']]"
		[global::Android.Runtime.Register ("loadAd", "(ILjava/lang/String;IZLjava/lang/String;Lcom/galrelio/android/library/ui/SASAdView$AdResponseHandler;)V", "GetLoadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_Handler")]
		public virtual unsafe void LoadAd (int p0, string p1, int p2, bool p3, string p4, global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler p5)
		{
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p4 = JNIEnv.NewString (p4);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (native_p4);
				// A non-null handler must be a Java.Lang.Object so that its handle can be borrowed
				// for the call.
				__args [5] = new JniArgumentValue ((p5 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("loadAd.(ILjava/lang/String;IZLjava/lang/String;Lcom/galrelio/android/library/ui/SASAdView$AdResponseHandler;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p4);
			}
		}

		static Delegate GetLoadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_IHandler ()
		{
			if (cb_loadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_I == null)
				cb_loadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, int, bool, IntPtr, IntPtr, int>) n_LoadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_I);
			return cb_loadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_I;
		}

		static void n_LoadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_I (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, bool p3, IntPtr native_p4, IntPtr native_p5, int p6)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
			global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler p5 = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler> (native_p5, JniHandleOwnership.DoNotTransfer);
			// Adds the trailing int after the handler, giving the seven-argument C# form.
			__this.LoadAd (p0, p1, p2, p3, p4, p5, p6);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='loadAd' and count(parameter)=7 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='boolean'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='com.galrelio.android.library.ui.SASAdView.AdResponseHandler'] and parameter[7][@type='int']]"
		[global::Android.Runtime.Register ("loadAd", "(ILjava/lang/String;IZLjava/lang/String;Lcom/galrelio/android/library/ui/SASAdView$AdResponseHandler;I)V", "GetLoadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_IHandler")]
		public virtual unsafe void LoadAd (int p0, string p1, int p2, bool p3, string p4, global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler p5, int p6)
		{
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p4 = JNIEnv.NewString (p4);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (native_p4);
				__args [5] = new JniArgumentValue ((p5 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
				// The trailing int goes into slot six, right after the handler reference.
				__args [6] = new JniArgumentValue (p6);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("loadAd.(ILjava/lang/String;IZLjava/lang/String;Lcom/galrelio/android/library/ui/SASAdView$AdResponseHandler;I)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p4);
			}
		}

		static Delegate GetLoadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_IZHandler ()
		{
			if (cb_loadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_IZ == null)
				cb_loadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_IZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, int, bool, IntPtr, IntPtr, int, bool>) n_LoadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_IZ);
			return cb_loadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_IZ;
		}

		static void n_LoadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_IZ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, bool p3, IntPtr native_p4, IntPtr native_p5, int p6, bool p7)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
			global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler p5 = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler> (native_p5, JniHandleOwnership.DoNotTransfer);
			// Reaches the protected eight-argument LoadAd, so only a subclass can supply the C#
			// side of this Java call.
			__this.LoadAd (p0, p1, p2, p3, p4, p5, p6, p7);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='loadAd' and count(parameter)=8 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='boolean'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='com.galrelio.android.library.ui.SASAdView.AdResponseHandler'] and parameter[7][@type='int'] and parameter[8][@type='boolean']]"
		[global::Android.Runtime.Register ("loadAd", "(ILjava/lang/String;IZLjava/lang/String;Lcom/galrelio/android/library/ui/SASAdView$AdResponseHandler;IZ)V", "GetLoadAd_ILjava_lang_String_IZLjava_lang_String_Lcom_galrelio_android_library_ui_SASAdView_AdResponseHandler_IZHandler")]
		protected virtual unsafe void LoadAd (int p0, string p1, int p2, bool p3, string p4, global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler p5, int p6, bool p7)
		{
			// The same two strings are created as in the shorter forms; the extra int and bool
			// need no cleanup.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p4 = JNIEnv.NewString (p4);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (native_p4);
				__args [5] = new JniArgumentValue ((p5 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
				__args [6] = new JniArgumentValue (p6);
				// The final bool fills the eighth slot, matching the closing IZ of the signature.
				__args [7] = new JniArgumentValue (p7);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("loadAd.(ILjava/lang/String;IZLjava/lang/String;Lcom/galrelio/android/library/ui/SASAdView$AdResponseHandler;IZ)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p4);
			}
		}

		static Delegate GetOnDestroyHandler ()
		{
			if (cb_onDestroy == null)
				cb_onDestroy = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDestroy);
			return cb_onDestroy;
		}

		static void n_OnDestroy (IntPtr jnienv, IntPtr native__this)
		{
			// Routes Java's onDestroy into the C# OnDestroy when a subclass overrides it.
			global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnDestroy ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='onDestroy' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onDestroy", "()V", "GetOnDestroyHandler")]
		public virtual unsafe void OnDestroy ()
		{
			// Disposing this C# object is a separate step; this only calls the Java onDestroy
			// method.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onDestroy.()V", this, null);
		}

		static Delegate GetOpen_Ljava_lang_String_Handler ()
		{
			if (cb_open_Ljava_lang_String_ == null)
				cb_open_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Open_Ljava_lang_String_);
			return cb_open_Ljava_lang_String_;
		}

		static void n_Open_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Copies the string and passes it to the C# Open override.
			__this.Open (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='open' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("open", "(Ljava/lang/String;)V", "GetOpen_Ljava_lang_String_Handler")]
		public virtual unsafe void Open (string p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("open.(Ljava/lang/String;)V", this, __args);
			} finally {
				// The string's local reference is freed whether or not the Java open call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetRaiseError_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_raiseError_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_raiseError_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_RaiseError_Ljava_lang_String_Ljava_lang_String_);
			return cb_raiseError_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_RaiseError_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Both strings keep their Java order when handed to the C# RaiseError.
			__this.RaiseError (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='raiseError' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("raiseError", "(Ljava/lang/String;Ljava/lang/String;)V", "GetRaiseError_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void RaiseError (string p0, string p1)
		{
			// Two Java strings are created, one per parameter. Each needs its own delete in the
			// finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("raiseError.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Deletes the second string's reference as well; skipping it would leave one local
				// reference per call.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static Delegate GetRemoveCloseButtonHandler ()
		{
			if (cb_removeCloseButton == null)
				cb_removeCloseButton = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RemoveCloseButton);
			return cb_removeCloseButton;
		}

		static void n_RemoveCloseButton (IntPtr jnienv, IntPtr native__this)
		{
			// No arguments, so the callback only resolves the peer and calls the C#
			// RemoveCloseButton.
			global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).RemoveCloseButton ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='removeCloseButton' and count(parameter)=0]"
		[global::Android.Runtime.Register ("removeCloseButton", "()V", "GetRemoveCloseButtonHandler")]
		public virtual unsafe void RemoveCloseButton ()
		{
			// Calls removeCloseButton with no argument pointer.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("removeCloseButton.()V", this, null);
		}

		static Delegate GetRemoveLoaderView_Landroid_view_View_Handler ()
		{
			if (cb_removeLoaderView_Landroid_view_View_ == null)
				cb_removeLoaderView_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveLoaderView_Landroid_view_View_);
			return cb_removeLoaderView_Landroid_view_View_;
		}

		static void n_RemoveLoaderView_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			// RemoveLoaderView is abstract in C#, so this always reaches a subclass
			// implementation. InstallLoaderView and RemoveLoaderView each receive the View as a
			// borrowed wrapper.
			__this.RemoveLoaderView (p0);
		}

		static Delegate GetResetHandler ()
		{
			if (cb_reset == null)
				cb_reset = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Reset);
			return cb_reset;
		}

		static void n_Reset (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards Java's reset into the C# Reset override.
			global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Reset ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='reset' and count(parameter)=0]"
		[global::Android.Runtime.Register ("reset", "()V", "GetResetHandler")]
		public virtual unsafe void Reset ()
		{
			// Calls reset through the usual virtual or non-virtual dispatch choice.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("reset.()V", this, null);
		}

		static Delegate GetSendJavascriptEvent_Ljava_lang_String_Ljava_util_ArrayList_Handler ()
		{
			if (cb_sendJavascriptEvent_Ljava_lang_String_Ljava_util_ArrayList_ == null)
				cb_sendJavascriptEvent_Ljava_lang_String_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SendJavascriptEvent_Ljava_lang_String_Ljava_util_ArrayList_);
			return cb_sendJavascriptEvent_Ljava_lang_String_Ljava_util_ArrayList_;
		}

		static void n_SendJavascriptEvent_Ljava_lang_String_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle wraps the Java ArrayList as an IList<string> without taking ownership,
			// so the list is still owned by the Java caller.
			global::System.Collections.Generic.IList<string> p1 = (global::System.Collections.Generic.IList<string>) global::Android.Runtime.JavaList<string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SendJavascriptEvent (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='sendJavascriptEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.ArrayList']]"
		[global::Android.Runtime.Register ("sendJavascriptEvent", "(Ljava/lang/String;Ljava/util/ArrayList;)V", "GetSendJavascriptEvent_Ljava_lang_String_Ljava_util_ArrayList_Handler")]
		public virtual unsafe void SendJavascriptEvent (string p0, global::System.Collections.Generic.IList<string> p1)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// ToLocalJniHandle builds a Java list from the managed strings and returns a local
			// reference to it, which this method must free.
			IntPtr native_p1 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("sendJavascriptEvent.(Ljava/lang/String;Ljava/util/ArrayList;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Frees the list reference as well as the event-name string; both were created
				// just for this call.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static Delegate GetSendMessage_Ljava_lang_String_Handler ()
		{
			if (cb_sendMessage_Ljava_lang_String_ == null)
				cb_sendMessage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SendMessage_Ljava_lang_String_);
			return cb_sendMessage_Ljava_lang_String_;
		}

		static void n_SendMessage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The message text reaches the C# SendMessage as an independent .NET string.
			__this.SendMessage (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='sendMessage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("sendMessage", "(Ljava/lang/String;)V", "GetSendMessage_Ljava_lang_String_Handler")]
		public virtual unsafe void SendMessage (string p0)
		{
			// One Java string is created and freed around the sendMessage call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("sendMessage.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetSetCoordinates_DDHandler ()
		{
			if (cb_setCoordinates_DD == null)
				cb_setCoordinates_DD = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double, double>) n_SetCoordinates_DD);
			return cb_setCoordinates_DD;
		}

		static void n_SetCoordinates_DD (IntPtr jnienv, IntPtr native__this, double p0, double p1)
		{
			// The two doubles arrive by value and are forwarded in order to the C# SetCoordinates.
			global::Java.Lang.Object.GetObject<Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetCoordinates (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='setCoordinates' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='double']]"
		[global::Android.Runtime.Register ("setCoordinates", "(DD)V", "GetSetCoordinates_DDHandler")]
		public virtual unsafe void SetCoordinates (double p0, double p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			// Doubles fill the JNI slots by value, matching the DD in the signature; nothing needs
			// freeing.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setCoordinates.(DD)V", this, __args);
		}

		static Delegate GetSetMessageHandler_Lcom_galrelio_android_library_ui_SASAdView_MessageHandler_Handler ()
		{
			if (cb_setMessageHandler_Lcom_galrelio_android_library_ui_SASAdView_MessageHandler_ == null)
				cb_setMessageHandler_Lcom_galrelio_android_library_ui_SASAdView_MessageHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMessageHandler_Lcom_galrelio_android_library_ui_SASAdView_MessageHandler_);
			return cb_setMessageHandler_Lcom_galrelio_android_library_ui_SASAdView_MessageHandler_;
		}

		static void n_SetMessageHandler_Lcom_galrelio_android_library_ui_SASAdView_MessageHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galrelio.Android.Library.UI.SASAdView __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Galrelio.Android.Library.UI.SASAdView.IMessageHandler p0 = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView.IMessageHandler> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The handler is resolved to the C# implementation or an IMessageHandlerInvoker before
			// the C# SetMessageHandler is called.
			__this.SetMessageHandler (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView']/method[@name='setMessageHandler' and count(parameter)=1 and parameter[1][@type='com.galrelio.android.library.ui.SASAdView.MessageHandler']]"
		[global::Android.Runtime.Register ("setMessageHandler", "(Lcom/galrelio/android/library/ui/SASAdView$MessageHandler;)V", "GetSetMessageHandler_Lcom_galrelio_android_library_ui_SASAdView_MessageHandler_Handler")]
		public virtual unsafe void SetMessageHandler (global::Com.Galrelio.Android.Library.UI.SASAdView.IMessageHandler p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null handler is sent as null; a non-null one must be a Java.Lang.Object so its
			// handle can be borrowed.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setMessageHandler.(Lcom/galrelio/android/library/ui/SASAdView$MessageHandler;)V", this, __args);
		}

		/// <summary>
		/// The shared table for the whole class. It caches the Java class reference and every field
		/// and method ID used by the accessors and calls above, keyed by "name.signature".
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/galrelio/android/library/ui/SASAdView", typeof (SASAdView));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView.AdResponseHandler']"
		[global::Android.Runtime.Register ("com/galrelio/android/library/ui/SASAdView$AdResponseHandler", DoNotGenerateAcw=true)]
		internal class IAdResponseHandlerInvoker : global::Java.Lang.Object, global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler {
			/// <summary>
			/// Global reference to the wrapped object's actual Java class, used for method lookup.
			/// It is created in the constructor and released in Dispose.
			/// </summary>
			IntPtr class_ref;
			
			/// <summary>
			/// The interface's own class reference, owned by _members. Validate uses it for the
			/// instance-of check.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the object's concrete class rather than the interface class, since that is
			/// the class the method IDs are looked up on.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Gives callers the interface type directly, without a cast.
			/// </summary>
			public static global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				// Resolves an existing C# implementation when the handle belongs to one, and
				// otherwise creates an invoker.
				return global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Runs before the base constructor, so a handle whose object does not implement
				// AdResponseHandler never becomes a wrapper. It throws InvalidCastException naming
				// the object's actual class.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.galrelio.android.library.ui.SASAdView.AdResponseHandler"));
				return handle;
			}
			
			protected override void Dispose (bool disposing)
			{
				// The guard makes a second Dispose harmless, because the field is zeroed after the
				// first release.
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				// Releases the class reference before the base class releases the object handle.
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate runs first, as part of the base call, so the class lookup below only runs
			/// on a handle already checked.
			/// </summary>
			public IAdResponseHandlerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass gives a local reference, which is promoted to a global one so it
				// stays valid after this call. The local reference is then freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}
			
			/// <summary>
			/// Delegate cache for Java calls to adLoadingCompleted on a C# implementation, built on
			/// first request like the other handler fields.
			/// </summary>
			static Delegate cb_adLoadingCompleted_Lcom_galrelio_android_library_model_SASAdElement_;
			static Delegate GetAdLoadingCompleted_Lcom_galrelio_android_library_model_SASAdElement_Handler ()
			{
				if (cb_adLoadingCompleted_Lcom_galrelio_android_library_model_SASAdElement_ == null)
					cb_adLoadingCompleted_Lcom_galrelio_android_library_model_SASAdElement_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AdLoadingCompleted_Lcom_galrelio_android_library_model_SASAdElement_);
				return cb_adLoadingCompleted_Lcom_galrelio_android_library_model_SASAdElement_;
			}

			static void n_AdLoadingCompleted_Lcom_galrelio_android_library_model_SASAdElement_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Galrelio.Android.Library.Model.SASAdElement p0 = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Model.SASAdElement> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Calls the C# implementation of AdLoadingCompleted with the borrowed SASAdElement
				// wrapper.
				__this.AdLoadingCompleted (p0);
			}

			/// <summary>
			/// Method ID for adLoadingCompleted. It is cached per invoker instance and looked up on
			/// first use, with zero meaning not yet looked up.
			/// </summary>
			IntPtr id_adLoadingCompleted_Lcom_galrelio_android_library_model_SASAdElement_;
			public unsafe void AdLoadingCompleted (global::Com.Galrelio.Android.Library.Model.SASAdElement p0)
			{
				// The lookup uses class_ref, the concrete class, so it resolves the method the
				// wrapped object actually implements.
				if (id_adLoadingCompleted_Lcom_galrelio_android_library_model_SASAdElement_ == IntPtr.Zero)
					id_adLoadingCompleted_Lcom_galrelio_android_library_model_SASAdElement_ = JNIEnv.GetMethodID (class_ref, "adLoadingCompleted", "(Lcom/galrelio/android/library/model/SASAdElement;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Direct JNI call on the wrapped object; the argument's handle is borrowed, so
				// nothing needs freeing after the call.
				JNIEnv.CallVoidMethod  (Handle, id_adLoadingCompleted_Lcom_galrelio_android_library_model_SASAdElement_, __args);
			}

			/// <summary>
			/// Delegate cache for Java calls to adLoadingFailed on a C# implementation.
			/// </summary>
			static Delegate cb_adLoadingFailed_Ljava_lang_Exception_;
			static Delegate GetAdLoadingFailed_Ljava_lang_Exception_Handler ()
			{
				if (cb_adLoadingFailed_Ljava_lang_Exception_ == null)
					cb_adLoadingFailed_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AdLoadingFailed_Ljava_lang_Exception_);
				return cb_adLoadingFailed_Ljava_lang_Exception_;
			}

			static void n_AdLoadingFailed_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView.IAdResponseHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Exception p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Hands the Java exception, as a wrapper, to the C# AdLoadingFailed. It is passed
				// as an argument, not thrown.
				__this.AdLoadingFailed (p0);
			}

			/// <summary>
			/// Per-instance method ID for adLoadingFailed, filled on the first call.
			/// </summary>
			IntPtr id_adLoadingFailed_Ljava_lang_Exception_;
			public unsafe void AdLoadingFailed (global::Java.Lang.Exception p0)
			{
				if (id_adLoadingFailed_Ljava_lang_Exception_ == IntPtr.Zero)
					id_adLoadingFailed_Ljava_lang_Exception_ = JNIEnv.GetMethodID (class_ref, "adLoadingFailed", "(Ljava/lang/Exception;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Calls adLoadingFailed on the wrapped object with the exception's borrowed
				// handle.
				JNIEnv.CallVoidMethod  (Handle, id_adLoadingFailed_Ljava_lang_Exception_, __args);
			}

			/// <summary>
			/// Table for the interface class. It uses plain JniPeerMembers, unlike the outer
			/// class's table.
			/// </summary>
			internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/galrelio/android/library/ui/SASAdView$AdResponseHandler", typeof (IAdResponseHandlerInvoker));
		}
		
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.galrelio.android.library.ui']/interface[@name='SASAdView.AdResponseHandler']"
		[global::Android.Runtime.Register ("com/galrelio/android/library/ui/SASAdView$AdResponseHandler", "", "Com.Galrelio.Android.Library.UI.SASAdView/IAdResponseHandlerInvoker")]
		public interface IAdResponseHandler : global::Android.Runtime.IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/interface[@name='SASAdView.AdResponseHandler']/method[@name='adLoadingCompleted' and count(parameter)=1 and parameter[1][@type='com.galrelio.android.library.model.SASAdElement']]"
			[global::Android.Runtime.Register ("adLoadingCompleted", "(Lcom/galrelio/android/library/model/SASAdElement;)V", "GetAdLoadingCompleted_Lcom_galrelio_android_library_model_SASAdElement_Handler:Com.Galrelio.Android.Library.UI.SASAdView/IAdResponseHandlerInvoker, GalreLioDroid")]
			void AdLoadingCompleted (global::Com.Galrelio.Android.Library.Model.SASAdElement p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/interface[@name='SASAdView.AdResponseHandler']/method[@name='adLoadingFailed' and count(parameter)=1 and parameter[1][@type='java.lang.Exception']]"
			[global::Android.Runtime.Register ("adLoadingFailed", "(Ljava/lang/Exception;)V", "GetAdLoadingFailed_Ljava_lang_Exception_Handler:Com.Galrelio.Android.Library.UI.SASAdView/IAdResponseHandlerInvoker, GalreLioDroid")]
			void AdLoadingFailed (global::Java.Lang.Exception p0);

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASAdView.MessageHandler']"
		[global::Android.Runtime.Register ("com/galrelio/android/library/ui/SASAdView$MessageHandler", DoNotGenerateAcw=true)]
		internal class IMessageHandlerInvoker : global::Java.Lang.Object, global::Com.Galrelio.Android.Library.UI.SASAdView.IMessageHandler {
			/// <summary>
			/// Global reference to the concrete class of the wrapped object. It is released in
			/// Dispose.
			/// </summary>
			IntPtr class_ref;
			
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				// Dispatch uses the concrete class, matching where handleMessage's method ID is
				// looked up.
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public static global::Com.Galrelio.Android.Library.UI.SASAdView.IMessageHandler GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				// Returns the C# implementation when the handle belongs to one, and an invoker
				// otherwise.
				return global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView.IMessageHandler> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Rejects any handle whose object does not implement MessageHandler before a
				// wrapper is built, throwing InvalidCastException with the actual class name.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.galrelio.android.library.ui.SASAdView.MessageHandler"));
				return handle;
			}
			
			protected override void Dispose (bool disposing)
			{
				// Frees the global class reference once; zeroing the field afterwards makes a
				// repeated Dispose do nothing.
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IMessageHandlerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Promotes the local class reference to a global one, then frees the local
				// reference, as in the other invoker.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}
			
			/// <summary>
			/// Delegate cache for Java calls to handleMessage on a C# implementation of
			/// IMessageHandler.
			/// </summary>
			static Delegate cb_handleMessage_Ljava_lang_String_;
			static Delegate GetHandleMessage_Ljava_lang_String_Handler ()
			{
				if (cb_handleMessage_Ljava_lang_String_ == null)
					cb_handleMessage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_HandleMessage_Ljava_lang_String_);
				return cb_handleMessage_Ljava_lang_String_;
			}

			static void n_HandleMessage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Galrelio.Android.Library.UI.SASAdView.IMessageHandler __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.UI.SASAdView.IMessageHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// Passes the copied message string to the C# HandleMessage.
				__this.HandleMessage (p0);
			}

			/// <summary>
			/// Per-instance method ID for handleMessage, looked up on first call against the
			/// concrete class.
			/// </summary>
			IntPtr id_handleMessage_Ljava_lang_String_;
			public unsafe void HandleMessage (string p0)
			{
				if (id_handleMessage_Ljava_lang_String_ == IntPtr.Zero)
					id_handleMessage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "handleMessage", "(Ljava/lang/String;)V");
				// Creates a Java string for the message; it must be freed after the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod  (Handle, id_handleMessage_Ljava_lang_String_, __args);
				// Frees the message string's local reference after the Java call returns.
				JNIEnv.DeleteLocalRef (native_p0);
			}

			/// <summary>
			/// Table for the MessageHandler interface class, used by the Validate check and the
			/// threshold type.
			/// </summary>
			internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/galrelio/android/library/ui/SASAdView$MessageHandler", typeof (IMessageHandlerInvoker));
		}
		
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.galrelio.android.library.ui']/interface[@name='SASAdView.MessageHandler']"
		[global::Android.Runtime.Register ("com/galrelio/android/library/ui/SASAdView$MessageHandler", "", "Com.Galrelio.Android.Library.UI.SASAdView/IMessageHandlerInvoker")]
		public interface IMessageHandler : global::Android.Runtime.IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.ui']/interface[@name='SASAdView.MessageHandler']/method[@name='handleMessage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("handleMessage", "(Ljava/lang/String;)V", "GetHandleMessage_Ljava_lang_String_Handler:Com.Galrelio.Android.Library.UI.SASAdView/IMessageHandlerInvoker, GalreLioDroid")]
			void HandleMessage (string p0);

		}
	}
}
