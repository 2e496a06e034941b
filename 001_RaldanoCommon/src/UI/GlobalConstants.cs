using Android.Widget;
using Android.Graphics;

namespace Raldano.Common.UI
{
	public static class GlobalConstants
	{
		/// <summary>
		/// The app's typefaces, read from its assets on first use.
		/// </summary>
		public static class Font
		{
			public static Typeface BERTHOLD_AKZIDENZ { get { return FontTextView.GetCachedFontFromAsset ("fonts/BertholdAkzidenz.ttf"); } }
		}

		public static class Color
		{
			public static readonly Android.Graphics.Color BREAKING_NEWS_TITLE_COLOR = new Android.Graphics.Color (255, 255, 255);
			public static readonly Android.Graphics.Color BREAKING_NEWS_TEXT_COLOR = new Android.Graphics.Color (204, 204, 204);
		}
	}
}
