// Stand-in for Android.Graphics: no rendering, so typefaces and bitmaps are placeholders; colours and rectangles are real values.
using System;
using System.Globalization;

namespace Android.Graphics
{
	public enum TypefaceStyle
	{
		Normal = 0,
	}

	public class Typeface : Java.Lang.Object
	{
		public static Typeface CreateFromAsset (Android.Content.Res.AssetManager mgr, string path)
		{
			return new Typeface { IsBold = path.IndexOf ("bold", StringComparison.OrdinalIgnoreCase) >= 0 };
		}

		/// <summary>For the device driver: a bold face, as the font file's name says (no font file is read).</summary>
		internal bool IsBold { get; private set; }
	}

	/// <summary>An image of a size; its pixels are not kept.</summary>
	public class Bitmap : Java.Lang.Object
	{
		// The size of a placeholder image, made with no size given.
		const int PlaceholderSize = 100;

		public Bitmap () : this (PlaceholderSize, PlaceholderSize) { }

		Bitmap (int width, int height)
		{
			if (width <= 0 || height <= 0)
				throw new ArgumentException ("width and height must be > 0");
			Width = width;
			Height = height;
		}

		public int Width { get; private set; }

		public int Height { get; private set; }

		/// <summary>For the device driver: the URL of the image it was loaded from; null for none.</summary>
		internal string Url { get; set; }

		public static Bitmap CreateScaledBitmap (Bitmap src, int dstWidth, int dstHeight, bool filter)
		{
			return new Bitmap (dstWidth, dstHeight);
		}

		/// <summary>The part x, y, width, height of the source, which must lie within it.</summary>
		public static Bitmap CreateBitmap (Bitmap source, int x, int y, int width, int height)
		{
			if (x < 0 || y < 0 || x + width > source.Width || y + height > source.Height)
				throw new ArgumentException ("x + width must be <= bitmap.width () and y + height must be <= bitmap.height ()");
			return new Bitmap (width, height);
		}
	}

	public class Rect : Java.Lang.Object
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;

		public Rect () { }

		public void Set (int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public int Width ()
		{
			return Right - Left;
		}

		public int Height ()
		{
			return Bottom - Top;
		}
	}

	public class Point : Java.Lang.Object
	{
		public int X;
		public int Y;

		public Point () { }

		public Point (int x, int y)
		{
			X = x;
			Y = y;
		}
	}

	/// <summary>How text and shapes would be drawn; the stand-in keeps the typeface.</summary>
	public class Paint : Java.Lang.Object
	{
		public Typeface Typeface { get; private set; }

		public Typeface SetTypeface (Typeface typeface)
		{
			Typeface = typeface;
			return typeface;
		}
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

		public byte R { get { return (byte)(ToArgb >> 16); } }

		public byte G { get { return (byte)(ToArgb >> 8); } }

		public byte B { get { return (byte)ToArgb; } }

		public static Color Argb (int alpha, int red, int green, int blue)
		{
			return new Color ((alpha << 24) | (red << 16) | (green << 8) | blue);
		}

		public static Color Rgb (int red, int green, int blue)
		{
			return new Color (red, green, blue);
		}

		/// <summary>"#RRGGBB" or "#AARRGGBB".</summary>
		internal static Color ParseColor (string colorString)
		{
			var hex = colorString.TrimStart ('#');
			var value = uint.Parse (hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			if (hex.Length == 6)
				value |= 0xFF000000;
			else if (hex.Length != 8)
				throw new ArgumentException ("Unknown color " + colorString);
			return new Color (unchecked((int)value));
		}

		public static implicit operator int (Color color)
		{
			return color.ToArgb;
		}

		public static readonly Color White = new Color (255, 255, 255);
		public static readonly Color Transparent = new Color (0);
		public static readonly Color Red = new Color (255, 0, 0);
		public static readonly Color Blue = new Color (0, 0, 255);
		public static readonly Color Gray = new Color (128, 128, 128);
		public static readonly Color OrangeRed = new Color (255, 69, 0);
	}
}

namespace Android.Graphics.Drawables
{
	/// <summary>A blank placeholder stands for any image; one made from a resource keeps its id.</summary>
	public class Drawable : Java.Lang.Object
	{
		// The size of an image resource's placeholder: a 24 dp icon at density 2.
		const int PlaceholderSize = 48;

		public Drawable () { }

		internal static Drawable FromResource (int resId)
		{
			return new Drawable { ResourceId = resId };
		}

		/// <summary>The drawable resource it was made from; 0 if none.</summary>
		internal int ResourceId { get; private set; }

		public virtual int IntrinsicWidth { get { return PlaceholderSize; } }

		public virtual int IntrinsicHeight { get { return PlaceholderSize; } }

		internal Rect Bounds { get; } = new Rect ();

		public void SetBounds (int left, int top, int right, int bottom)
		{
			Bounds.Set (left, top, right, bottom);
		}

		internal ICallback Callback { get; private set; }

		public void SetCallback (ICallback cb)
		{
			Callback = cb;
		}

		public interface ICallback : Android.Runtime.IJavaObject
		{
		}
	}

	public class ColorDrawable : Drawable
	{
		public ColorDrawable (Color color)
		{
			Color = color;
		}

		public Color Color { get; private set; }

		public override int IntrinsicWidth { get { return -1; } }

		public override int IntrinsicHeight { get { return -1; } }
	}

	public class BitmapDrawable : Drawable
	{
		public BitmapDrawable (Bitmap bitmap)
		{
			Bitmap = bitmap;
		}

		public Bitmap Bitmap { get; private set; }

		public override int IntrinsicWidth { get { return Bitmap == null ? -1 : Bitmap.Width; } }

		public override int IntrinsicHeight { get { return Bitmap == null ? -1 : Bitmap.Height; } }
	}
}
