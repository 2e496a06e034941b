// Stand-in for Android.Util: the attributes a layout gives a view, the screen's metrics, dimensions and the log.
namespace Android.Util
{
	public interface IAttributeSet
	{
		/// <summary>The value the layout gives the attribute with this resource id, or null.</summary>
		string GetAttributeValue (int attrResId);
	}

	public enum ComplexUnitType
	{
		Px = 0,
		Dip = 1,
		Sp = 2,
	}

	/// <summary>The stand-in screen: 720 x 1280 px at density 2.0.</summary>
	public class DisplayMetrics : Java.Lang.Object
	{
		internal static readonly DisplayMetrics Screen = new DisplayMetrics ();

		public DisplayMetrics ()
		{
			Density = 2f;
			ScaledDensity = 2f;
			WidthPixels = 720;
			HeightPixels = 1280;
		}

		public float Density { get; set; }

		public float ScaledDensity { get; set; }

		public int WidthPixels { get; set; }

		public int HeightPixels { get; set; }
	}

	public class TypedValue : Java.Lang.Object
	{
		public static float ApplyDimension (ComplexUnitType unit, float value, DisplayMetrics metrics)
		{
			metrics = metrics ?? DisplayMetrics.Screen;
			if (unit == ComplexUnitType.Dip)
				return value * metrics.Density;
			if (unit == ComplexUnitType.Sp)
				return value * metrics.ScaledDensity;
			return value;
		}
	}

	/// <summary>The device log: the stand-in keeps it to itself, as only toasts and the driver print.</summary>
	public static class Log
	{
		public static int Debug (string tag, string msg)
		{
			return 0;
		}
	}
}
