// Stand-in for Android's lists and adapters (Android.Widget list views, adapters, Android.Database.DataSetObserver): a list lays its rows out as its children; nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace Android.Database
{
	/// <summary>Told by an adapter that its data changed.</summary>
	public abstract class DataSetObserver : Java.Lang.Object
	{
		public virtual void OnChanged () { }
	}

	/// <summary>The observers of one adapter, as android.database.DataSetObservable keeps them.</summary>
	internal sealed class DataSetObservable
	{
		readonly List<DataSetObserver> observers = new List<DataSetObserver> ();

		public void Register (DataSetObserver observer)
		{
			if (observer == null)
				throw new ArgumentNullException ("observer");
			lock (observers) {
				if (observers.Contains (observer))
					throw new InvalidOperationException ("Observer " + observer + " is already registered.");
				observers.Add (observer);
			}
		}

		public void Unregister (DataSetObserver observer)
		{
			if (observer == null)
				throw new ArgumentNullException ("observer");
			lock (observers)
				if (!observers.Remove (observer))
					throw new InvalidOperationException ("Observer " + observer + " was not registered.");
		}

		/// <summary>Tells each observer, the last registered first.</summary>
		public void NotifyChanged ()
		{
			DataSetObserver[] current;
			lock (observers)
				current = observers.ToArray ();
			for (int i = current.Length - 1; i >= 0; i--)
				current [i].OnChanged ();
		}
	}
}

namespace Android.Widget
{
	public interface IAdapter : IJavaObject
	{
		int Count { get; }

		int ViewTypeCount { get; }

		long GetItemId (int position);

		int GetItemViewType (int position);

		View GetView (int position, View convertView, ViewGroup parent);

		void RegisterDataSetObserver (DataSetObserver observer);

		void UnregisterDataSetObserver (DataSetObserver observer);
	}

	public interface IListAdapter : IAdapter
	{
		bool IsEnabled (int position);
	}

	public interface IExpandableListAdapter : IJavaObject
	{
		int GroupCount { get; }

		int GetChildrenCount (int groupPosition);

		long GetGroupId (int groupPosition);

		long GetChildId (int groupPosition, int childPosition);

		View GetGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent);

		View GetChildView (int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);

		bool IsChildSelectable (int groupPosition, int childPosition);

		void RegisterDataSetObserver (DataSetObserver observer);

