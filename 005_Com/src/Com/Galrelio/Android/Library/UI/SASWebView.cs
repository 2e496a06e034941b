using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Galrelio.Android.Library.UI {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galrelio.android.library.ui']/class[@name='SASWebView']"
	[global::Android.Runtime.Register ("com/galrelio/android/library/ui/SASWebView", DoNotGenerateAcw=true)]
	public class SASWebView : global::Android.Webkit.WebView {

		/// <summary>
		/// The JNI class name must match the Register attribute; the ad view shows its ad in a view of
		/// this class.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/galrelio/android/library/ui/SASWebView", typeof (SASWebView));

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
		protected SASWebView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
