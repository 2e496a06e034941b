/*
 * Exposes a Java expandable-list adapter class to managed code as a subclass of
 * BaseExpandableListAdapter, sending every member call through JNI. Calls from C# go through the
 * managed members, which pack arguments into a stack buffer and invoke the Java method by its
 * "name.signature" key through the shared _members table. Calls from Java into a managed subclass
 * take the opposite path. A lazily built static delegate, found by the handler name in each
 * Register attribute, turns raw JNI handles back into managed peers and calls the virtual member,
 * so a C# override runs. An instance needs its Java peer before any member is used, and the public
 * constructor creates it.
 */
using System;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using Java.Interop;
using Java.Lang;


namespace Com.Quavalia.Fgelv.Lib
{
    /// <summary>
    /// DoNotGenerateAcw=true means no Java callable wrapper is produced for this type. The Register
    /// name binds it to an existing Java class, which has to be present in the app for the _members
    /// lookups to succeed.
    /// </summary>
    [Register ("com/quavalia/fgelv/lib/WrapperExpandableListAdapter", DoNotGenerateAcw=true)]
    public class WrapperExpandableListAdapter : BaseExpandableListAdapter
    {

        /// <summary>
        /// Returns the shared static table, so the base Java.Lang.Object machinery resolves methods
        /// against this Java class rather than against the base adapter class.
        /// </summary>
        public override JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        /// <summary>
        /// Raw JNI handle of the Java class, read from the same table. The reference is held by
        /// _members, so callers must not delete it.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// One table serves the whole type. It caches the Java class reference and each method ID
        /// looked up through the "name.signature" keys below, so each JNI method lookup happens
        /// once rather than on every call.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/quavalia/fgelv/lib/WrapperExpandableListAdapter", typeof (WrapperExpandableListAdapter));

        /// <summary>
        /// ThresholdClass and ThresholdType tell the runtime which Java class and managed type this
        /// binding stops at. Both are taken from _members, so they agree with the table used by
        /// every invoke below.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The runtime uses this constructor when a Java reference must be surfaced as this type,
        /// for example through the GetObject calls below. The transfer value says whether the new
        /// wrapper takes over the JNI reference or leaves it with the caller.
        /// </summary>
        protected WrapperExpandableListAdapter (IntPtr javaReference, JniHandleOwnership transfer)
            : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Register maps this constructor to the Java constructor that takes the adapter, so a
        /// Java-side instance built that way can be paired with this managed object.
        /// </summary>
        [Register(".ctor", "(Lcom/quavalia/fgelv/lib/FloatingBaseExpandableListAdapter;)V", "")]
        public unsafe WrapperExpandableListAdapter (global::Com.Quavalia.Fgelv.Lib.FloatingBaseExpandableListAdapter p0)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base call stores no handle, so Handle is nonzero here only when the runtime
            // attached an existing Java instance before this body ran. Returning keeps that
            // instance instead of creating a second Java object.
            if (Handle != IntPtr.Zero)
                return;

