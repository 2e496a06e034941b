/*
 * Concrete wrapper used when a managed reference of the abstract FloatingBaseExpandableListAdapter
 * type must be made for a Java object that has no managed subclass. The abstract methods of this
 * class and of BaseExpandableListAdapter are overridden here. Each override packs its arguments
 * into a stack array, calls the Java method with the same name by name and JNI signature through
 * this class's _members, and converts the result back. View arguments cross as their JNI handles,
 * with null sent as a zero handle. Object results are wrapped while the wrapper takes over the
 * returned local reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Quavalia.Fgelv.Lib {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.quavalia.fgelv.lib']/class[@name='FloatingBaseExpandableListAdapter']"
	[global::Android.Runtime.Register ("com/quavalia/fgelv/lib/FloatingBaseExpandableListAdapter", DoNotGenerateAcw=true)]
	internal class FloatingBaseExpandableListAdapterInvoker : FloatingBaseExpandableListAdapter {
		/// <summary>
		/// The only constructor takes an existing handle. The invoker never creates a Java object
		/// itself; it only wraps one it is given.
		/// </summary>
		public FloatingBaseExpandableListAdapterInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// new hides the base _members, so every lookup below goes through a table whose managed
		/// type is the invoker. Both tables name the same Java class, so method lookups resolve
		/// against that class.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new JniPeerMembers ("com/quavalia/fgelv/lib/FloatingBaseExpandableListAdapter", typeof (FloatingBaseExpandableListAdapterInvoker));

		/// <summary>
		/// Returning the invoker's table makes runtime lookups through JniPeerMembers use it
		/// instead of the base table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdType is overridden but ThresholdClass is not, so the class handle still comes
		/// from the base table. Both tables use the same Java class name.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quavalia.fgelv.lib']/class[@name='FloatingBaseExpandableListAdapter']/method[@name='getGroupViewFloatingHeader' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='boolean'] and parameter[3][@type='android.view.View'] and parameter[4][@type='android.view.ViewGroup']]"
		[Register ("getGroupViewFloatingHeader", "(IZLandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;", "GetGetGroupViewFloatingHeader_IZLandroid_view_View_Landroid_view_ViewGroup_Handler")]
		public override unsafe global::Android.Views.View GetGroupViewFloatingHeader (int p0, bool p1, global::Android.Views.View p2, global::Android.Views.ViewGroup p3)
		{
			// The id is the Java method name, a dot and the JNI signature. It must match the Java
			// declaration exactly, including the return type after the closing parenthesis.
			const string __id = "getGroupViewFloatingHeader.(IZLandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;";
			// The buffer lives on the stack for this call only. Its length of 4 equals the
			// parameter count in the signature.
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			// A null view goes to Java as a zero handle, which is Java null. Otherwise the view's
			// existing handle is passed without creating a new reference.
			__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			__args [3] = new JniArgumentValue ((p3 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
			// The abstract invoke variant dispatches virtually, so the Java object's own
			// implementation runs.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
			// TransferLocalRef lets the returned wrapper take over the local reference Java
			// returned, rather than the reference being left for this method to manage.
			return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='android.widget']/class[@name='BaseExpandableListAdapter']/method[@name='getGroupCount' and count(parameter)=0]"
		public override unsafe int GroupCount {
			// Register sits on the getter because the Java method getGroupCount is exposed here as
			// the GroupCount property.
			[Register ("getGroupCount", "()I", "GetGetGroupCountHandler")]
			get {
				const string __id = "getGroupCount.()I";
				// There are no arguments, so null replaces the argument array. The int result
				// needs no handle conversion.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='android.widget']/class[@name='BaseExpandableListAdapter']/method[@name='hasStableIds' and count(parameter)=0]"
		public override unsafe bool HasStableIds {
			[Register ("hasStableIds", "()Z", "GetGetHasStableIdsHandler")]
			get {
				// The Z in the signature is Java boolean, which matches the Boolean invoke variant
				// used below.
				const string __id = "hasStableIds.()Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='android.widget']/class[@name='BaseExpandableListAdapter']/method[@name='getChild' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("getChild", "(II)Ljava/lang/Object;", "GetGetChild_IIHandler")]
		public override unsafe global::Java.Lang.Object GetChild (int groupPosition, int childPosition)
		{
			// The result is wrapped only as Java.Lang.Object, so callers must convert it to the
			// concrete type the Java adapter stores.
			const string __id = "getChild.(II)Ljava/lang/Object;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (groupPosition);
			__args [1] = new JniArgumentValue (childPosition);
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='android.widget']/class[@name='BaseExpandableListAdapter']/method[@name='getChildId' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("getChildId", "(II)J", "GetGetChildId_IIHandler")]
		public override unsafe long GetChildId (int groupPosition, int childPosition)
		{
			const string __id = "getChildId.(II)J";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (groupPosition);
			__args [1] = new JniArgumentValue (childPosition);
			// The Int64 variant matches the J (long) return in the signature, and the id value
			// comes back unchanged.
			var __rm = _members.InstanceMethods.InvokeAbstractInt64Method(__id, this, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='android.widget']/class[@name='BaseExpandableListAdapter']/method[@name='getChildrenCount' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getChildrenCount", "(I)I", "GetGetChildrenCount_IHandler")]
		public override unsafe int GetChildrenCount (int groupPosition)
		{
			const string __id = "getChildrenCount.(I)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// groupPosition is passed as is, with no range check here, so any bounds handling is
			// left to the Java implementation.
			__args [0] = new JniArgumentValue (groupPosition);
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method(__id, this, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='android.widget']/class[@name='BaseExpandableListAdapter']/method[@name='getChildView' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='boolean'] and parameter[4][@type='android.view.View'] and parameter[5][@type='android.view.ViewGroup']]"
		[Register ("getChildView", "(IIZLandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;", "GetGetChildView_IIZLandroid_view_View_Landroid_view_ViewGroup_Handler")]
		public override unsafe global::Android.Views.View GetChildView (int groupPosition, int childPosition, bool isLastChild, global::Android.Views.View convertView, global::Android.Views.ViewGroup parent)
		{
			const string __id = "getChildView.(IIZLandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;";
			// Argument order must follow the signature (IIZ…). For example, GetChildView(2, 0,
			// true, null, list) fills the slots with 2, 0, true, a zero handle and list's handle.
			JniArgumentValue* __args = stackalloc JniArgumentValue [5];
			__args [0] = new JniArgumentValue (groupPosition);
			__args [1] = new JniArgumentValue (childPosition);
			__args [2] = new JniArgumentValue (isLastChild);
			__args [3] = new JniArgumentValue ((convertView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) convertView).Handle);
			__args [4] = new JniArgumentValue ((parent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) parent).Handle);
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
			// The returned view may be convertView's Java object reused or a new one. In either
			// case the wrapper takes ownership of the local reference Java returned.
			return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='android.widget']/class[@name='BaseExpandableListAdapter']/method[@name='getGroup' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getGroup", "(I)Ljava/lang/Object;", "GetGetGroup_IHandler")]
		public override unsafe global::Java.Lang.Object GetGroup (int groupPosition)
		{
			const string __id = "getGroup.(I)Ljava/lang/Object;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (groupPosition);
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
			// Same conversion as GetChild: a plain Java.Lang.Object that owns the returned local
			// reference.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='android.widget']/class[@name='BaseExpandableListAdapter']/method[@name='getGroupId' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getGroupId", "(I)J", "GetGetGroupId_IHandler")]
		public override unsafe long GetGroupId (int groupPosition)
		{
			const string __id = "getGroupId.(I)J";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (groupPosition);
			// The id is returned as a long straight from Java, with no conversion.
			var __rm = _members.InstanceMethods.InvokeAbstractInt64Method(__id, this, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='android.widget']/class[@name='BaseExpandableListAdapter']/method[@name='getGroupView' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='boolean'] and parameter[3][@type='android.view.View'] and parameter[4][@type='android.view.ViewGroup']]"
		[Register ("getGroupView", "(IZLandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;", "GetGetGroupView_IZLandroid_view_View_Landroid_view_ViewGroup_Handler")]
		public override unsafe global::Android.Views.View GetGroupView (int groupPosition, bool isExpanded, global::Android.Views.View convertView, global::Android.Views.ViewGroup parent)
		{
			const string __id = "getGroupView.(IZLandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (groupPosition);
			// isExpanded travels as a JNI boolean in the second slot, after the int position, as
			// the (IZ…) signature requires.
			__args [1] = new JniArgumentValue (isExpanded);
			__args [2] = new JniArgumentValue ((convertView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) convertView).Handle);
			__args [3] = new JniArgumentValue ((parent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) parent).Handle);
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
			// The view Java returns is wrapped with ownership of its local reference, like the
			// result of GetChildView.
			return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='android.widget']/class[@name='BaseExpandableListAdapter']/method[@name='isChildSelectable' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("isChildSelectable", "(II)Z", "GetIsChildSelectable_IIHandler")]
		public override unsafe bool IsChildSelectable (int groupPosition, int childPosition)
		{
			const string __id = "isChildSelectable.(II)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (groupPosition);
			__args [1] = new JniArgumentValue (childPosition);
			// Both positions go to Java as ints, and the boolean result is returned directly.
			var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod(__id, this, __args);
			return __rm;
		}

	}
}
