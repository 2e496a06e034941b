// Stand-in for Android.Widget's views and layouts (the lists and adapters aside): each holds its state; nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
	public enum Orientation
	{
		Horizontal = 0,
		Vertical = 1,
	}

	public class TextView : View
	{
		string text = "";
		Java.Lang.ICharSequence formatted;
		float textSize = 28f;
		readonly Drawable[] compoundDrawables = new Drawable [4];

		public TextView (Context context) : base (context) { }

		public TextView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public TextView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle) { }

		protected TextView (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		/// <summary>The text; setting it (even to the same text) tells the text listeners, as Android does.</summary>
		public string Text {
			get { return text; }
			set { ChangeText (value, null); }
		}

		/// <summary>The text with its spans, as a copy: the caller may dispose what it gave.</summary>
		public Java.Lang.ICharSequence TextFormatted {
			get { return formatted ?? new SpannableStringBuilder (text); }
			set { SetText (value, BufferType.Normal); }
		}

		public void SetText (Java.Lang.ICharSequence text, BufferType type)
		{
			var builder = text as SpannableStringBuilder;
			ChangeText (text == null ? null : text.ToString (), builder == null ? null : builder.Copy ());
		}

		void ChangeText (string value, Java.Lang.ICharSequence spanned)
		{
			int before = text.Length;
			text = value ?? "";
			formatted = spanned;
			if (TextChanged != null)
				TextChanged (this, new TextChangedEventArgs (text, 0, before, text.Length));
			OnTextChanged (TextFormatted, 0, before, text.Length);
		}

		/// <summary>Raised after each change of the text.</summary>
		public event EventHandler<TextChangedEventArgs> TextChanged;

		protected virtual void OnTextChanged (Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter)
		{
		}

		public string Hint { get; set; }

		internal Color HintTextColor { get; private set; }

		public void SetHintTextColor (Color color)
		{
			HintTextColor = color;
		}

		public void SetHintTextColor (Android.Content.Res.ColorStateList colors)
		{
			HintTextColor = new Color (colors.DefaultColor);
		}

		public Typeface Typeface { get; set; }

		public void SetTypeface (Typeface tf, TypefaceStyle style)
		{
			Typeface = tf;
		}

		/// <summary>The text size in px; set in sp (2 px each on the stand-in screen).</summary>
		public float TextSize {
			get { return textSize; }
			set { SetTextSize (ComplexUnitType.Sp, value); }
		}

		public void SetTextSize (ComplexUnitType unit, float size)
		{
			textSize = TypedValue.ApplyDimension (unit, size, null);
		}

		public Color TextColor { get; private set; }

		public void SetTextColor (Color color)
		{
			TextColor = color;
		}

		public GravityFlags Gravity { get; set; }

		public Android.Text.Method.IMovementMethod MovementMethod { get; set; }

		internal bool CursorVisible { get; private set; } = true;

		public void SetCursorVisible (bool visible)
		{
			CursorVisible = visible;
		}

		/// <summary>The drawables left, top, right and bottom of the text (null where there is none).</summary>
		public Drawable[] GetCompoundDrawables ()
		{
			return (Drawable[])compoundDrawables.Clone ();
		}

		public void SetCompoundDrawables (Drawable left, Drawable top, Drawable right, Drawable bottom)
		{
			compoundDrawables [0] = left;
			compoundDrawables [1] = top;
			compoundDrawables [2] = right;
			compoundDrawables [3] = bottom;
		}

		/// <summary>Raised when the keyboard's action key (search, done, ...) is pressed in this field.</summary>
		public event EventHandler<EditorActionEventArgs> EditorAction;

		/// <summary>The keyboard's action key was pressed: the EditorAction handlers run.</summary>
		public virtual void OnEditorAction (ImeAction actionCode)
		{
			if (EditorAction != null)
				EditorAction (this, new EditorActionEventArgs (false, actionCode, null));
		}

		public enum BufferType
		{
			Normal = 0,
			Spannable = 1,
		}

		public class EditorActionEventArgs : EventArgs
		{
			public EditorActionEventArgs (bool handled, ImeAction actionId, KeyEvent e)
			{
				Handled = handled;
				ActionId = actionId;
				Event = e;
			}

			public bool Handled { get; set; }

			public ImeAction ActionId { get; private set; }

			public KeyEvent Event { get; private set; }
		}
	}

	/// <summary>A text field: it takes the focus on a tap (and brings up the keyboard).</summary>
	public class EditText : TextView
	{
		public EditText (Context context) : base (context)
		{
			Init ();
		}

		public EditText (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Init ();
		}

		public EditText (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
			Init ();
		}

		protected EditText (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
			Init ();
		}

		void Init ()
		{
			FocusableInTouchMode = true;
			Clickable = true;
		}
	}

	public class AutoCompleteTextView : EditText
	{
		public AutoCompleteTextView (Context context) : base (context) { }

		public AutoCompleteTextView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public AutoCompleteTextView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle) { }

		protected AutoCompleteTextView (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public class Button : TextView
	{
		public Button (Context context) : base (context)
		{
			Clickable = true;
		}

		public Button (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Clickable = true;
		}
	}

	/// <summary>A button with a checked state: a tap toggles it, and each change raises CheckedChange.</summary>
	public class CompoundButton : Button
	{
		bool isChecked;

		public CompoundButton (Context context) : base (context) { }

		public CompoundButton (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public virtual bool Checked {
			get { return isChecked; }
			set {
				if (isChecked == value)
					return;
				isChecked = value;
				if (CheckedChange != null)
					CheckedChange (this, new CheckedChangeEventArgs (value));
			}
		}

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		internal virtual void Toggle ()
		{
			Checked = !Checked;
		}

		/// <summary>The tap: toggles, then runs the click listener.</summary>
		public override bool PerformClick ()
		{
			if (!IsShown || !Enabled)
				return false;
			Toggle ();
			return base.PerformClick ();
		}

		/// <summary>The drawable resource shown as the button's mark.</summary>
		internal int ButtonDrawable { get; private set; }

		public void SetButtonDrawable (int resid)
		{
			ButtonDrawable = resid;
		}

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs (bool isChecked)
			{
				IsChecked = isChecked;
			}

			public bool IsChecked { get; private set; }
		}
	}

	/// <summary>Shows TextOn while checked and TextOff otherwise (by default Android's "ON" and "OFF").</summary>
	public class ToggleButton : CompoundButton
	{
		string textOn = "ON";
		string textOff = "OFF";

		public ToggleButton (Context context) : base (context)
		{
			SyncText ();
		}

		public ToggleButton (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			SyncText ();
		}

		public string TextOn {
			get { return textOn; }
			set { textOn = value; }
		}

		public string TextOff {
			get { return textOff; }
			set { textOff = value; }
		}

		/// <summary>Setting it shows the text of the state, even when the state stays.</summary>
		public override bool Checked {
			get { return base.Checked; }
			set {
				base.Checked = value;
				SyncText ();
			}
		}

		internal void SyncText ()
		{
			var value = Checked ? textOn : textOff;
			if (value != null)
				Text = value;
		}
	}

	/// <summary>A tap checks it; only another radio button of its group (or the code) unchecks it.</summary>
	public class RadioButton : CompoundButton
	{
		public RadioButton (Context context) : base (context) { }

		public RadioButton (Context context, IAttributeSet attrs) : base (context, attrs) { }

		internal override void Toggle ()
		{
			if (!Checked)
				base.Toggle ();
		}
	}

	public class ImageView : View
	{
		public ImageView (Context context) : base (context) { }

		public ImageView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		/// <summary>A blank placeholder stands for any image: the view keeps the resource id.</summary>
		public int ImageResource { get; private set; }

		/// <summary>The image; null when there is none.</summary>
		public Drawable Drawable { get; private set; }

		public void SetImageResource (int resId)
		{
			ImageResource = resId;
			Drawable = resId == 0 ? null : Drawable.FromResource (resId);
		}

		public void SetImageDrawable (Drawable drawable)
		{
			ImageResource = 0;
			Drawable = drawable;
		}

		ScaleType scaleType;

		public void SetScaleType (ScaleType scaleType)
		{
			this.scaleType = scaleType;
		}

		/// <summary>How the image fits the view (a Java enum, bound as a class with one instance per value).</summary>
		public sealed class ScaleType : Java.Lang.Object
		{
			public static readonly ScaleType Center = new ScaleType ("CENTER");

			readonly string name;

			ScaleType (string name)
			{
				this.name = name;
			}

			public override string ToString ()
			{
				return name;
			}
		}
	}

	public class ImageButton : ImageView
	{
		public ImageButton (Context context) : base (context)
		{
			Clickable = true;
		}

		public ImageButton (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Clickable = true;
		}
	}

	public class ProgressBar : View
	{
		int progress;

		public ProgressBar (Context context) : base (context) { }

		public ProgressBar (Context context, IAttributeSet attrs) : base (context, attrs) { }

		/// <summary>The progress, kept between 0 and Max.</summary>
		public int Progress {
			get { return progress; }
			set { progress = Math.Max (0, Math.Min (Max, value)); }
		}

		public int Max { get; set; } = 100;

		public bool Indeterminate { get; set; }
	}

	public class FrameLayout : ViewGroup
	{
		public FrameLayout (Context context) : base (context) { }

		public FrameLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }

		protected FrameLayout (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		internal override ViewGroup.LayoutParams GenerateDefaultLayoutParams ()
		{
			return new LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent);
		}

		internal override ViewGroup.LayoutParams GenerateLayoutParams (int width, int height)
		{
			return new LayoutParams (width, height);
		}

		public new class LayoutParams : ViewGroup.MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }

			public GravityFlags Gravity { get; set; }
		}
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout (Context context) : base (context) { }

		public LinearLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public Orientation Orientation { get; set; }

		internal override ViewGroup.LayoutParams GenerateDefaultLayoutParams ()
		{
			return new LayoutParams (Orientation == Orientation.Vertical ? LayoutParams.MatchParent : LayoutParams.WrapContent, LayoutParams.WrapContent);
		}

		internal override ViewGroup.LayoutParams GenerateLayoutParams (int width, int height)
		{
			return new LayoutParams (width, height);
		}

		public new class LayoutParams : ViewGroup.MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
		}
	}

	public enum LayoutRules
	{
		AlignBottom = 8,
		AlignParentLeft = 9,
		CenterVertical = 15,
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout (Context context) : base (context) { }

		public RelativeLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }

		protected RelativeLayout (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public GravityFlags Gravity { get; private set; }

		public void SetGravity (GravityFlags gravity)
		{
			Gravity = gravity;
		}

		internal override ViewGroup.LayoutParams GenerateLayoutParams (int width, int height)
		{
			return new LayoutParams (width, height);
		}

		public new class LayoutParams : ViewGroup.MarginLayoutParams
		{
			// The rules by verb; -1 (true) for a rule about the parent, else the anchor view's id.
			readonly Dictionary<LayoutRules, int> rules = new Dictionary<LayoutRules, int> ();

			public LayoutParams (int width, int height) : base (width, height) { }

			public void AddRule (LayoutRules verb)
			{
				rules [verb] = -1;
			}

			public void AddRule (LayoutRules verb, int anchor)
			{
				rules [verb] = anchor;
			}
		}
	}

	public class HorizontalScrollView : FrameLayout
	{
		public HorizontalScrollView (Context context) : base (context) { }

		public HorizontalScrollView (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	/// <summary>
	/// Shows one child at a time (the others are Gone). A change of the shown child starts the in
	/// animation on the new child and the out animation on the old one, except for the very first
	/// child shown unless SetAnimateFirstView (true).
	/// </summary>
	public class ViewAnimator : FrameLayout
	{
		int whichChild;
		bool firstTime = true;
		bool animateFirstTime = true;

		public ViewAnimator (Context context) : base (context) { }

		public ViewAnimator (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public Android.Views.Animations.Animation InAnimation { get; set; }

		public Android.Views.Animations.Animation OutAnimation { get; set; }

		public void SetAnimateFirstView (bool animate)
		{
			animateFirstTime = animate;
		}

		/// <summary>The index of the child shown; an index past either end wraps around.</summary>
		public int DisplayedChild {
			get { return whichChild; }
			set {
				whichChild = value;
				if (value >= ChildCount)
					whichChild = 0;
				else if (value < 0)
					whichChild = ChildCount - 1;
				ShowOnly (whichChild, !firstTime || animateFirstTime);
			}
		}

		public View CurrentView { get { return GetChildAt (whichChild); } }

		public void ShowNext ()
		{
			DisplayedChild = whichChild + 1;
		}

		public void ShowPrevious ()
		{
			DisplayedChild = whichChild - 1;
		}

		void ShowOnly (int childIndex, bool animate)
		{
			for (int i = 0; i < ChildCount; i++) {
				var child = GetChildAt (i);
				if (i == childIndex) {
					if (animate && InAnimation != null)
						child.StartAnimation (InAnimation);
					child.Visibility = ViewStates.Visible;
					firstTime = false;
				} else {
					if (animate && OutAnimation != null && child.Visibility == ViewStates.Visible)
						child.StartAnimation (OutAnimation);
					else if (child.Animation == InAnimation)
						child.ClearAnimation ();
					child.Visibility = ViewStates.Gone;
				}
			}
		}

		/// <summary>The first child is shown, any later one hidden; one added at or before the shown one keeps that one shown.</summary>
		public override void AddView (View child, int index, ViewGroup.LayoutParams @params)
		{
			base.AddView (child, index, @params);
			child.Visibility = ChildCount == 1 ? ViewStates.Visible : ViewStates.Gone;
			if (index >= 0 && whichChild >= index)
				DisplayedChild = whichChild + 1;
		}

		public override void RemoveAllViews ()
		{
			base.RemoveAllViews ();
			whichChild = 0;
			firstTime = true;
		}

		public override void RemoveView (View view)
		{
			int index = IndexOfChild (view);
			if (index >= 0)
				RemoveViewAt (index);
		}

		internal override void RemoveViewAt (int index)
		{
			base.RemoveViews (index, 1);
			int childCount = ChildCount;
			if (childCount == 0) {
				whichChild = 0;
				firstTime = true;
			} else if (whichChild >= childCount)
				DisplayedChild = childCount - 1;
			else if (whichChild == index)
				DisplayedChild = whichChild;
		}

		public override void RemoveViews (int start, int count)
		{
			base.RemoveViews (start, count);
			if (ChildCount == 0) {
				whichChild = 0;
				firstTime = true;
			} else if (whichChild >= start && whichChild < start + count)
				DisplayedChild = whichChild;
		}
	}

	public class ViewFlipper : ViewAnimator
	{
		public ViewFlipper (Context context) : base (context) { }

		public ViewFlipper (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}
}