		void UnregisterDataSetObserver (DataSetObserver observer);
	}

	/// <summary>An adapter whose subclasses give the rows; it tells its observers when they change.</summary>
	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
	{
		readonly DataSetObservable observers = new DataSetObservable ();

		public abstract int Count { get; }

		public virtual int ViewTypeCount { get { return 1; } }

		public abstract long GetItemId (int position);

		public virtual int GetItemViewType (int position)
		{
			return 0;
		}

		public abstract View GetView (int position, View convertView, ViewGroup parent);

		public virtual bool IsEnabled (int position)
		{
			return true;
		}

		public virtual void RegisterDataSetObserver (DataSetObserver observer)
		{
			observers.Register (observer);
		}

		public virtual void UnregisterDataSetObserver (DataSetObserver observer)
		{
			observers.Unregister (observer);
		}

		public void NotifyDataSetChanged ()
		{
			observers.NotifyChanged ();
		}
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this [int position] { get; }
	}

	/// <summary>Rows of a list of items: each row is the inflated resource, with the item's text in its TextView.</summary>
	public class ArrayAdapter<T> : BaseAdapter
	{
		readonly Context context;
		readonly int resource;
		readonly int textViewResourceId;
		readonly IList<T> objects;

		public ArrayAdapter (Context context, int resource, int textViewResourceId) : this (context, resource, textViewResourceId, new List<T> ())
		{
		}

		public ArrayAdapter (Context context, int resource, int textViewResourceId, IList<T> objects)
		{
			this.context = context;
			this.resource = resource;
			this.textViewResourceId = textViewResourceId;
			this.objects = objects;
		}

		public override int Count { get { return objects.Count; } }

		public T GetItem (int position)
		{
			return objects [position];
		}

		public override long GetItemId (int position)
		{
			return position;
		}

		public void Add (T item)
		{
			objects.Add (item);
			NotifyDataSetChanged ();
		}

		public void Clear ()
		{
			objects.Clear ();
			NotifyDataSetChanged ();
		}

		/// <summary>The row is the resource's root when no text view id was given, else the view with that id.</summary>
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var view = convertView ?? LayoutInflater.From (context).Inflate (resource, parent, false);
			var text = textViewResourceId == 0 ? (TextView)view : view.FindViewById<TextView> (textViewResourceId);
			if (text == null)
				throw new InvalidOperationException ("The row has no TextView with the id " + textViewResourceId + ".");
			text.Text = GetItem (position).ToString ();
			return view;
		}
	}

	/// <summary>A list's adapter with its header and footer views before and after the wrapped adapter's rows.</summary>
	public class HeaderViewListAdapter : Java.Lang.Object, IListAdapter
	{
		const int ItemViewTypeHeaderOrFooter = -2;

		readonly IList<ListView.FixedViewInfo> headers;
		readonly IList<ListView.FixedViewInfo> footers;
		readonly IListAdapter adapter;

		internal HeaderViewListAdapter (IList<ListView.FixedViewInfo> headers, IList<ListView.FixedViewInfo> footers, IListAdapter adapter)
		{
			this.headers = headers;
			this.footers = footers;
			this.adapter = adapter;
		}

		public IListAdapter WrappedAdapter { get { return adapter; } }

		public int Count { get { return headers.Count + adapter.Count + footers.Count; } }

		public int ViewTypeCount { get { return adapter.ViewTypeCount; } }

		/// <summary>The header or footer at the position, or null for a row of the wrapped adapter.</summary>
		ListView.FixedViewInfo FixedView (int position)
		{
			if (position < headers.Count)
				return headers [position];
			int footer = position - headers.Count - adapter.Count;
			return footer >= 0 ? footers [footer] : null;
		}

		public long GetItemId (int position)
		{
			return FixedView (position) != null ? -1 : adapter.GetItemId (position - headers.Count);
		}

		public int GetItemViewType (int position)
		{
			return FixedView (position) != null ? ItemViewTypeHeaderOrFooter : adapter.GetItemViewType (position - headers.Count);
		}

		public View GetView (int position, View convertView, ViewGroup parent)
		{
			var fixedView = FixedView (position);
			return fixedView != null ? fixedView.View : adapter.GetView (position - headers.Count, convertView, parent);
		}

		public bool IsEnabled (int position)
		{
			var fixedView = FixedView (position);
			return fixedView != null ? fixedView.IsSelectable : adapter.IsEnabled (position - headers.Count);
		}

		public void RegisterDataSetObserver (DataSetObserver observer)
		{
			adapter.RegisterDataSetObserver (observer);
		}

		public void UnregisterDataSetObserver (DataSetObserver observer)
		{
			adapter.UnregisterDataSetObserver (observer);
		}
	}

	public abstract class AdapterView : ViewGroup
	{
		protected AdapterView (Context context) : base (context) { }

		protected AdapterView (Context context, Android.Util.IAttributeSet attrs) : base (context, attrs) { }

		/// <summary>All rows are laid out, from position 0, so the first visible one is 0 and the last the last child.</summary>
		public int FirstVisiblePosition { get { return 0; } }

		public int LastVisiblePosition { get { return ChildCount - 1; } }

		public event EventHandler<ItemClickEventArgs> ItemClick;

		/// <summary>Raises ItemClick for the row; true when something handled it.</summary>
		public virtual bool PerformItemClick (View view, int position, long id)
		{
			if (ItemClick == null)
				return false;
			ItemClick (this, new ItemClickEventArgs (this, view, position, id));
			return true;
		}

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs (AdapterView parent, View view, int position, long id)
			{
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public AdapterView Parent { get; private set; }

			public View View { get; private set; }

			public int Position { get; private set; }

			public long Id { get; private set; }
		}
	}

	/// <summary>
	/// Lays out its adapter's rows as its children: when the adapter is set or tells of a change, one pass
	/// posted to the main looper asks the adapter for the view of every position, handing back an earlier
	/// row of the same view type to reuse, and then raises Scroll.
	/// </summary>
	public abstract class AbsListView : AdapterView
	{
		IListAdapter adapter;
		readonly RowsObserver observer;
		// The rows of the last pass, with the view type and position each was made for.
		readonly List<Row> rows = new List<Row> ();
		bool passPosted;

		protected AbsListView (Context context) : base (context)
		{
			observer = new RowsObserver (this);
		}

		protected AbsListView (Context context, Android.Util.IAttributeSet attrs) : base (context, attrs)
		{
			observer = new RowsObserver (this);
		}

		public bool ScrollingCacheEnabled { get; set; }

		public event EventHandler<ScrollEventArgs> Scroll;

		public virtual IListAdapter Adapter {
			get { return adapter; }
			set {
				if (adapter != null)
					adapter.UnregisterDataSetObserver (observer);
				adapter = value;
				// Rows made by the old adapter are no views for the new one to reuse.
				rows.Clear ();
				if (adapter != null)
					adapter.RegisterDataSetObserver (observer);
				RequestRows ();
			}
		}

		/// <summary>No row is ever checked here (the list has no choice mode), so there is nothing to clear.</summary>
		public void ClearChoices ()
		{
		}

		/// <summary>The driver's tap on a row: as with a touch, a row the adapter does not enable does not click.</summary>
		public override bool PerformItemClick (View view, int position, long id)
		{
			return IsRowEnabled (position) && base.PerformItemClick (view, position, id);
		}

		internal bool IsRowEnabled (int position)
		{
			return adapter != null && position >= 0 && position < adapter.Count && adapter.IsEnabled (position);
		}

		/// <summary>Posts one layout pass, unless one is waiting already.</summary>
		internal void RequestRows ()
		{
			if (passPosted)
				return;
			passPosted = true;
			Looper.MainLooper.Post (LayoutRows);
		}

		void LayoutRows ()
		{
			passPosted = false;
			var scrap = new List<Row> (rows);
			rows.Clear ();
			RemoveAllViews ();
			int count = adapter == null ? 0 : adapter.Count;
			int typeCount = adapter == null ? 0 : adapter.ViewTypeCount;
			for (int position = 0; position < count; position++) {
				int type = adapter.GetItemViewType (position);
				if (type >= typeCount)
					throw new InvalidOperationException ("The adapter gives row " + position + " the view type " + type + ", but has " + typeCount + " view types.");
				// Header and footer rows (negative types) are never handed to another position.
				var row = new Row (adapter.GetView (position, type < 0 ? null : TakeScrap (scrap, type, position), this), type, position);
				rows.Add (row);
				AddView (row.View);
			}
			if (Scroll != null)
				Scroll (this, new ScrollEventArgs (this, 0, ChildCount, count));
		}

		/// <summary>An earlier row of the view type: the one made for the same position if there is one.</summary>
		static View TakeScrap (List<Row> scrap, int type, int position)
		{
			int index = scrap.FindIndex (r => r.Type == type && r.Position == position);
			if (index < 0)
				index = scrap.FindLastIndex (r => r.Type == type);
			if (index < 0)
				return null;
			var view = scrap [index].View;
			scrap.RemoveAt (index);
			return view;
		}

		sealed class Row
		{
			public Row (View view, int type, int position)
			{
				View = view;
				Type = type;
				Position = position;
			}

			public View View { get; private set; }

			public int Type { get; private set; }

			public int Position { get; private set; }
		}

		sealed class RowsObserver : DataSetObserver
		{
			readonly AbsListView list;

			public RowsObserver (AbsListView list)
			{
				this.list = list;
			}

			public override void OnChanged ()
			{
				list.RequestRows ();
			}
		}

		public class ScrollEventArgs : EventArgs
		{
			public ScrollEventArgs (AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
			{
				View = view;
				FirstVisibleItem = firstVisibleItem;
				VisibleItemCount = visibleItemCount;
				TotalItemCount = totalItemCount;
			}

			public AbsListView View { get; private set; }

			public int FirstVisibleItem { get; private set; }

			public int VisibleItemCount { get; private set; }

			public int TotalItemCount { get; private set; }
		}

		public class LayoutParams : ViewGroup.LayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
		}
	}

	/// <summary>A vertical list; with header or footer views its Adapter is a HeaderViewListAdapter around the one set.</summary>
	public class ListView : AbsListView
	{
		readonly List<FixedViewInfo> headers = new List<FixedViewInfo> ();
		readonly List<FixedViewInfo> footers = new List<FixedViewInfo> ();

		public ListView (Context context) : base (context) { }

		public ListView (Context context, Android.Util.IAttributeSet attrs) : base (context, attrs) { }

		public override IListAdapter Adapter {
			get { return base.Adapter; }
			set { base.Adapter = value != null && (headers.Count > 0 || footers.Count > 0) ? new HeaderViewListAdapter (headers, footers, value) : value; }
		}

		public int HeaderViewsCount { get { return headers.Count; } }

		public int FooterViewsCount { get { return footers.Count; } }

		public void AddHeaderView (View v, Java.Lang.Object data, bool isSelectable)
		{
			headers.Add (new FixedViewInfo (v, data, isSelectable));
			FixedViewAdded ();
		}

		public void AddFooterView (View v)
		{
			footers.Add (new FixedViewInfo (v, null, true));
			FixedViewAdded ();
		}

		/// <summary>A list that has an adapter already wraps it now, and lays its rows out again.</summary>
		void FixedViewAdded ()
		{
			var adapter = base.Adapter;
			if (adapter != null && !(adapter is HeaderViewListAdapter))
				base.Adapter = new HeaderViewListAdapter (headers, footers, adapter);
			else if (adapter != null)
				RequestRows ();
		}

		/// <summary>Positions the row at the top of the list (all rows are laid out, so only the position is kept).</summary>
		public void SetSelection (int position)
		{
			Selection = position;
		}

		/// <summary>The row the list was last positioned at, at its top; 0 for the start.</summary>
		internal int Selection { get; private set; }

		internal sealed class FixedViewInfo
		{
			public FixedViewInfo (View view, Java.Lang.Object data, bool isSelectable)
			{
				View = view;
				Data = data;
				IsSelectable = isSelectable;
			}

			public View View { get; private set; }

			public Java.Lang.Object Data { get; private set; }

			public bool IsSelectable { get; private set; }
		}
	}

	/// <summary>
	/// A list of groups, each followed by its children while it is expanded. Its Adapter flattens the
	/// expandable adapter into rows (group and child view types side by side); a tap on a group asks the
	/// group click listener and, unless that handles it, expands or collapses the group.
	/// </summary>
	public class ExpandableListView : ListView
	{
		public const long PackedPositionValueNull = 0x00000000FFFFFFFFL;

		const long PackedPositionMaskChild = 0x00000000FFFFFFFFL;
		const long PackedPositionMaskGroup = 0x7FFFFFFF00000000L;
		const long PackedPositionMaskType = unchecked((long)0x8000000000000000UL);

		Connector connector;
		IOnGroupClickListener groupClickListener;

		public ExpandableListView (Context context, Android.Util.IAttributeSet attrs) : base (context, attrs) { }

		public IExpandableListAdapter ExpandableListAdapter { get { return connector == null ? null : connector.Adapter; } }

		public event EventHandler<ChildClickEventArgs> ChildClick;

		public void SetAdapter (IExpandableListAdapter adapter)
		{
			if (connector != null)
				connector.Detach ();
			connector = adapter == null ? null : new Connector (adapter);
			base.Adapter = connector;
		}

		public void SetOnGroupClickListener (IOnGroupClickListener onGroupClickListener)
		{
			groupClickListener = onGroupClickListener;
		}

		/// <summary>Expands the group (no click listener is asked); false if it was expanded already.</summary>
		public bool ExpandGroup (int groupPos)
		{
			return connector.Expand (groupPos);
		}

		/// <summary>Collapses the group (no click listener is asked); false if it was collapsed already.</summary>
		public bool CollapseGroup (int groupPos)
		{
			return connector.Collapse (groupPos);
		}

		public bool IsGroupExpanded (int groupPosition)
		{
			return connector.IsExpanded (groupPosition);
		}

		bool IsHeaderOrFooter (int position)
		{
			int count = base.Adapter == null ? 0 : base.Adapter.Count;
			return position < HeaderViewsCount || position >= count - FooterViewsCount;
		}

		/// <summary>The packed group or child position of a row; PackedPositionValueNull for a header or footer.</summary>
		public long GetExpandableListPosition (int flatListPosition)
		{
			if (IsHeaderOrFooter (flatListPosition))
				return PackedPositionValueNull;
			return connector.Unflatten (flatListPosition - HeaderViewsCount);
		}

		/// <summary>The row of a packed group or child position; -1 for a child of a collapsed group or a position beyond the data.</summary>
		public int GetFlatListPosition (long packedPosition)
		{
			int flat = connector.Flatten (packedPosition);
			return flat < 0 ? -1 : flat + HeaderViewsCount;
		}

		public bool SetSelectedChild (int groupPosition, int childPosition, bool shouldExpandGroup)
		{
			long packed = GetPackedPositionForChild (groupPosition, childPosition);
			int flat = GetFlatListPosition (packed);
			if (flat < 0) {
				if (!shouldExpandGroup)
					return false;
				ExpandGroup (groupPosition);
				flat = GetFlatListPosition (packed);
				if (flat < 0)
					throw new InvalidOperationException ("Could not find child " + childPosition + " of group " + groupPosition + ".");
			}
			SetSelection (flat);
			return true;
		}

		public static int GetPackedPositionGroup (long packedPosition)
		{
			if (packedPosition == PackedPositionValueNull)
				return -1;
			return (int)((packedPosition & PackedPositionMaskGroup) >> 32);
		}

		public static int GetPackedPositionChild (long packedPosition)
		{
			if (packedPosition == PackedPositionValueNull || (packedPosition & PackedPositionMaskType) != PackedPositionMaskType)
				return -1;
			return (int)(packedPosition & PackedPositionMaskChild);
		}

		public static long GetPackedPositionForGroup (int groupPosition)
		{
			return ((long)groupPosition & 0x7FFFFFFF) << 32;
		}

		public static long GetPackedPositionForChild (int groupPosition, int childPosition)
		{
			return PackedPositionMaskType | (((long)groupPosition & 0x7FFFFFFF) << 32) | ((long)childPosition & PackedPositionMaskChild);
		}

		/// <summary>
		/// The driver's tap on a row: a header or footer raises ItemClick; a group asks the group click
		/// listener and, unless it handles the click, expands or collapses; a selectable child raises ChildClick.
		/// </summary>
		public override bool PerformItemClick (View view, int position, long id)
		{
			if (IsHeaderOrFooter (position))
				return base.PerformItemClick (view, position, id);
			if (!IsRowEnabled (position))
				return false;
			long packed = GetExpandableListPosition (position);
			int group = GetPackedPositionGroup (packed);
			int child = GetPackedPositionChild (packed);
			var adapter = connector.Adapter;
			if (child < 0) {
				if (groupClickListener != null && groupClickListener.OnGroupClick (this, view, group, adapter.GetGroupId (group)))
					return true;
				if (connector.IsExpanded (group))
					connector.Collapse (group);
				else
					connector.Expand (group);
				return true;
			}
			if (ChildClick == null)
				return false;
			var e = new ChildClickEventArgs (true, this, view, group, child, adapter.GetChildId (group, child));
			ChildClick (this, e);
			return e.Handled;
		}

		public interface IOnGroupClickListener : IJavaObject
		{
			bool OnGroupClick (ExpandableListView parent, View clickedView, int groupPosition, long id);
		}

		public class ChildClickEventArgs : EventArgs
		{
			public ChildClickEventArgs (bool handled, ExpandableListView parent, View clickedView, int groupPosition, int childPosition, long id)
			{
				Handled = handled;
				Parent = parent;
				ClickedView = clickedView;
				GroupPosition = groupPosition;
				ChildPosition = childPosition;
				Id = id;
			}

			public bool Handled { get; set; }

			public ExpandableListView Parent { get; private set; }

			public View ClickedView { get; private set; }

			public int GroupPosition { get; private set; }

			public int ChildPosition { get; private set; }

			public long Id { get; private set; }
		}

		/// <summary>
		/// The rows of an expandable adapter: each group, then its children while it is expanded. Group
		/// view types come first, child view types after them. Expanded groups are kept by their id when
		/// the data changes.
		/// </summary>
		sealed class Connector : BaseAdapter
		{
			// Group position -> the group id it had when expanded.
			readonly SortedDictionary<int, long> expanded = new SortedDictionary<int, long> ();
			readonly ChangeObserver observer;

			public Connector (IExpandableListAdapter adapter)
			{
				Adapter = adapter;
				observer = new ChangeObserver (this);
				adapter.RegisterDataSetObserver (observer);
			}

			public IExpandableListAdapter Adapter { get; private set; }

			BaseExpandableListAdapter Typed { get { return Adapter as BaseExpandableListAdapter; } }

			int GroupTypeCount { get { return Typed == null ? 1 : Typed.GroupTypeCount; } }

			public void Detach ()
			{
				Adapter.UnregisterDataSetObserver (observer);
			}

			public bool IsExpanded (int groupPosition)
			{
				return expanded.ContainsKey (groupPosition);
			}

			public bool Expand (int groupPosition)
			{
				if (expanded.ContainsKey (groupPosition))
					return false;
				expanded [groupPosition] = Adapter.GetGroupId (groupPosition);
				NotifyDataSetChanged ();
				return true;
			}

			public bool Collapse (int groupPosition)
			{
				if (!expanded.Remove (groupPosition))
					return false;
				NotifyDataSetChanged ();
				return true;
			}

			int ShownChildren (int groupPosition)
			{
				return expanded.ContainsKey (groupPosition) ? Adapter.GetChildrenCount (groupPosition) : 0;
			}

			public override int Count {
				get {
					int count = 0;
					for (int group = 0, groups = Adapter.GroupCount; group < groups; group++)
						count += 1 + ShownChildren (group);
					return count;
				}
			}

			public long Unflatten (int flat)
			{
				for (int group = 0, groups = Adapter.GroupCount; group < groups && flat >= 0; group++) {
					if (flat == 0)
						return GetPackedPositionForGroup (group);
					int children = ShownChildren (group);
					if (flat <= children)
						return GetPackedPositionForChild (group, flat - 1);
					flat -= 1 + children;
				}
				return PackedPositionValueNull;
			}

			public int Flatten (long packedPosition)
			{
				int group = GetPackedPositionGroup (packedPosition);
				int child = GetPackedPositionChild (packedPosition);
				if (group < 0 || group >= Adapter.GroupCount || child >= ShownChildren (group))
					return -1;
				int flat = 0;
				for (int g = 0; g < group; g++)
					flat += 1 + ShownChildren (g);
				return flat + 1 + child;
			}

			public override int ViewTypeCount {
				get { return GroupTypeCount + (Typed == null ? 1 : Typed.ChildTypeCount); }
			}

			public override int GetItemViewType (int position)
			{
				long packed = Unflatten (position);
				int group = GetPackedPositionGroup (packed);
				int child = GetPackedPositionChild (packed);
				if (child < 0)
					return Typed == null ? 0 : Typed.GetGroupType (group);
				return GroupTypeCount + (Typed == null ? 0 : Typed.GetChildType (group, child));
			}

			public override long GetItemId (int position)
			{
				long packed = Unflatten (position);
				int group = GetPackedPositionGroup (packed);
				int child = GetPackedPositionChild (packed);
				if (child < 0)
					return (Adapter.GetGroupId (group) & 0x7FFFFFFF) << 32;
				return PackedPositionMaskType | ((Adapter.GetGroupId (group) & 0x7FFFFFFF) << 32) | (Adapter.GetChildId (group, child) & PackedPositionMaskChild);
			}

			public override View GetView (int position, View convertView, ViewGroup parent)
			{
				long packed = Unflatten (position);
				int group = GetPackedPositionGroup (packed);
				int child = GetPackedPositionChild (packed);
				if (child < 0)
					return Adapter.GetGroupView (group, IsExpanded (group), convertView, parent);
				return Adapter.GetChildView (group, child, child == Adapter.GetChildrenCount (group) - 1, convertView, parent);
			}

			public override bool IsEnabled (int position)
			{
				long packed = Unflatten (position);
				int child = GetPackedPositionChild (packed);
				return child < 0 || Adapter.IsChildSelectable (GetPackedPositionGroup (packed), child);
			}

			/// <summary>Each expanded group stays expanded where a group with its id is now, nearest its old position first; else it goes.</summary>
			void KeepExpandedGroups ()
			{
				var old = new List<KeyValuePair<int, long>> (expanded);
				expanded.Clear ();
				int groups = Adapter.GroupCount;
				foreach (var group in old) {
					int seed = Math.Min (Math.Max (group.Key, 0), groups - 1);
					for (int distance = 0; groups > 0 && distance < groups; distance++) {
						int found = -1;
						if (seed - distance >= 0 && Adapter.GetGroupId (seed - distance) == group.Value)
							found = seed - distance;
						else if (distance > 0 && seed + distance < groups && Adapter.GetGroupId (seed + distance) == group.Value)
							found = seed + distance;
						if (found >= 0) {
							expanded [found] = group.Value;
							break;
						}
					}
				}
			}

			sealed class ChangeObserver : DataSetObserver
			{
				readonly Connector connector;

				public ChangeObserver (Connector connector)
				{
					this.connector = connector;
				}

				public override void OnChanged ()
				{
					connector.KeepExpandedGroups ();
					connector.NotifyDataSetChanged ();
				}
			}
		}
	}

	/// <summary>
	/// The adapter of an expandable list; its subclasses give the groups and children. It binds the Java
	/// class android.widget.BaseExpandableListAdapter: the view types and the observers live on the Java
	/// object, and a managed override of them is reached from Java through its connector.
	/// </summary>
	[Register ("android/widget/BaseExpandableListAdapter", DoNotGenerateAcw = true)]
	public abstract class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("android/widget/BaseExpandableListAdapter", typeof (BaseExpandableListAdapter));

		protected BaseExpandableListAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public abstract int GroupCount { get; }

		public abstract bool HasStableIds { get; }

		public abstract Java.Lang.Object GetGroup (int groupPosition);

		public abstract long GetGroupId (int groupPosition);

		public abstract View GetGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent);

		public abstract int GetChildrenCount (int groupPosition);

		public abstract Java.Lang.Object GetChild (int groupPosition, int childPosition);

		public abstract long GetChildId (int groupPosition, int childPosition);

		public abstract View GetChildView (int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);

		public abstract bool IsChildSelectable (int groupPosition, int childPosition);

		static BaseExpandableListAdapter Peer (IntPtr native__this)
		{
			return GetObject<BaseExpandableListAdapter> (native__this, JniHandleOwnership.DoNotTransfer);
		}

		static Delegate cb_getGroupTypeCount;

		static Delegate GetGetGroupTypeCountHandler ()
		{
			return cb_getGroupTypeCount ?? (cb_getGroupTypeCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>)n_GetGroupTypeCount));
		}

		static int n_GetGroupTypeCount (IntPtr jnienv, IntPtr native__this)
		{
			return Peer (native__this).GroupTypeCount;
		}

		public virtual unsafe int GroupTypeCount {
			[Register ("getGroupTypeCount", "()I", "GetGetGroupTypeCountHandler")]
			get { return _members.InstanceMethods.InvokeVirtualInt32Method ("getGroupTypeCount.()I", this, null); }
		}

		static Delegate cb_getGroupType_I;

		static Delegate GetGetGroupType_IHandler ()
		{
			return cb_getGroupType_I ?? (cb_getGroupType_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int>)n_GetGroupType_I));
		}

		static int n_GetGroupType_I (IntPtr jnienv, IntPtr native__this, int groupPosition)
		{
			return Peer (native__this).GetGroupType (groupPosition);
		}

		[Register ("getGroupType", "(I)I", "GetGetGroupType_IHandler")]
		public virtual unsafe int GetGroupType (int groupPosition)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (groupPosition);
			return _members.InstanceMethods.InvokeVirtualInt32Method ("getGroupType.(I)I", this, __args);
		}

		static Delegate cb_getChildTypeCount;

		static Delegate GetGetChildTypeCountHandler ()
		{
			return cb_getChildTypeCount ?? (cb_getChildTypeCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>)n_GetChildTypeCount));
		}

		static int n_GetChildTypeCount (IntPtr jnienv, IntPtr native__this)
		{
			return Peer (native__this).ChildTypeCount;
		}

		public virtual unsafe int ChildTypeCount {
			[Register ("getChildTypeCount", "()I", "GetGetChildTypeCountHandler")]
			get { return _members.InstanceMethods.InvokeVirtualInt32Method ("getChildTypeCount.()I", this, null); }
		}

		static Delegate cb_getChildType_II;

		static Delegate GetGetChildType_IIHandler ()
		{
			return cb_getChildType_II ?? (cb_getChildType_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int>)n_GetChildType_II));
		}

		static int n_GetChildType_II (IntPtr jnienv, IntPtr native__this, int groupPosition, int childPosition)
		{
			return Peer (native__this).GetChildType (groupPosition, childPosition);
		}

		[Register ("getChildType", "(II)I", "GetGetChildType_IIHandler")]
		public virtual unsafe int GetChildType (int groupPosition, int childPosition)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (groupPosition);
			__args [1] = new JniArgumentValue (childPosition);
			return _members.InstanceMethods.InvokeVirtualInt32Method ("getChildType.(II)I", this, __args);
		}

		static Delegate cb_registerDataSetObserver;

		static Delegate GetRegisterDataSetObserver_Landroid_database_DataSetObserver_Handler ()
		{
			return cb_registerDataSetObserver ?? (cb_registerDataSetObserver = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>)n_RegisterDataSetObserver));
		}

		static void n_RegisterDataSetObserver (IntPtr jnienv, IntPtr native__this, IntPtr native_observer)
		{
			Peer (native__this).RegisterDataSetObserver (GetObject<DataSetObserver> (native_observer, JniHandleOwnership.DoNotTransfer));
		}

		[Register ("registerDataSetObserver", "(Landroid/database/DataSetObserver;)V", "GetRegisterDataSetObserver_Landroid_database_DataSetObserver_Handler")]
		public virtual unsafe void RegisterDataSetObserver (DataSetObserver observer)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (observer == null ? IntPtr.Zero : observer.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("registerDataSetObserver.(Landroid/database/DataSetObserver;)V", this, __args);
		}

		static Delegate cb_unregisterDataSetObserver;

		static Delegate GetUnregisterDataSetObserver_Landroid_database_DataSetObserver_Handler ()
		{
			return cb_unregisterDataSetObserver ?? (cb_unregisterDataSetObserver = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>)n_UnregisterDataSetObserver));
		}

		static void n_UnregisterDataSetObserver (IntPtr jnienv, IntPtr native__this, IntPtr native_observer)
		{
			Peer (native__this).UnregisterDataSetObserver (GetObject<DataSetObserver> (native_observer, JniHandleOwnership.DoNotTransfer));
		}

		[Register ("unregisterDataSetObserver", "(Landroid/database/DataSetObserver;)V", "GetUnregisterDataSetObserver_Landroid_database_DataSetObserver_Handler")]
		public virtual unsafe void UnregisterDataSetObserver (DataSetObserver observer)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (observer == null ? IntPtr.Zero : observer.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("unregisterDataSetObserver.(Landroid/database/DataSetObserver;)V", this, __args);
		}

		static Delegate cb_notifyDataSetChanged;

		static Delegate GetNotifyDataSetChangedHandler ()
		{
			return cb_notifyDataSetChanged ?? (cb_notifyDataSetChanged = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>)n_NotifyDataSetChanged));
		}

		static void n_NotifyDataSetChanged (IntPtr jnienv, IntPtr native__this)
		{
			Peer (native__this).NotifyDataSetChanged ();
		}

		[Register ("notifyDataSetChanged", "()V", "GetNotifyDataSetChangedHandler")]
		public virtual unsafe void NotifyDataSetChanged ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("notifyDataSetChanged.()V", this, null);
		}
	}
}

namespace android.widget
{
	/// <summary>
	/// The Java class android.widget.BaseExpandableListAdapter, which the Java adapters of the bindings
	/// extend: one view type for groups and one for children, and the observers it tells of changes.
	/// </summary>
	public abstract class BaseExpandableListAdapter
	{
		readonly Android.Database.DataSetObservable observers = new Android.Database.DataSetObservable ();

		public virtual int getGroupTypeCount ()
		{
			return 1;
		}

		public virtual int getGroupType (int groupPosition)
		{
			return 0;
		}

		public virtual int getChildTypeCount ()
		{
			return 1;
		}

		public virtual int getChildType (int groupPosition, int childPosition)
		{
			return 0;
		}

		public virtual void registerDataSetObserver (Android.Database.DataSetObserver observer)
		{
			observers.Register (observer);
		}

		public virtual void unregisterDataSetObserver (Android.Database.DataSetObserver observer)
		{
			observers.Unregister (observer);
		}

		public virtual void notifyDataSetChanged ()
		{
			observers.NotifyChanged ();
		}
	}
}
