using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;

namespace Raldano.Common.UI
{
	public static class UIUtils
	{
		/// <summary>
		/// Disposes each object; arrays of objects may be passed as they are. Nulls are skipped.
		/// </summary>
		public static void ClearAndDispose (params object[] objects)
		{
			foreach (var o in objects) {
				var disposable = o as IDisposable;
				if (disposable != null)
					disposable.Dispose ();
			}
		}

		/// <summary>
		/// Releases the images of a view tree and empties its groups, so the drawables can be freed.
		/// Views whose id is in ignoredIds keep theirs.
		/// </summary>
		public static void UnbindDrawables (View view, List<int> ignoredIds = null)
		{
			if (view == null || (ignoredIds != null && ignoredIds.Contains (view.Id)))
				return;
			var image = view as ImageView;
			if (image != null)
				image.SetImageDrawable (null);
			var group = view as ViewGroup;
			if (group != null && !(group is AdapterView)) {
				for (int i = 0; i < group.ChildCount; i++)
					UnbindDrawables (group.GetChildAt (i), ignoredIds);
				group.RemoveAllViews ();
			}
		}
	}
}
