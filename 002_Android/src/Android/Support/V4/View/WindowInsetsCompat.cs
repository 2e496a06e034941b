using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Support.V4.View {

	// Metadata.xml XPath class reference: path="/api/package[@name='android.support.v4.view']/class[@name='WindowInsetsCompat']"
	[global::Android.Runtime.Register ("android/support/v4/view/WindowInsetsCompat", DoNotGenerateAcw=true)]
	public class WindowInsetsCompat : global::Java.Lang.Object {

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("android/support/v4/view/WindowInsetsCompat", typeof (WindowInsetsCompat));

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
		/// Wraps a Java WindowInsetsCompat that already exists, such as the insets a listener
		/// receives.
		/// </summary>
		protected WindowInsetsCompat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
