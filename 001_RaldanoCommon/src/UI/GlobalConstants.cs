/*
 * Holds the app's shared typefaces and breaking-news colours. Each Font property asks FontTextView
 * for its cached typeface by asset path on every read.
 */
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
			/// <summary>
			/// Each path is relative to the app's assets folder, and every access calls the cache
			/// again.
			/// </summary>
			public static Typeface BERTHOLD_AKZIDENZ { get { return FontTextView.GetCachedFontFromAsset ("fonts/BertholdAkzidenz.ttf"); } }
			public static Typeface RALDANO_TEXT_REGULAR { get { return FontTextView.GetCachedFontFromAsset ("fonts/RaldanoText-Regular.ttf"); } }
			public static Typeface RALDANO_TEXT_MEDIUM { get { return FontTextView.GetCachedFontFromAsset ("fonts/RaldanoText-Medium.ttf"); } }
			public static Typeface RALDANO_TEXT_BOLD { get { return FontTextView.GetCachedFontFromAsset ("fonts/RaldanoText-Bold.ttf"); } }
			public static Typeface HELVETICA_FONT { get { return FontTextView.GetCachedFontFromAsset ("fonts/Helvetica.ttf"); } }
			public static Typeface HELVETICA_LIGHT { get { return FontTextView.GetCachedFontFromAsset ("fonts/Helvetica-Light.ttf"); } }
			public static Typeface HELVETICA_BOLD { get { return FontTextView.GetCachedFontFromAsset ("fonts/Helvetica-Bold.ttf"); } }
		}

		/// <summary>
		/// Inside this class the name Color means this class, so the Android type must be written
		/// out in full.
		/// </summary>
		public static class Color
		{
			/// <summary>
			/// Opaque white for breaking-news titles: red, green and blue each 255, on a scale of 0
			/// to 255.
			/// </summary>
			public static readonly Android.Graphics.Color BREAKING_NEWS_TITLE_COLOR = new Android.Graphics.Color (255, 255, 255);
			/// <summary>
			/// A light grey with each channel at 204 of 255, for the breaking-news text.
			/// </summary>
			public static readonly Android.Graphics.Color BREAKING_NEWS_TEXT_COLOR = new Android.Graphics.Color (204, 204, 204);
		}
	}
}
