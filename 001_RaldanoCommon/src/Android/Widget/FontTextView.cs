/*
 * A TextView that takes its typeface from a font file in the app's assets, named by the assetFont
 * typeface attribute in a layout. Loaded typefaces sit in one static cache shared by every
 * instance and keyed by asset path, so views using the same font reuse one Typeface.
 */
using System;
using Android.Content;
using Raldano.Common.Control;
using Android.Graphics;
using CommonLibDroid;

namespace Android.Widget
{
	public class FontTextView : TextView
	{
		private static GenericHashTable<String, Typeface> cachedFaces = new GenericHashTable<string, Typeface>();

		public static Typeface GetCachedFontFromAsset(String font_typeface)
		{
			// When the cache yields null for the path, the typeface is created from
			// AppLogic.Context's assets and stored before it is returned.
			return (cachedFaces [font_typeface] ?? (cachedFaces [font_typeface] = Typeface.CreateFromAsset (Raldano.Common.Control.AppLogic.Context.Assets, font_typeface)));
		}

		/// <summary>
		/// A view created in code has no attribute set, so it keeps the default typeface.
		/// </summary>
		public FontTextView (Context context) : base (context) {
			Initialize ();
		}

		public FontTextView (Context context, Android.Util.IAttributeSet attrs) : base (context, attrs) {
			InitializeAttributes (attrs, 0);
		}

		public FontTextView (Context context, Android.Util.IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle) {
			InitializeAttributes (attrs, defStyle);
		}

		private void InitializeAttributes (Android.Util.IAttributeSet attrs, int defStyle)
		{
			using (var a = base.Context.ObtainStyledAttributes (attrs, Resource.Styleable.assetFont, defStyle, 0)) {
				var _fontTypeface = a.GetString (Resource.Styleable.assetFont_typeface);

				// Without the attribute the view keeps the default typeface.
				if (_fontTypeface != null)
					this.Typeface = GetCachedFontFromAsset (_fontTypeface);
			}
		}

		void Initialize ()
		{
		}
	}
}
