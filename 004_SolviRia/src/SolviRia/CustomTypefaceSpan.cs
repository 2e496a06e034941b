using Android.Graphics;
using Android.Text;
using Android.Text.Style;

namespace SolviRia
{
	/// <summary>
	/// A typeface span for a typeface the app loads from its assets, which TypefaceSpan alone can
	/// only name by family.
	/// </summary>
	public class CustomTypefaceSpan : TypefaceSpan
	{
		readonly Typeface typeface;

		public CustomTypefaceSpan (string family, Typeface typeface) : base (family)
		{
			this.typeface = typeface;
		}

		public override void UpdateDrawState (TextPaint ds)
		{
			ds.SetTypeface (typeface);
		}

		public override void UpdateMeasureState (TextPaint paint)
		{
			paint.SetTypeface (typeface);
		}
	}
}
