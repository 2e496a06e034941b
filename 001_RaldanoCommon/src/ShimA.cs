// Shim of helper A for the library's own code: stand-in members that are not there yet. Deleted at the merge.
using System;

namespace Android.Graphics
{
	// UIUtils.Distance
	public class Point : Java.Lang.Object
	{
		// UIUtils.Distance
		public int X;
		// UIUtils.Distance
		public int Y;
	}
}

namespace Android.Views
{
	// UIUtils.StartFlashing, CancelFlashing
	public interface IMenuItem
	{
		// UIUtils.StartFlashing
		View ActionView { get; }
	}
}

namespace Android.Util
{
	// UIUtils.ToDip
	public enum ComplexUnitType
	{
		// UIUtils.ToDip
		Dip = 1,
	}

	// UIUtils.ToDip
	public class DisplayMetrics : Java.Lang.Object
	{
	}

	// UIUtils.ToDip
	public class TypedValue : Java.Lang.Object
	{
		// UIUtils.ToDip
		public static float ApplyDimension (ComplexUnitType unit, float value, DisplayMetrics metrics) { throw new NotImplementedException (); }
	}
}

namespace Android.Content.Res
{
	// UIUtils.ToDip
	public class Resources : Java.Lang.Object
	{
		// UIUtils.ToDip
		public Android.Util.DisplayMetrics DisplayMetrics { get { throw new NotImplementedException (); } }
	}
}

namespace Xamarin.NineOldAndroids.Animations
{
	// UIUtils.StartFlashing
	public class ValueAnimator : Java.Lang.Object
	{
		// UIUtils.StartFlashing
		public const int RepeatModeRestart = 1;
		// UIUtils.StartFlashing
		public const int Infinite = -1;
		// UIUtils.StartFlashing
		public int RepeatMode { get; set; }
		// UIUtils.StartFlashing
		public int RepeatCount { get; set; }
		// UIUtils.StartFlashing
		public void Start () { }
		// UIUtils.CancelFlashing
		public void End () { }
	}

	// UIUtils.StartFlashing, CancelFlashing
	public class ObjectAnimator : ValueAnimator
	{
		// UIUtils.StartFlashing
		public static ObjectAnimator OfFloat (Java.Lang.Object target, string propertyName, params float[] values) { throw new NotImplementedException (); }
		// UIUtils.StartFlashing
		public ObjectAnimator SetDuration (long duration) { return this; }
	}
}

namespace Raldano.Common.UI
{
	static class ShimA
	{
		extension (Android.Content.Context context)
		{
			// UIUtils.ToDip
			public Android.Content.Res.Resources Resources { get { throw new NotImplementedException (); } }
		}

		extension (Android.Graphics.Color)
		{
			// UIUtils.WithAlpha
			public static Android.Graphics.Color Argb (int alpha, int red, int green, int blue) { throw new NotImplementedException (); }
		}

		extension (Android.Graphics.Color color)
		{
			// UIUtils.WithAlpha
			public byte R { get { throw new NotImplementedException (); } }
			// UIUtils.WithAlpha
			public byte G { get { throw new NotImplementedException (); } }
			// UIUtils.WithAlpha
			public byte B { get { throw new NotImplementedException (); } }
		}

		extension (Android.Graphics.Bitmap)
		{
			// UIUtils.ResizeImage, ResizeImageCropHeight
			public static Android.Graphics.Bitmap CreateScaledBitmap (Android.Graphics.Bitmap src, int dstWidth, int dstHeight, bool filter) { throw new NotImplementedException (); }
			// UIUtils.ResizeImageCropHeight
			public static Android.Graphics.Bitmap CreateBitmap (Android.Graphics.Bitmap source, int x, int y, int width, int height) { throw new NotImplementedException (); }
		}

		extension (Android.Graphics.Bitmap bitmap)
		{
			// UIUtils.ResizeImageCropHeight
			public int Width { get { throw new NotImplementedException (); } }
			// UIUtils.ResizeImageCropHeight
			public int Height { get { throw new NotImplementedException (); } }
		}
	}
}
