using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Galrelio.Android.Library.Provider.Http {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galrelio.android.library.provider.http']/class[@name='SASHttpAdElementProvider']"
	[global::Android.Runtime.Register ("com/galrelio/android/library/provider/http/SASHttpAdElementProvider", DoNotGenerateAcw=true)]
	public class SASHttpAdElementProvider : global::Java.Lang.Object {

		/// <summary>
		/// The JNI class name must match the Register attribute; the ad view's mAdElementProvider
		/// field holds an object of this class.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/galrelio/android/library/provider/http/SASHttpAdElementProvider", typeof (SASHttpAdElementProvider));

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
		protected SASHttpAdElementProvider (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
