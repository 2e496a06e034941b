/*
 * Exposes a Java video controller to C# over JNI, in both directions. A managed call such as
 * PlayVideo converts its arguments to JNI references and invokes the Java method of the same name
 * and signature through the shared static _members lookup table. In the other direction, each n_
 * method receives a call from Java, finds the managed peer and runs its possibly overridden C#
 * method. The Get...Handler methods build and cache those entry delegates. Static and instance
 * Java fields are read and written through the same table, keyed by name and JNI signature.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Galrelio.Android.Library.Controller.Mraid
{
	[global::Android.Runtime.Register ("com/galrelio/android/library/controller/mraid/SASMRAIDVideoController", DoNotGenerateAcw=true)]
	public class SASMRAIDVideoController : global::Java.Lang.Object, global::Com.Galrelio.Android.Library.UI.SASVideoView.IOnVideoViewVisibilityChanged
	{
		/// <summary>
		/// Every field, constructor and method below finds its Java counterpart through this table
		/// by a "name.signature" string. Each string must match the Java declaration exactly, or
		/// the lookup fails at run time rather than at build time.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/galrelio/android/library/controller/mraid/SASMRAIDVideoController", typeof (SASMRAIDVideoController));

		/// <summary>
		/// These delegate caches, one per overridable method, stay null until the matching
		/// Get...Handler first runs. After that, the same delegate is returned on every later call.
		/// </summary>
		static Delegate cb_onOrientationChanged;
		static Delegate cb_onVideoViewVisibilityChanged_I;
		static Delegate cb_playVideo_Ljava_lang_String_ZZZZarrayILjava_lang_String_Ljava_lang_String_;
		static Delegate cb_playVideoInNativePlayer_Ljava_lang_String_;
		static Delegate cb_releasePlayer;
		static Delegate cb_setCloseButtonPosition_I;
		static Delegate cb_volumeChanged;

		[global::Android.Runtime.Register ("MRAID_VIDEO_JS_NAME")]
		public static String MraidVideoJsName
		{
			get {
				// The local reference from the static field read is handed to GetString with
				// TransferLocalRef, so it is released once it has been converted to a managed
				// string.
				var __v = _members.StaticFields.GetObjectValue ("MRAID_VIDEO_JS_NAME.Ljava/lang/String;");
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// NewString yields a local reference that the finally block deletes even if
				// SetValue throws. Once assigned, the Java field holds its own reference to the
				// string.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.StaticFields.SetValue ("MRAID_VIDEO_JS_NAME.Ljava/lang/String;", new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("onVideoViewCompletionListener")]
		public global::Android.Media.MediaPlayer.IOnCompletionListener OnVideoViewCompletionListener
		{
			get {
				// Instance field reads pass this so the lookup targets this object's Java
				// instance. GetObject then wraps the returned listener and takes over its local
				// reference.
				var __v = _members.InstanceFields.GetObjectValue ("onVideoViewCompletionListener.Landroid/media/MediaPlayer$OnCompletionListener;", this);
				return global::Java.Lang.Object.GetObject<global::Android.Media.MediaPlayer.IOnCompletionListener> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// ToLocalJniHandle turns the managed listener into a local reference for the
				// assignment. That reference is deleted right after, because the Java field keeps
				// its own.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("onVideoViewCompletionListener.Landroid/media/MediaPlayer$OnCompletionListener;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("onVideoViewErrorListener")]
		public global::Android.Media.MediaPlayer.IOnErrorListener OnVideoViewErrorListener
		{
			get {
				var __v = _members.InstanceFields.GetObjectValue ("onVideoViewErrorListener.Landroid/media/MediaPlayer$OnErrorListener;", this);
				return global::Java.Lang.Object.GetObject<global::Android.Media.MediaPlayer.IOnErrorListener> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("onVideoViewErrorListener.Landroid/media/MediaPlayer$OnErrorListener;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.Register ("onVideoViewPreparedListener")]
		public global::Android.Media.MediaPlayer.IOnPreparedListener OnVideoViewPreparedListener
		{
			get {
				var __v = _members.InstanceFields.GetObjectValue ("onVideoViewPreparedListener.Landroid/media/MediaPlayer$OnPreparedListener;", this);
				return global::Java.Lang.Object.GetObject<global::Android.Media.MediaPlayer.IOnPreparedListener> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("onVideoViewPreparedListener.Landroid/media/MediaPlayer$OnPreparedListener;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The Java class handle for this type comes from the same lookup table that all the
		/// members use.
		/// </summary>
		internal static IntPtr class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		/// <summary>
		/// The base object compares against this class and type to tell an instance of this exact
		/// class from one of a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java instance that already exists. The
		/// transfer argument decides whether this wrapper takes ownership of the passed reference.
		/// </summary>
		protected SASMRAIDVideoController (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "(Lcom/galrelio/android/library/ui/SASAdView;)V", "")]
		public unsafe SASMRAIDVideoController (global::Com.Galrelio.Android.Library.UI.SASAdView p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Lcom/galrelio/android/library/ui/SASAdView;)V";

			// A nonzero handle means a Java object is already attached to this peer. Returning
			// here avoids creating a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null p0 is passed to Java as a null reference.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// GetType() is passed so that a managed subclass gets an instance of its own Java
			// class. The handle is attached before FinishCreateInstance runs the Java constructor,
			// so this peer is already bound if that constructor calls back into managed overrides.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		/// <summary>
		/// The third argument of a method's Register attribute names its handler. When Java needs
		/// the native entry for a managed override, this handler supplies n_OnOrientationChanged,
		/// wrapped once and cached.
		/// </summary>
		static Delegate GetOnOrientationChangedHandler ()
		{
			if (cb_onOrientationChanged == null)
				cb_onOrientationChanged = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnOrientationChanged);
			return cb_onOrientationChanged;
		}

		/// <summary>
		/// This is the Java-to-managed path. DoNotTransfer is used because the this reference
		/// belongs to the calling JNI frame, not to this method.
		/// </summary>
		static void n_OnOrientationChanged (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<SASMRAIDVideoController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnOrientationChanged ();
		}

		[global::Android.Runtime.Register ("onOrientationChanged", "()V", "GetOnOrientationChangedHandler")]
		public virtual unsafe void OnOrientationChanged ()
		{
			// InvokeVirtualVoidMethod dispatches virtually only for an instance of this exact
			// class. For a managed subclass it calls the Java method non-virtually, so an override
			// that calls base does not loop back into itself.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onOrientationChanged.()V", this, null);
		}

		static Delegate GetOnVideoViewVisibilityChanged_IHandler ()
		{
			if (cb_onVideoViewVisibilityChanged_I == null)
				cb_onVideoViewVisibilityChanged_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnVideoViewVisibilityChanged_I);
			return cb_onVideoViewVisibilityChanged_I;
		}

		/// <summary>
		/// The int visibility value from Java is passed through unchanged. This is how the Java
		/// side reaches the SASVideoView.IOnVideoViewVisibilityChanged implementation.
		/// </summary>
		static void n_OnVideoViewVisibilityChanged_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<SASMRAIDVideoController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnVideoViewVisibilityChanged (p0);
		}

		[global::Android.Runtime.Register ("onVideoViewVisibilityChanged", "(I)V", "GetOnVideoViewVisibilityChanged_IHandler")]
		public virtual unsafe void OnVideoViewVisibilityChanged (int p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The stack buffer holds one slot for the single int argument.
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onVideoViewVisibilityChanged.(I)V", this, __args);
		}

		static Delegate GetPlayVideo_Ljava_lang_String_ZZZZarrayILjava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_playVideo_Ljava_lang_String_ZZZZarrayILjava_lang_String_Ljava_lang_String_ == null)
				cb_playVideo_Ljava_lang_String_ZZZZarrayILjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool, bool, bool, bool, IntPtr, IntPtr, IntPtr>) n_PlayVideo_Ljava_lang_String_ZZZZarrayILjava_lang_String_Ljava_lang_String_);
			return cb_playVideo_Ljava_lang_String_ZZZZarrayILjava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// The Java strings and the int array are copied into managed values before the override
		/// runs. Because the array is a copy, any changes must be written back afterwards.
		/// </summary>
		static void n_PlayVideo_Ljava_lang_String_ZZZZarrayILjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, bool p2, bool p3, bool p4, IntPtr native_p5, IntPtr native_p6, IntPtr native_p7)
		{
			var __this = global::Java.Lang.Object.GetObject<SASMRAIDVideoController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			int[] p5 = (int[]) JNIEnv.GetArray (native_p5, JniHandleOwnership.DoNotTransfer, typeof (int));
			string p6 = JNIEnv.GetString (native_p6, JniHandleOwnership.DoNotTransfer);
			string p7 = JNIEnv.GetString (native_p7, JniHandleOwnership.DoNotTransfer);
			__this.PlayVideo (p0, p1, p2, p3, p4, p5, p6, p7);
			// A null Java array arrives as a null p5, so there is nothing to copy back. Otherwise,
			// values written by a managed override become visible to the Java caller; for example,
			// setting p5[0] = 7 in { 1, 2 } leaves the Java array as { 7, 2 }.
			if (p5 != null)
				JNIEnv.CopyArray (p5, native_p5);
		}

		[global::Android.Runtime.Register ("playVideo", "(Ljava/lang/String;ZZZZ[ILjava/lang/String;Ljava/lang/String;)V", "GetPlayVideo_Ljava_lang_String_ZZZZarrayILjava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void PlayVideo (string p0, bool p1, bool p2, bool p3, bool p4, int[] p5, string p6, string p7)
		{
			// Each reference argument becomes a JNI local reference before the call. The finally
			// block releases every one of them, even if the Java method throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p5 = JNIEnv.NewArray (p5);
			IntPtr native_p6 = JNIEnv.NewString (p6);
			IntPtr native_p7 = JNIEnv.NewString (p7);
			try {
				// The eight slots follow the order of the Java signature: string, four booleans,
				// int array, string, string.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue (native_p5);
				__args [6] = new JniArgumentValue (native_p6);
				__args [7] = new JniArgumentValue (native_p7);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("playVideo.(Ljava/lang/String;ZZZZ[ILjava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Values written into the Java array during the call are copied back into p5
				// before its reference is deleted. For example, if Java stores 9 at index 1 of {
				// 3, 4 }, the caller sees { 3, 9 }.
				if (p5 != null) {
					JNIEnv.CopyArray (native_p5, p5);
					JNIEnv.DeleteLocalRef (native_p5);
				}
				JNIEnv.DeleteLocalRef (native_p6);
				JNIEnv.DeleteLocalRef (native_p7);
			}
		}

		static Delegate GetPlayVideoInNativePlayer_Ljava_lang_String_Handler ()
		{
			if (cb_playVideoInNativePlayer_Ljava_lang_String_ == null)
				cb_playVideoInNativePlayer_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_PlayVideoInNativePlayer_Ljava_lang_String_);
			return cb_playVideoInNativePlayer_Ljava_lang_String_;
		}

		/// <summary>
		/// The string is copied into managed memory, and the reference belongs to the caller, so
		/// nothing is deleted here.
		/// </summary>
		static void n_PlayVideoInNativePlayer_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<SASMRAIDVideoController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PlayVideoInNativePlayer (p0);
		}

		[global::Android.Runtime.Register ("playVideoInNativePlayer", "(Ljava/lang/String;)V", "GetPlayVideoInNativePlayer_Ljava_lang_String_Handler")]
		public virtual unsafe void PlayVideoInNativePlayer (string p0)
		{
			// The local string reference is released in finally whether or not
			// playVideoInNativePlayer throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("playVideoInNativePlayer.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetReleasePlayerHandler ()
		{
			if (cb_releasePlayer == null)
				cb_releasePlayer = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ReleasePlayer);
			return cb_releasePlayer;
		}

		/// <summary>
		/// The release call goes to the managed peer, so a subclass override runs instead of the
		/// Java body.
		/// </summary>
		static void n_ReleasePlayer (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<SASMRAIDVideoController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ReleasePlayer ();
		}

		[global::Android.Runtime.Register ("releasePlayer", "()V", "GetReleasePlayerHandler")]
		public virtual unsafe void ReleasePlayer ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("releasePlayer.()V", this, null);
		}

		static Delegate GetSetCloseButtonPosition_IHandler ()
		{
			if (cb_setCloseButtonPosition_I == null)
				cb_setCloseButtonPosition_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetCloseButtonPosition_I);
			return cb_setCloseButtonPosition_I;
		}

		static void n_SetCloseButtonPosition_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<SASMRAIDVideoController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCloseButtonPosition (p0);
		}

		[global::Android.Runtime.Register ("setCloseButtonPosition", "(I)V", "GetSetCloseButtonPosition_IHandler")]
		public virtual unsafe void SetCloseButtonPosition (int p0)
		{
			// The int is passed by value, so unlike PlayVideo there is nothing to copy back or
			// release.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setCloseButtonPosition.(I)V", this, __args);
		}

		static Delegate GetVolumeChangedHandler ()
		{
			if (cb_volumeChanged == null)
				cb_volumeChanged = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_VolumeChanged);
			return cb_volumeChanged;
		}

		/// <summary>
		/// As with the other callbacks, the peer is looked up by its Java reference without taking
		/// ownership of it.
		/// </summary>
		static void n_VolumeChanged (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<SASMRAIDVideoController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.VolumeChanged ();
		}

		[global::Android.Runtime.Register ("volumeChanged", "()V", "GetVolumeChangedHandler")]
		public virtual unsafe void VolumeChanged ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("volumeChanged.()V", this, null);
		}
	}
}
