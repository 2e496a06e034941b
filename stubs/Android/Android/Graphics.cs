// Stand-in for Android.Graphics: no rendering, so typefaces and bitmaps are placeholders.
namespace Android.Graphics
{
	public class Typeface : Java.Lang.Object
	{
		public static Typeface CreateFromAsset (Android.Content.Res.AssetManager mgr, string path)
		{
			return new Typeface ();
		}
	}

	public class Bitmap : Java.Lang.Object
	{
	}

	public class Rect : Java.Lang.Object
	{
	}

	public struct Color
	{
		public Color (int argb)
		{
			ToArgb = argb;
		}

		public Color (int r, int g, int b) : this (unchecked((int)0xFF000000) | (r << 16) | (g << 8) | b)
		{
		}

		public int ToArgb { get; private set; }

		public static readonly Color White = new Color (255, 255, 255);
		public static readonly Color Black = new Color (0, 0, 0);
	}
}

namespace Android.Graphics.Drawables
{
	public class Drawable : Java.Lang.Object
	{
	}
}
