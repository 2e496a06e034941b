// Stand-in for refractored's StickyListHeaders (the Xamarin port of emilsjolander's list with section
// headers): each row is a wrapper holding the row's view and, where a section starts, its header view.
using System;
using Android.Content;
using Android.Database;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace com.refractored.components.stickylistheaders.Interfaces
{
	public interface IOnHeaderListClickListener : Android.Runtime.IJavaObject
	{
		void OnHeaderClick (StickyListHeadersListView listView, View header, int itemPosition, long headerId, bool currentlySticky);
	}
}

namespace com.refractored.components.stickylistheaders
{
	using com.refractored.components.stickylistheaders.Interfaces;

	/// <summary>An adapter whose rows belong to sections: rows with the same header id share one header.</summary>
	public interface IStickyListHeadersAdapter : IListAdapter
	{
		View GetHeaderView (int position, View convertView, ViewGroup parent);

		long GetHeaderId (int position);
	}

	/// <summary>
	/// A list of an IStickyListHeadersAdapter's rows: its children are wrappers, each holding the row's
	/// view, after the section's header view in the first row of a section. The header of the top row
	/// is the sticky one. A tap on a header goes to OnHeaderListClickListener; a tap on a row raises
	/// ItemClick with the row's position.
	/// </summary>
	public class StickyListHeadersListView : ListView
	{
		IStickyListHeadersAdapter adapter;
		AdapterWrapper wrapper;

		public StickyListHeadersListView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public IOnHeaderListClickListener OnHeaderListClickListener { get; set; }

		/// <summary>The adapter set (the list shows its rows through a wrapper); it must be an IStickyListHeadersAdapter.</summary>
		public override IListAdapter Adapter {
			get { return adapter; }
			set {
				if (value != null && !(value is IStickyListHeadersAdapter))
					throw new ArgumentException ("Adapter must implement IStickyListHeadersAdapter");
				if (wrapper != null)
					wrapper.Detach ();
				adapter = (IStickyListHeadersAdapter)value;
				wrapper = value == null ? null : new AdapterWrapper (this, adapter);
				base.Adapter = wrapper;
			}
		}

		/// <summary>The row's own view in the child at <paramref name="position"/>, without its header.</summary>
		public View GetWrappedView (int position)
		{
			var child = GetChildAt (position);
			var wrapper = child as WrapperView;
			return wrapper != null ? wrapper.Item : child;
		}

		void HeaderClicked (WrapperView wrapper)
		{
			if (OnHeaderListClickListener != null && adapter != null)
				OnHeaderListClickListener.OnHeaderClick (this, wrapper.Header, wrapper.Position, adapter.GetHeaderId (wrapper.Position), wrapper.Position == FirstVisiblePosition);
		}

		/// <summary>A row: the header view of its section if it starts one, then the row's view.</summary>
		public sealed class WrapperView : ViewGroup
		{
			internal WrapperView (Context context) : base (context) { }

			public View Header { get; private set; }

			public View Item { get; private set; }

			internal int Position { get; set; }

			internal void Update (View header, View item)
			{
				if (Item != item || Header != header) {
					RemoveAllViews ();
					if (header != null)
						AddView (header);
					AddView (item);
				}
				Header = header;
				Item = item;
			}
		}

		/// <summary>Gives the list a wrapper per row and passes the adapter's data changes on.</summary>
		sealed class AdapterWrapper : BaseAdapter
		{
			readonly StickyListHeadersListView list;
			readonly IStickyListHeadersAdapter inner;
			readonly ChangeObserver observer;

			public AdapterWrapper (StickyListHeadersListView list, IStickyListHeadersAdapter inner)
			{
				this.list = list;
				this.inner = inner;
				observer = new ChangeObserver (this);
				inner.RegisterDataSetObserver (observer);
			}

			/// <summary>Stops passing the adapter's changes on, once the list has another adapter.</summary>
			public void Detach ()
			{
				inner.UnregisterDataSetObserver (observer);
			}

			public override int Count { get { return inner.Count; } }

			public override long GetItemId (int position)
			{
				return inner.GetItemId (position);
			}

			public override int ViewTypeCount { get { return inner.ViewTypeCount; } }

			public override int GetItemViewType (int position)
			{
				return inner.GetItemViewType (position);
			}

			public override bool IsEnabled (int position)
			{
				return inner.IsEnabled (position);
			}

			public override View GetView (int position, View convertView, ViewGroup parent)
			{
				var wrapper = convertView as WrapperView;
				if (wrapper == null)
					wrapper = new WrapperView (list.Context);
				var item = inner.GetView (position, wrapper.Item, wrapper);
				View header = null;
				if (position == 0 || inner.GetHeaderId (position) != inner.GetHeaderId (position - 1)) {
					header = inner.GetHeaderView (position, wrapper.Header, wrapper);
					if (header != wrapper.Header)
						header.Click += (sender, e) => list.HeaderClicked (wrapper);
				}
				wrapper.Position = position;
				wrapper.Update (header, item);
				return wrapper;
			}

			sealed class ChangeObserver : DataSetObserver
			{
				readonly AdapterWrapper wrapper;

				public ChangeObserver (AdapterWrapper wrapper)
				{
					this.wrapper = wrapper;
				}

				public override void OnChanged ()
				{
					wrapper.NotifyDataSetChanged ();
				}
			}
		}
	}
}
