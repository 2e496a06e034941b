// Shim of helper W (lists): the smallest declarations W needs from other parts until the merge.
namespace Android.Widget
{
	// W: base of AbsListView.LayoutParams (POIDetailsFragment, LivePlannerFragment, BarsHotelsListFragment) until V's
	// ViewGroup.LayoutParams exists; a shim cannot nest a type in ViewGroup. At the merge AbsListView.LayoutParams
	// derives from ViewGroup.LayoutParams and this class goes.
	public class ShimWLayoutParams : Java.Lang.Object
	{
		// W: AbsListView.LayoutParams.MatchParent (POIDetailsFragment)
		public const int MatchParent = -1;

		// W: AbsListView.LayoutParams.WrapContent (POIDetailsFragment)
		public const int WrapContent = -2;

		// W: new AbsListView.LayoutParams (width, height)
		public ShimWLayoutParams (int width, int height) { }
	}
}