            // One argument slot on the stack, matching the single parameter in the constructor
            // signature. It is only read by the two create calls below.
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // A null adapter is not rejected here; it is passed to Java as a null reference, and
            // the Java constructor decides what happens.
            __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            // Allocates the Java object for this.GetType(). The signature string selects the
            // constructor, and the returned local reference is handed over on the next line.
            var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/quavalia/fgelv/lib/FloatingBaseExpandableListAdapter;)V", this.GetType (), __args);
            // TransferLocalRef makes this peer take ownership of the local reference, so nothing
            // else may delete it. The handle has to be set before FinishCreateInstance, which
            // works on this peer.
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            // Completes construction with the same constructor signature used in
            // StartCreateInstance. A different string here would look up a different constructor.
            _members.InstanceMethods.FinishCreateInstance ("(Lcom/quavalia/fgelv/lib/FloatingBaseExpandableListAdapter;)V", this, __args);
        }

        
        /// <summary>
        /// Cache for the marshaling delegate below. It stays null until Java first needs to call a
        /// managed override of getGroupCount, and after that one delegate serves every instance.
        /// </summary>
        static Delegate cb_getGroupCount;
        
        /// <summary>
        /// Entry point from Java. native__this is a borrowed reference, so DoNotTransfer leaves it
        /// with the JNI caller. GroupCount is read through the virtual property, so a subclass
        /// override supplies the answer.
        /// </summary>
        static int n_GetGroupCount (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GroupCount;
        }
        
        /// <summary>
        /// The Register attribute on GroupCount names this method, and the runtime calls it by that
        /// name when registering native methods for a managed subclass.
        /// JNINativeWrapper.CreateDelegate wraps n_GetGroupCount so that managed exceptions are
        /// marshaled rather than unwinding through native frames.
        /// </summary>
        static Delegate GetGetGroupCountHandler ()
        {
            if (cb_getGroupCount == null)
                cb_getGroupCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetGroupCount);
            return cb_getGroupCount;
        }
        
        /// <summary>
        /// Overrides the base adapter count, so both ExpandableListView and C# callers read the
        /// value from the Java implementation.
        /// </summary>
        public override unsafe int GroupCount
        {
            [Register ("getGroupCount", "()I", "GetGetGroupCountHandler")]
            get {
                const string __id = "getGroupCount.()I";
                
                try {

                    // The key resolves through the cache in _members, and a null argument pointer
                    // matches the empty parameter list in "()I". When the instance is a managed
                    // subclass, the invoke helper calls this Java class's method non-virtually, so
                    // an override that calls base.GroupCount does not recurse into itself.
                    return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                } finally {
                }
            }
        }
        
        /// <summary>
        /// Lazy delegate cache for hasStableIds, filled on the first request from Java and then
        /// reused.
        /// </summary>
        static Delegate cb_hasStableIds;
        
        /// <summary>
        /// Hands the managed HasStableIds value back to Java as a JNI boolean, so a subclass
        /// override decides it.
        /// </summary>
        static bool n_HasStableIds (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.HasStableIds;
        }
        
        static Delegate GetHasStableIdsHandler ()
        {
            if (cb_hasStableIds == null)
                cb_hasStableIds = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasStableIds);
            return cb_hasStableIds;
        }
        
        /// <summary>
        /// Whether the adapter's group and child IDs stay tied to the same items across data
        /// changes, as the base Android adapter contract defines.
        /// </summary>
        public override unsafe bool HasStableIds
        {
            [Register ("hasStableIds", "()Z", "GetHasStableIdsHandler")]
            get {
                const string __id = "hasStableIds.()Z";
                
                try {

                    // Uses the Boolean invoker to match the "Z" return type. An invoker of a
                    // different kind would not match the signature's return type.
                    return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                } finally {
                }
            }
        }
        
        /// <summary>
        /// Lazy delegate cache for getWrappedAdapter.
        /// </summary>
        static Delegate cb_getWrappedAdapter;
        
        static IntPtr n_GetWrappedAdapter (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle gives Java a new local reference to the Java peer of the managed
            // result, and a null result becomes a null reference.
            return JNIEnv.ToLocalJniHandle (__this.WrappedAdapter);
        }
        
        static Delegate GetGetWrappedAdapterHandler ()
        {
            if (cb_getWrappedAdapter == null)
                cb_getWrappedAdapter = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWrappedAdapter);
            return cb_getWrappedAdapter;
        }
        
        /// <summary>
        /// The managed side keeps no copy of the constructor argument, so each read asks Java
        /// again. The result is typed only as BaseExpandableListAdapter.
        /// </summary>
        public virtual unsafe global::Android.Widget.BaseExpandableListAdapter WrappedAdapter
        {
            [Register ("getWrappedAdapter", "()Landroid/widget/BaseExpandableListAdapter;", "GetGetWrappedAdapterHandler")]
            get {
                const string __id = "getWrappedAdapter.()Landroid/widget/BaseExpandableListAdapter;";
                
                try {

                    // The Java call returns a local reference. TransferLocalRef lets GetObject
                    // take ownership of it and release it, and a null Java result becomes null
                    // instead of an exception.
                    return global::Java.Lang.Object.GetObject<global::Android.Widget.BaseExpandableListAdapter> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
        
        /// <summary>
        /// Lazy delegate cache for getChild, keyed to the two-int signature.
        /// </summary>
        static Delegate cb_getChild_II;
        
        /// <summary>
        /// p0 and p1 arrive as plain ints, so only the object result needs a handle conversion.
        /// </summary>
        static IntPtr n_GetChild_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
        {
            global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.GetChild (p0, p1));
        }
        
        static Delegate GetGetChild_IIHandler ()
        {
            if (cb_getChild_II == null)
                cb_getChild_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr>) n_GetChild_II);
            return cb_getChild_II;
        }
        
        /// <summary>
        /// Overrides the base adapter's child lookup. The item comes back as a plain
        /// Java.Lang.Object, so callers must cast it to whatever type the Java adapter stores.
        /// </summary>
        [Register ("getChild", "(II)Ljava/lang/Object;", "GetGetChild_IIHandler")]
        public override unsafe global::Java.Lang.Object GetChild (int p0, int p1)
        {
            const string __id = "getChild.(II)Ljava/lang/Object;";
            
            try {
                // Two slots, filled in the "(II)" order: group position, then child position.
                // Swapping them would address a different child.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0);
                __args [1] = new JniArgumentValue (p1);
                // Ownership works as in WrappedAdapter: the returned local reference is taken over
                // and released, and null stays null.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }
        
        static Delegate cb_getChildId_II;
        
        /// <summary>
        /// The long return maps to the JNI "J" type in the signature.
        /// </summary>
        static long n_GetChildId_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
        {
            global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GetChildId (p0, p1);
        }
        
        static Delegate GetGetChildId_IIHandler ()
        {
            if (cb_getChildId_II == null)
                cb_getChildId_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, long>) n_GetChildId_II);
            return cb_getChildId_II;
        }
        
        /// <summary>
        /// Returns the Java adapter's 64-bit ID for a child. When HasStableIds is true, the list
        /// may rely on this ID to keep an item's identity across refreshes.
        /// </summary>
        [Register ("getChildId", "(II)J", "GetGetChildId_IIHandler")]
        public override unsafe long GetChildId (int p0, int p1)
        {
            const string __id = "getChildId.(II)J";
            
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0);
                __args [1] = new JniArgumentValue (p1);
                return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, __args);
            } finally {
            }
        }
        
        /// <summary>
        /// Lazy delegate cache for getChildView. The field name encodes the full JNI signature, so
        /// it does not collide with the group-view handlers.
        /// </summary>
        static Delegate cb_getChildView_IIZLandroid_view_View_Landroid_view_ViewGroup_;
        
        /// <summary>
        /// Java passes the Android getChildView arguments in order: group position, child position,
        /// last-child flag, a view that may be reused, and the parent. Both views are borrowed, so
        /// DoNotTransfer leaves their ownership with Java, and a null reused view arrives as a null
        /// View.
        /// </summary>
        static IntPtr n_GetChildView_IIZLandroid_view_View_Landroid_view_ViewGroup_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, bool p2, IntPtr native_p3, IntPtr native_p4)
        {
            global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.View p3 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p3, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.ViewGroup p4 = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (native_p4, JniHandleOwnership.DoNotTransfer);
            // The view returned by the override goes back to Java as a new local reference.
            return JNIEnv.ToLocalJniHandle (__this.GetChildView (p0, p1, p2, p3, p4));
        }
        
        static Delegate GetGetChildView_IIZLandroid_view_View_Landroid_view_ViewGroup_Handler ()
        {
            if (cb_getChildView_IIZLandroid_view_View_Landroid_view_ViewGroup_ == null)
                cb_getChildView_IIZLandroid_view_View_Landroid_view_ViewGroup_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, bool, IntPtr, IntPtr, IntPtr>) n_GetChildView_IIZLandroid_view_View_Landroid_view_ViewGroup_);
            return cb_getChildView_IIZLandroid_view_View_Landroid_view_ViewGroup_;
        }
        
        /// <summary>
        /// Builds or reuses the view for one child row. A non-null p3 is a view Java offers for
        /// reuse, and p4 is the parent it will be placed in.
        /// </summary>
        [Register ("getChildView", "(IIZLandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;", "GetGetChildView_IIZLandroid_view_View_Landroid_view_ViewGroup_Handler")]
        public override unsafe global::Android.Views.View GetChildView (int p0, int p1, bool p2, global::Android.Views.View p3, global::Android.Views.ViewGroup p4)
        {
            const string __id = "getChildView.(IIZLandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;";
            
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [5];
                __args [0] = new JniArgumentValue (p0);
                __args [1] = new JniArgumentValue (p1);
                __args [2] = new JniArgumentValue (p2);
                // Views are passed as their existing JNI handles without new references. A null
                // becomes a null reference, so Java sees that no view was offered.
                __args [3] = new JniArgumentValue ((p3 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
                __args [4] = new JniArgumentValue ((p4 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
                // Uses the View overload of GetObject, so the result is wrapped as a View. A null
                // Java result gives null.
                return global::Java.Lang.Object.GetObject<global::Android.Views.View> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }
        
        /// <summary>
        /// Lazy delegate cache for getChildrenCount.
        /// </summary>
        static Delegate cb_getChildrenCount_I;
        
        static int n_GetChildrenCount_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // A subclass override of GetChildrenCount answers this request, with p0 passed through
            // unchanged.
            return __this.GetChildrenCount (p0);
        }
        
        static Delegate GetGetChildrenCount_IHandler ()
        {
            if (cb_getChildrenCount_I == null)
                cb_getChildrenCount_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int>) n_GetChildrenCount_I);
            return cb_getChildrenCount_I;
        }
        
        /// <summary>
        /// Number of children in group p0, read from Java on every call. There is no managed cache,
        /// so changes on the Java side are visible immediately.
        /// </summary>
        [Register ("getChildrenCount", "(I)I", "GetGetChildrenCount_IHandler")]
        public override unsafe int GetChildrenCount (int p0)
        {
            const string __id = "getChildrenCount.(I)I";
            
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
            } finally {
            }
        }
        
        /// <summary>
        /// Lazy delegate cache for getGroup.
        /// </summary>
        static Delegate cb_getGroup_I;
        
        static IntPtr n_GetGroup_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // A null group from an override reaches Java as a null reference.
            return JNIEnv.ToLocalJniHandle (__this.GetGroup (p0));
        }
        
        static Delegate GetGetGroup_IHandler ()
        {
            if (cb_getGroup_I == null)
                cb_getGroup_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetGroup_I);
            return cb_getGroup_I;
        }
        
        /// <summary>
        /// Overrides the base group lookup. Like GetChild, it returns an untyped Java.Lang.Object
        /// that callers cast.
        /// </summary>
        [Register ("getGroup", "(I)Ljava/lang/Object;", "GetGetGroup_IHandler")]
        public override unsafe global::Java.Lang.Object GetGroup (int p0)
        {
            const string __id = "getGroup.(I)Ljava/lang/Object;";
            
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }
        
        static Delegate cb_getGroupId_I;
        
        /// <summary>
        /// Returns the override's 64-bit group ID directly, because primitives need no handle
        /// conversion.
        /// </summary>
        static long n_GetGroupId_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GetGroupId (p0);
        }
        
        static Delegate GetGetGroupId_IHandler ()
        {
            if (cb_getGroupId_I == null)
                cb_getGroupId_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, long>) n_GetGroupId_I);
            return cb_getGroupId_I;
        }
        
        /// <summary>
        /// Group IDs come from Java, paired with HasStableIds in the same way as child IDs.
        /// </summary>
        [Register ("getGroupId", "(I)J", "GetGetGroupId_IHandler")]
        public override unsafe long GetGroupId (int p0)
        {
            const string __id = "getGroupId.(I)J";
            
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, __args);
            } finally {
            }
        }
        
        /// <summary>
        /// Lazy delegate cache for getGroupView.
        /// </summary>
        static Delegate cb_getGroupView_IZLandroid_view_View_Landroid_view_ViewGroup_;
        
        /// <summary>
        /// Java passes four arguments: group position, expanded flag, a view that may be reused,
        /// and the parent. The two views are borrowed references and are wrapped with
        /// DoNotTransfer.
        /// </summary>
        static IntPtr n_GetGroupView_IZLandroid_view_View_Landroid_view_ViewGroup_ (IntPtr jnienv, IntPtr native__this, int p0, bool p1, IntPtr native_p2, IntPtr native_p3)
        {
            global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.View p2 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p2, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.ViewGroup p3 = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (native_p3, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.GetGroupView (p0, p1, p2, p3));
        }
        
        static Delegate GetGetGroupView_IZLandroid_view_View_Landroid_view_ViewGroup_Handler ()
        {
            if (cb_getGroupView_IZLandroid_view_View_Landroid_view_ViewGroup_ == null)
                cb_getGroupView_IZLandroid_view_View_Landroid_view_ViewGroup_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool, IntPtr, IntPtr, IntPtr>) n_GetGroupView_IZLandroid_view_View_Landroid_view_ViewGroup_);
            return cb_getGroupView_IZLandroid_view_View_Landroid_view_ViewGroup_;
        }
        
        /// <summary>
        /// Builds or reuses the view for one group row. p1 tells whether the group is currently
        /// expanded.
        /// </summary>
        [Register ("getGroupView", "(IZLandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;", "GetGetGroupView_IZLandroid_view_View_Landroid_view_ViewGroup_Handler")]
        public override unsafe global::Android.Views.View GetGroupView (int p0, bool p1, global::Android.Views.View p2, global::Android.Views.ViewGroup p3)
        {
            const string __id = "getGroupView.(IZLandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;";
            
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (p0);
                __args [1] = new JniArgumentValue (p1);
                // Null views become null references, so Java can tell that nothing was offered for
                // reuse.
                __args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
                __args [3] = new JniArgumentValue ((p3 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
                return global::Java.Lang.Object.GetObject<global::Android.Views.View> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }
        
        /// <summary>
        /// Lazy delegate cache for getGroupViewFloatingHeader, which shares the parameter layout of
        /// getGroupView.
        /// </summary>
        static Delegate cb_getGroupViewFloatingHeader_IZLandroid_view_View_Landroid_view_ViewGroup_;
        
        static IntPtr n_GetGroupViewFloatingHeader_IZLandroid_view_View_Landroid_view_ViewGroup_ (IntPtr jnienv, IntPtr native__this, int p0, bool p1, IntPtr native_p2, IntPtr native_p3)
        {
            global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.View p2 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p2, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.ViewGroup p3 = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (native_p3, JniHandleOwnership.DoNotTransfer);
            // The header view returned by an override is passed back to Java as a new local
            // reference.
            return JNIEnv.ToLocalJniHandle (__this.GetGroupViewFloatingHeader (p0, p1, p2, p3));
        }
        
        static Delegate GetGetGroupViewFloatingHeader_IZLandroid_view_View_Landroid_view_ViewGroup_Handler ()
        {
            if (cb_getGroupViewFloatingHeader_IZLandroid_view_View_Landroid_view_ViewGroup_ == null)
                cb_getGroupViewFloatingHeader_IZLandroid_view_View_Landroid_view_ViewGroup_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool, IntPtr, IntPtr, IntPtr>) n_GetGroupViewFloatingHeader_IZLandroid_view_View_Landroid_view_ViewGroup_);
            return cb_getGroupViewFloatingHeader_IZLandroid_view_View_Landroid_view_ViewGroup_;
        }
        
        /// <summary>
        /// Declared virtual rather than override, so it adds a member that
        /// BaseExpandableListAdapter lacks. A C# subclass can override it, and Java reaches that
        /// override through the registered handler below.
        /// </summary>
        [Register ("getGroupViewFloatingHeader", "(IZLandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;", "GetGetGroupViewFloatingHeader_IZLandroid_view_View_Landroid_view_ViewGroup_Handler")]
        public virtual unsafe global::Android.Views.View GetGroupViewFloatingHeader (int p0, bool p1, global::Android.Views.View p2, global::Android.Views.ViewGroup p3)
        {
            const string __id = "getGroupViewFloatingHeader.(IZLandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;";
            
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (p0);
                __args [1] = new JniArgumentValue (p1);
                __args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
                __args [3] = new JniArgumentValue ((p3 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
                // The same argument packing as GetGroupView, but it calls the
                // getGroupViewFloatingHeader Java method.
                return global::Java.Lang.Object.GetObject<global::Android.Views.View> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }
        
        /// <summary>
        /// Lazy delegate cache for isChildSelectable.
        /// </summary>
        static Delegate cb_isChildSelectable_II;
        
        static bool n_IsChildSelectable_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
        {
            global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsChildSelectable (p0, p1);
        }
        
        static Delegate GetIsChildSelectable_IIHandler ()
        {
            if (cb_isChildSelectable_II == null)
                cb_isChildSelectable_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, bool>) n_IsChildSelectable_II);
            return cb_isChildSelectable_II;
        }
        
        /// <summary>
        /// Whether the child at group p0, position p1 can be selected, answered by the Java
        /// implementation unless a subclass overrides it.
        /// </summary>
        [Register ("isChildSelectable", "(II)Z", "GetIsChildSelectable_IIHandler")]
        public override unsafe bool IsChildSelectable (int p0, int p1)
        {
            const string __id = "isChildSelectable.(II)Z";
            
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0);
                __args [1] = new JniArgumentValue (p1);
                // The boolean invoker matches the "Z" return in "(II)Z".
                return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
            } finally {
            }
        }
        
        /// <summary>
        /// Lazy delegate cache for isGroupExpanded, the last member with a Java-to-managed handler.
        /// </summary>
        static Delegate cb_isGroupExpanded_I;
        
        static bool n_IsGroupExpanded_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Quavalia.Fgelv.Lib.WrapperExpandableListAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsGroupExpanded (p0);
        }
        
        static Delegate GetIsGroupExpanded_IHandler ()
        {
            if (cb_isGroupExpanded_I == null)
                cb_isGroupExpanded_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_IsGroupExpanded_I);
            return cb_isGroupExpanded_I;
        }
        
        /// <summary>
        /// Declared on this class, not on the base adapter. The managed side holds no expansion
        /// state, so every read asks Java about group p0.
        /// </summary>
        [Register ("isGroupExpanded", "(I)Z", "GetIsGroupExpanded_IHandler")]
        public virtual unsafe bool IsGroupExpanded (int p0)
        {
            const string __id = "isGroupExpanded.(I)Z";
            
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                // When the instance is a managed subclass, the call goes non-virtually to this
                // Java class's method, so an override that calls base does not loop back into
                // itself.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
            } finally {
            }
        }
        
    }
}
