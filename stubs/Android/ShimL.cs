// Shim of helper L (libraries): the smallest declarations of other parts' types and members that the library
// stand-ins need until the merge, where the owners' code replaces them and this file goes.
using System;
using System.Runtime.CompilerServices;

namespace Android.Database
{
	// W (lists): base of the observers SwipeListView and StickyListHeadersListView register on their adapters
	public abstract class DataSetObserver : Java.Lang.Object
	{
		// W: told of a change (SwipeListView, StickyListHeadersListView)
		public virtual void OnChanged () { }
	}
}

namespace Android.Widget
{
	using Android.Content;
	using Android.Database;
	using Android.Views;

	// W: the adapters of SwipeListView.SwipeAdapter and StickyListHeadersListView
	public interface IAdapter : Android.Runtime.IJavaObject
	{
		// W: StickyListHeaders' adapter wrapper, SwipeListView.Swipe
		int Count { get; }
		// W: StickyListHeaders' adapter wrapper
		int ViewTypeCount { get; }
		// W: StickyListHeaders' adapter wrapper
		long GetItemId (int position);
		// W: StickyListHeaders' adapter wrapper, SwipeListView.Swipe
		int GetItemViewType (int position);
		// W: StickyListHeaders' adapter wrapper
		View GetView (int position, View convertView, ViewGroup parent);
		// W: SwipeListView.SwipeAdapter, StickyListHeaders' adapter wrapper
		void RegisterDataSetObserver (DataSetObserver observer);
		// W: SwipeListView.SwipeAdapter
		void UnregisterDataSetObserver (DataSetObserver observer);
	}

	// W: the adapters of SwipeListView.SwipeAdapter and StickyListHeadersListView
	public interface IListAdapter : IAdapter
	{
		// W: StickyListHeaders' adapter wrapper, SwipeListView.Swipe
		bool IsEnabled (int position);
	}

	// W: base of StickyListHeaders' adapter wrapper
	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
	{
		// W: StickyListHeaders' adapter wrapper
		public abstract int Count { get; }
		// W: StickyListHeaders' adapter wrapper
		public virtual int ViewTypeCount { get { return 1; } }
		// W: StickyListHeaders' adapter wrapper
		public abstract long GetItemId (int position);
		// W: StickyListHeaders' adapter wrapper
		public virtual int GetItemViewType (int position) { return 0; }
		// W: StickyListHeaders' adapter wrapper
		public abstract View GetView (int position, View convertView, ViewGroup parent);
		// W: StickyListHeaders' adapter wrapper
		public virtual bool IsEnabled (int position) { return true; }
		// W: IAdapter
		public virtual void RegisterDataSetObserver (DataSetObserver observer) { }
		// W: IAdapter
		public virtual void UnregisterDataSetObserver (DataSetObserver observer) { }
		// W: StickyListHeaders' adapter wrapper
		public void NotifyDataSetChanged () { }
	}

	// W: base of ListView
	public abstract class AbsListView : AdapterView
	{
		// W: ListView (Context, IAttributeSet)
		protected AbsListView (Context context, Android.Util.IAttributeSet attrs) : base (context) { }
		// W: SwipeListView.SwipeAdapter, StickyListHeadersListView.Adapter
		public virtual IListAdapter Adapter { get; set; }
		// W: SwipeListView, StickyListHeadersListView (an AdapterView member)
		public int FirstVisiblePosition { get { return 0; } }
		// W: SwipeListView.PerformItemClick (an AdapterView member)
		public virtual bool PerformItemClick (View view, int position, long id) { return false; }
	}

	// W: base of SwipeListView and StickyListHeadersListView
	public class ListView : AbsListView
	{
		// W: SwipeListView, StickyListHeadersListView (Context, IAttributeSet)
		public ListView (Context context, Android.Util.IAttributeSet attrs) : base (context, attrs) { }
	}
}

namespace Android.Graphics
{
	// V (graphics): Projection.ToScreenLocation
	public class Point : Java.Lang.Object
	{
		// V: Projection.ToScreenLocation
		public int X;
		// V: Projection.ToScreenLocation
		public int Y;
		// V: Projection.ToScreenLocation
		public Point (int x, int y) { X = x; Y = y; }
	}
}

namespace Android.Graphics.Drawables
{
	// V (graphics): base of PicassoDrawable
	public class BitmapDrawable : Drawable
	{
		// V: PicassoDrawable
		public BitmapDrawable (Bitmap bitmap) { }
	}
}

namespace Android.App
{
	// F (app): GooglePlayServicesUtil.GetErrorDialog
	public class Dialog : Java.Lang.Object
	{
		// F: GooglePlayServicesUtil.GetErrorDialog
		public Dialog (Android.Content.Context context) { }
	}
}

namespace Android.Content.Res
{
	// F (resources): SwipeListView's view ids
	public class Resources : Java.Lang.Object
	{
		// F: SwipeListView's view ids
		public int GetIdentifier (string name, string defType, string defPackage) { return 0; }
	}
}

static class ShimL
{
	static readonly ConditionalWeakTable<Android.Views.View, float[]> properties = new ConditionalWeakTable<Android.Views.View, float[]> ();

	static float[] Of (Android.Views.View view)
	{
		return properties.GetValue (view, v => new float[] { 1, 0, 0 });
	}

	extension (Android.Views.View view)
	{
		// V (views): ObjectAnimator "alpha", ViewPropertyAnimator.Alpha
		public float Alpha { get { return Of (view) [0]; } set { Of (view) [0] = value; } }
		// V: ObjectAnimator "translationX", ViewPropertyAnimator.TranslationX(By), SwipeListView
		public float TranslationX { get { return Of (view) [1]; } set { Of (view) [1] = value; } }
		// V: ObjectAnimator "translationY"
		public float TranslationY { get { return Of (view) [2]; } set { Of (view) [2] = value; } }
		// V: SwipeListView (how far a front view slides)
		public int Width { get { return 0; } }
		// V: StickyListHeadersListView (header taps)
		public EventHandler Click { get { return null; } set { } }
	}

	extension (Android.Widget.ImageView view)
	{
		// V: Picasso.ImageUrl
		public Android.Graphics.Drawables.Drawable Drawable { get { return null; } }
	}

	extension (Android.Content.Context context)
	{
		// F (content): SwipeListView's view ids
		public Android.Content.Res.Resources Resources { get { return new Android.Content.Res.Resources (); } }
	}

	extension (Android.Support.V4.App.Fragment fragment)
	{
		// F (fragments): SupportMapFragment.OnCreateView
		public Android.Support.V4.App.FragmentActivity Activity { get { return null; } }
	}
}
