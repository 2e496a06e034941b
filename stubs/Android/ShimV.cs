// Shims of helper V (views): the smallest declarations of other parts' types that the views need; the owner's code replaces them at the merge.
namespace Java.Lang
{
	// V: TextView.OnTextChanged and TextFormatted, SpannableStringBuilder (F owns Java.Lang).
	public interface ICharSequence : Android.Runtime.IJavaObject
	{
		string ToString ();
	}
}

namespace Android.OS
{
	// V: View.WindowToken and InputMethodManager.HideSoftInputFromWindow (F owns Android.OS).
	public interface IBinder : Android.Runtime.IJavaObject
	{
	}
}

namespace Android.Content.Res
{
	// V: View.Resources, whose GetDrawable ClearableAutocompleteTextView calls (F owns Android.Content.Res).
	public class Resources : Java.Lang.Object
	{
		internal static readonly Resources Instance = new Resources ();

		readonly Android.Util.DisplayMetrics metrics = new Android.Util.DisplayMetrics ();

		public Android.Util.DisplayMetrics DisplayMetrics { get { return metrics; } }

		public Android.Graphics.Drawables.Drawable GetDrawable (int id)
		{
			return new Android.Graphics.Drawables.Drawable ();
		}
	}

	// V: TextView.SetHintTextColor (ColorStateList), which MapFragment calls (F owns Android.Content.Res).
	public class ColorStateList : Java.Lang.Object
	{
		ColorStateList (Android.Graphics.Color color)
		{
			DefaultColor = color;
		}

		public int DefaultColor { get; private set; }

		public static ColorStateList ValueOf (Android.Graphics.Color color)
		{
			return new ColorStateList (color);
		}
	}
}
