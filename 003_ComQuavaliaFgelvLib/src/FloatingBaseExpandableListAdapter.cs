/*
 * Managed peer of the Java class com/quavalia/fgelv/lib/FloatingBaseExpandableListAdapter, an
 * expandable list adapter that adds one abstract method, GetGroupViewFloatingHeader, for managed
 * subclasses to implement. Calls run in both directions. The Register attribute on that method
 * names a handler factory that gives Java a delegate to n_GetGroupViewFloatingHeader, which
 * unwraps the JNI handles and calls the managed override. The parameterless constructor and the
 * peer properties read the shared static _members table for the class handle and for instance
 * creation.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Quavalia.Fgelv.Lib {
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.quavalia.fgelv.lib']/class[@name='FloatingBaseExpandableListAdapter']"
	[global::Android.Runtime.Register ("com/quavalia/fgelv/lib/FloatingBaseExpandableListAdapter", DoNotGenerateAcw=true)]
	abstract public class FloatingBaseExpandableListAdapter : global::Android.Widget.BaseExpandableListAdapter {
		
		/// <summary>
		/// Set once by the handler factory below, so every later lookup returns the same delegate
		/// instead of wrapping the callback again.
		/// </summary>
		static Delegate cb_getGroupViewFloatingHeader_IZLandroid_view_View_Landroid_view_ViewGroup_;
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.quavalia.fgelv.lib']/class[@name='FloatingBaseExpandableListAdapter']/method[@name='getGroupViewFloatingHeader' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='boolean'] and parameter[3][@type='android.view.View'] and parameter[4][@type='android.view.ViewGroup']]"
		[Register ("getGroupViewFloatingHeader", "(IZLandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;", "GetGetGroupViewFloatingHeader_IZLandroid_view_View_Landroid_view_ViewGroup_Handler")]
		public abstract global::Android.Views.View GetGroupViewFloatingHeader (int p0, bool p1, global::Android.Views.View p2, global::Android.Views.ViewGroup p3);

		/// <summary>
		/// JNI handle of the Java class, read from _members. It is internal, so other code in this
		/// assembly can reach it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Paired with ThresholdType below. Both read _members, so they name the same Java class
		/// and managed type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object handle. The transfer value says whether this wrapper takes
		/// ownership of that reference.
		/// </summary>
		protected FloatingBaseExpandableListAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.quavalia.fgelv.lib']/class[@name='FloatingBaseExpandableListAdapter']/constructor[@name='FloatingBaseExpandableListAdapter' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe FloatingBaseExpandableListAdapter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already bound to this wrapper, so the
			// constructor returns instead of creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			// Passes GetType(), the runtime type, so the Java instance created matches the
			// concrete managed subclass rather than this abstract class.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle is bound before FinishCreateInstance runs the Java ()V constructor, so
			// the object already maps to this wrapper while that constructor runs.
			// TransferLocalRef hands the local reference over to the wrapper.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Handler named in the Register attribute on GetGroupViewFloatingHeader. It returns the
		/// delegate that Java calls for that method, creating it on first use.
		/// </summary>
		static Delegate GetGetGroupViewFloatingHeader_IZLandroid_view_View_Landroid_view_ViewGroup_Handler ()
		{
			if (cb_getGroupViewFloatingHeader_IZLandroid_view_View_Landroid_view_ViewGroup_ == null)
				cb_getGroupViewFloatingHeader_IZLandroid_view_View_Landroid_view_ViewGroup_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool, IntPtr, IntPtr,IntPtr>) n_GetGroupViewFloatingHeader_IZLandroid_view_View_Landroid_view_ViewGroup_);
			return cb_getGroupViewFloatingHeader_IZLandroid_view_View_Landroid_view_ViewGroup_;
		}

		/// <summary>
		/// Entry point from Java. native__this is the Java object, p0 and p1 arrive as plain
		/// values, and the two view arguments arrive as JNI handles.
		/// </summary>
		static IntPtr n_GetGroupViewFloatingHeader_IZLandroid_view_View_Landroid_view_ViewGroup_ (IntPtr jnienv, IntPtr native__this, int p0, bool p1, IntPtr native_p2, IntPtr native_p3)
		{
			// DoNotTransfer is used because these handles belong to the Java caller, so the
			// wrappers borrow them without taking ownership.
			global::Com.Quavalia.Fgelv.Lib.FloatingBaseExpandableListAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Quavalia.Fgelv.Lib.FloatingBaseExpandableListAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p2 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.ViewGroup p3 = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (native_p3, JniHandleOwnership.DoNotTransfer);
			// Virtual call, so the concrete managed subclass's override produces the view.
			global::Android.Views.View __ret = __this.GetGroupViewFloatingHeader (p0, p1, p2, p3);
			// Java receives a new local reference to the returned view.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
		
		/// <summary>
		/// Peer table keyed by the Java class name, shared by class_ref, JniPeerMembers, both
		/// threshold properties and the parameterless constructor.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/quavalia/fgelv/lib/FloatingBaseExpandableListAdapter", typeof (FloatingBaseExpandableListAdapter));
	}
}
