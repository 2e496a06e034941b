using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Galrelio.Android.Library.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galrelio.android.library.model']/class[@name='SASAdElement']"
	[global::Android.Runtime.Register ("com/galrelio/android/library/model/SASAdElement", DoNotGenerateAcw=true)]
	public class SASAdElement : global::Java.Lang.Object {

		/// <summary>
		/// The ad that a load answers with. The JNI class name must match the Register attribute.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/galrelio/android/library/model/SASAdElement", typeof (SASAdElement));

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
		protected SASAdElement (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getClickUrl;
		static Delegate GetGetClickUrlHandler ()
		{
			if (cb_getClickUrl == null)
				cb_getClickUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetClickUrl);
			return cb_getClickUrl;
		}

		/// <summary>
		/// Called from Java when a managed subclass overrides ClickUrl. The string goes back to
		/// Java as a new local reference.
		/// </summary>
		static IntPtr n_GetClickUrl (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galrelio.Android.Library.Model.SASAdElement __this = global::Java.Lang.Object.GetObject<global::Com.Galrelio.Android.Library.Model.SASAdElement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ClickUrl);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galrelio.android.library.model']/class[@name='SASAdElement']/method[@name='getClickUrl' and count(parameter)=0]"
		public virtual unsafe string ClickUrl {
			[Register ("getClickUrl", "()Ljava/lang/String;", "GetGetClickUrlHandler")]
			get {
				const string __id = "getClickUrl.()Ljava/lang/String;";
				try {
					// The Java string is copied into a managed one, and TransferLocalRef releases
					// the returned local reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
