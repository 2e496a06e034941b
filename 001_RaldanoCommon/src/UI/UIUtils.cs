using System;
using System.Collections.Generic;
using System.Threading;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Xamarin.NineOldAndroids.Animations;

namespace Raldano.Common.UI
{
	public static class UIUtils
	{
		/// <summary>
		/// Disposes each object; arrays of objects may be passed as they are, and a list is emptied after
		/// its items are disposed. Nulls are skipped.
		/// </summary>
		public static void ClearAndDispose (params object[] objects)
		{
			foreach (var o in objects) {
				var list = o as System.Collections.IList;
				if (list != null) {
					foreach (var item in list)
						ClearAndDispose (item);
					list.Clear ();
				}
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

		/// <summary>
		/// Device-independent pixels in the screen's pixels.
		/// </summary>
		public static int ToDip (float dip, Context context)
		{
			return (int)TypedValue.ApplyDimension (ComplexUnitType.Dip, dip, context.Resources.DisplayMetrics);
		}

		public static int ToDip (float dip, View view)
		{
			return ToDip (dip, view.Context);
		}

		static int lastGeneratedViewId;

		/// <summary>
		/// An id for a view made in code. It stays below the ids of the app's resources, which start
		/// at 0x7F000000.
		/// </summary>
		public static int GenerateViewId ()
		{
			return Interlocked.Increment (ref lastGeneratedViewId);
		}

		/// <summary>
		/// The colour with its alpha replaced; alpha runs from 0 (clear) to 1 (opaque).
		/// </summary>
		public static Android.Graphics.Color WithAlpha (Android.Graphics.Color color, float alpha)
		{
			return Android.Graphics.Color.Argb ((int)(alpha * 255), color.R, color.G, color.B);
		}

		/// <summary>
		/// Lets the item's action view pulse as the action bar logo does, alpha 1 → 0.3 → 1 every
		/// 1.5 s, until CancelFlashing. Null when the item has no action view.
		/// </summary>
		public static ObjectAnimator StartFlashing (IMenuItem item, Context context)
		{
			if (item == null || item.ActionView == null)
				return null;

			var animator = ObjectAnimator.OfFloat (item.ActionView, "alpha", new[] { 1f, 0.3f, 1f });
			animator.SetDuration (1500);
			animator.RepeatMode = ValueAnimator.RepeatModeRestart;
			animator.RepeatCount = ValueAnimator.Infinite;
			animator.Start ();
			return animator;
		}

		/// <summary>
		/// Ends the pulse, leaving the action view at full alpha.
		/// </summary>
		public static void CancelFlashing (IMenuItem item, ObjectAnimator animator)
		{
			if (animator != null)
				animator.End ();
		}

		/// <summary>
		/// The distance between two screen points, in pixels.
		/// </summary>
		public static double Distance (Point a, Point b)
		{
			return Math.Sqrt (Math.Pow (b.X - a.X, 2) + Math.Pow (b.Y - a.Y, 2));
		}

		public static Bitmap ResizeImage (Bitmap image, int width, int height)
		{
			return Bitmap.CreateScaledBitmap (image, width, height, true);
		}

		/// <summary>
		/// Scales the image to the width, keeping its aspect ratio, and cuts the middle of it down to
		/// the height.
		/// </summary>
		public static Bitmap ResizeImageCropHeight (Bitmap image, int width, int height)
		{
			var scaledHeight = (int)((long)image.Height * width / image.Width);
			var scaled = Bitmap.CreateScaledBitmap (image, width, scaledHeight, true);
			var croppedHeight = Math.Min (height, scaledHeight);
			return Bitmap.CreateBitmap (scaled, 0, (scaledHeight - croppedHeight) / 2, width, croppedHeight);
		}
	}
}
