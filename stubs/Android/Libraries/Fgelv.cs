// Stand-in for the fgelv library's Java classes (com.quavalia.fgelv.lib), which the binding in
// 003_ComQuavaliaFgelvLib calls through JNI: the adapter base the app subclasses, and the wrapper that
// shows the wrapped adapter's groups, children and floating header.
using Android.Runtime;
using Android.Views;

namespace com.quavalia.fgelv.lib
{
	/// <summary>
	/// An abstract Java adapter: only managed subclasses make one, so each method goes to the managed
	/// adapter, as the Java callable wrapper of such a subclass does.
	/// </summary>
	public class FloatingBaseExpandableListAdapter : android.widget.BaseExpandableListAdapter
	{
		Android.Widget.BaseExpandableListAdapter Adapter {
			get { return (Android.Widget.BaseExpandableListAdapter)JNIEnv.PeerOf (this); }
		}

		public int getGroupCount ()
		{
			return Adapter.GroupCount;
		}

		public bool hasStableIds ()
		{
			return Adapter.HasStableIds;
		}

		public Java.Lang.Object getGroup (int groupPosition)
		{
			return Adapter.GetGroup (groupPosition);
		}

		public long getGroupId (int groupPosition)
		{
			return Adapter.GetGroupId (groupPosition);
		}

		public View getGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
		{
			return Adapter.GetGroupView (groupPosition, isExpanded, convertView, parent);
		}

		public int getChildrenCount (int groupPosition)
		{
			return Adapter.GetChildrenCount (groupPosition);
		}

		public Java.Lang.Object getChild (int groupPosition, int childPosition)
		{
			return Adapter.GetChild (groupPosition, childPosition);
		}

		public long getChildId (int groupPosition, int childPosition)
		{
			return Adapter.GetChildId (groupPosition, childPosition);
		}

		public View getChildView (int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
		{
			return Adapter.GetChildView (groupPosition, childPosition, isLastChild, convertView, parent);
		}

		public bool isChildSelectable (int groupPosition, int childPosition)
		{
			return Adapter.IsChildSelectable (groupPosition, childPosition);
		}

		/// <summary>Abstract in Java: the subclass's override answers through the binding.</summary>
		public View getGroupViewFloatingHeader (int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
		{
			return (View)JNIEnv.CallVirtual (this, "getGroupViewFloatingHeader", "(IZLandroid/view/View;Landroid/view/ViewGroup;)Landroid/view/View;",
				groupPosition, isExpanded, convertView, parent);
		}
	}

	/// <summary>
	/// Shows the wrapped adapter: its groups and children, their views, ids, counts and view types, and its
	/// floating header; its observers are the wrapped adapter's, so either one's change reaches them.
	/// </summary>
	public class WrapperExpandableListAdapter : android.widget.BaseExpandableListAdapter
	{
		readonly FloatingBaseExpandableListAdapter wrapped;

		public WrapperExpandableListAdapter (FloatingBaseExpandableListAdapter adapter)
		{
			wrapped = adapter;
		}

		public FloatingBaseExpandableListAdapter getWrappedAdapter ()
		{
			return wrapped;
		}

		public int getGroupCount ()
		{
			return wrapped.getGroupCount ();
		}

		public bool hasStableIds ()
		{
			return wrapped.hasStableIds ();
		}

		public Java.Lang.Object getGroup (int groupPosition)
		{
			return wrapped.getGroup (groupPosition);
		}

		public long getGroupId (int groupPosition)
		{
			return wrapped.getGroupId (groupPosition);
		}

		public View getGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
		{
			return wrapped.getGroupView (groupPosition, isExpanded, convertView, parent);
		}

		public View getGroupViewFloatingHeader (int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
		{
			return wrapped.getGroupViewFloatingHeader (groupPosition, isExpanded, convertView, parent);
		}

		public int getChildrenCount (int groupPosition)
		{
			return wrapped.getChildrenCount (groupPosition);
		}

		public Java.Lang.Object getChild (int groupPosition, int childPosition)
		{
			return wrapped.getChild (groupPosition, childPosition);
		}

		public long getChildId (int groupPosition, int childPosition)
		{
			return wrapped.getChildId (groupPosition, childPosition);
		}

		public View getChildView (int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
		{
			return wrapped.getChildView (groupPosition, childPosition, isLastChild, convertView, parent);
		}

		public bool isChildSelectable (int groupPosition, int childPosition)
		{
			return wrapped.isChildSelectable (groupPosition, childPosition);
		}

		public override int getGroupTypeCount ()
		{
			return (int)JNIEnv.CallVirtual (wrapped, "getGroupTypeCount", "()I");
		}

		public override int getGroupType (int groupPosition)
		{
			return (int)JNIEnv.CallVirtual (wrapped, "getGroupType", "(I)I", groupPosition);
		}

		public override int getChildTypeCount ()
		{
			return (int)JNIEnv.CallVirtual (wrapped, "getChildTypeCount", "()I");
		}

		public override int getChildType (int groupPosition, int childPosition)
		{
			return (int)JNIEnv.CallVirtual (wrapped, "getChildType", "(II)I", groupPosition, childPosition);
		}

		public override void registerDataSetObserver (Android.Database.DataSetObserver observer)
		{
			JNIEnv.CallVirtual (wrapped, "registerDataSetObserver", "(Landroid/database/DataSetObserver;)V", observer);
		}

		public override void unregisterDataSetObserver (Android.Database.DataSetObserver observer)
		{
			JNIEnv.CallVirtual (wrapped, "unregisterDataSetObserver", "(Landroid/database/DataSetObserver;)V", observer);
		}

		public override void notifyDataSetChanged ()
		{
			JNIEnv.CallVirtual (wrapped, "notifyDataSetChanged", "()V");
		}
	}
}
