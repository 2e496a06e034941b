/*
 * Autocomplete text field that shows a clear icon as its right compound drawable while it holds
 * text, and empties the text when a touch is released over that icon. Every constructor runs Init,
 * which picks the icon and hides it. OnTextChanged then toggles the icon as the text changes, and
 * OnTouchEvent detects taps on it by the touch's x position.
 */
using System;
using Android.Widget;
using Android.Runtime;
using Android.Graphics;
using Android.Views;
using Android.Util;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Content.Res;

namespace SolviRia
{
    public class ClearableAutocompleteTextView : AutoCompleteTextView
    {

        protected ClearableAutocompleteTextView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            Init();
        }

        public ClearableAutocompleteTextView(Context context)
            : base(context)
        {
            Init();
        }

        /// <summary>
        /// Each field's own clear icon, set by its Init.
        /// </summary>
        Drawable clearButton;

        public ClearableAutocompleteTextView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Init();
        }

        public ClearableAutocompleteTextView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Init();
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Compound drawables are ordered left, top, right, bottom, so index 2 is the right
            // icon and is non-null only while it is visible. The hit area starts at Width -
            // PaddingRight - icon width; for example, with a width of 400, a right padding of 10
            // and a 40-wide icon, a touch counts when x > 350. The event always still goes to the
            // base class.
            if (GetCompoundDrawables()[2] != null)
                if (e.GetX() > Width - PaddingRight - clearButton.IntrinsicWidth)
                {
                    if (e.Action == MotionEventActions.Up)
                    {
                        Text = "";
                    }
                }

            return base.OnTouchEvent(e);
        }

        private void Init()
        {
            // A right drawable set in XML is reused as the icon. Otherwise the clear_button
            // resource is loaded and given explicit bounds, because SetCompoundDrawables draws a
            // drawable at its set bounds.
            clearButton = GetCompoundDrawables()[2];
            if (clearButton == null)
            {                
                clearButton = Resources.GetDrawable(SolviRia.Resource.Drawable.clear_button);                
                clearButton.SetBounds(0, 0, clearButton.IntrinsicWidth, clearButton.IntrinsicHeight);
            }

            SetClearIconVisible(false);
            Clickable = true;
        }

        private void SetClearIconVisible(bool visible)
        {
            Drawable rightDrawable = visible ? clearButton : null;
            // Only the right drawable is replaced; the other three are passed back unchanged.
            this.SetCompoundDrawables(this.GetCompoundDrawables()[0],
                    this.GetCompoundDrawables()[1], rightDrawable, this.GetCompoundDrawables()[3]);
        }

        protected override void OnTextChanged(Java.Lang.ICharSequence text, int start, int before, int after)
        {
            // Visibility follows the Text property rather than the text argument.
            SetClearIconVisible(!string.IsNullOrEmpty(Text));
            base.OnTextChanged(text, start, before, after);
        }
    }
}
