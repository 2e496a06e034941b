using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Galrelio.Android.Library.Controller {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galrelio.android.library.controller']/class[@name='SASWebViewClient']"
	[global::Android.Runtime.Register ("com/galrelio/android/library/controller/SASWebViewClient", DoNotGenerateAcw=true)]
	public class SASWebViewClient : global::Java.Lang.Object {

		/// <summary>
		/// The JNI class name must match the Register attribute; the ad view's mWebViewClient field
		/// holds an object of this class.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/galrelio/android/library/controller/SASWebViewClient", typeof (SASWebViewClient));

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
		protected SASWebViewClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
