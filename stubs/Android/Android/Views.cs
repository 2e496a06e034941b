// Stand-in for Android.Views and Android.Widget: views hold their state; nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views.Animations;

namespace Android.Views
{
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	public interface IViewParent
	{
	}

	public class View : Java.Lang.Object
	{
		public View (Context context)
		{
			Context = context;
		}

		public View (Context context, Android.Util.IAttributeSet attrs) : this (context) { }

		public View (Context context, Android.Util.IAttributeSet attrs, int defStyle) : this (context) { }

		protected View (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Context Context { get; private set; }

		public int Id { get; set; }

		public ViewStates Visibility { get; set; }

		public IViewParent Parent { get; internal set; }

		public int Left { get; set; }

		public int Right { get; set; }

		public int PaddingLeft { get; private set; }

		public Animation Animation { get; private set; }

		public event EventHandler<TouchEventArgs> Touch;

		public bool Post (Action action)
		{
			Looper.MainLooper.Post (action);
			return true;
		}

		public void SetPadding (int left, int top, int right, int bottom)
		{
			PaddingLeft = left;
		}

		public virtual View FindViewById (int id)
		{
			return Id == id ? this : null;
		}

		public T FindViewById<T> (int id) where T : View
		{
			return FindViewById (id) as T;
		}

		public void StartAnimation (Animation animation)
		{
			Animation = animation;
			animation.Start ();
		}

		public void ClearAnimation ()
		{
			if (Animation != null)
				Animation.Cancel ();
			Animation = null;
		}

		public class TouchEventArgs : EventArgs
		{
		}

		public interface IOnClickListener : Android.Runtime.IJavaObject
		{
		}
	}

	public class KeyEvent : Java.Lang.Object
	{
	}

	public class ViewGroup : View, IViewParent
	{
		readonly List<View> children = new List<View> ();

		public ViewGroup (Context context) : base (context) { }

		public ViewGroup (Context context, Android.Util.IAttributeSet attrs) : base (context, attrs) { }

		protected ViewGroup (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public int ChildCount { get { return children.Count; } }

		public View GetChildAt (int index)
		{
			return children [index];
		}

		public void AddView (View child)
		{
			children.Add (child);
			child.Parent = this;
		}

		public void RemoveAllViews ()
		{
			foreach (var child in children)
				child.Parent = null;
			children.Clear ();
		}

		public void RemoveView (View view)
		{
			if (children.Remove (view))
				view.Parent = null;
		}

		public override View FindViewById (int id)
		{
			var found = base.FindViewById (id);
			for (int i = 0; found == null && i < children.Count; i++)
				found = children [i].FindViewById (id);
			return found;
		}
	}

	public class LayoutInflater : Java.Lang.Object
	{
		readonly Context context;

		LayoutInflater (Context context)
		{
			this.context = context;
		}

		public static LayoutInflater From (Context context)
		{
			return new LayoutInflater (context);
		}

		public View Inflate (int resource, ViewGroup root)
		{
			return Inflate (resource, root, root != null);
		}

		public View Inflate (int resource, ViewGroup root, bool attachToRoot)
		{
			throw new NotSupportedException ("The stand-in host reads no layouts yet.");
		}
	}
}

namespace Android.Views.Animations
{
	public interface IInterpolator
	{
	}

	public class LinearInterpolator : Java.Lang.Object, IInterpolator
	{
	}

	/// <summary>Runs on the main looper: start at once, end after its duration or when cancelled.</summary>
	public class Animation : Java.Lang.Object
	{
		int run;

		public IInterpolator Interpolator { get; set; }

		public bool FillEnabled { get; set; }

		public bool FillAfter { get; set; }

		public bool FillBefore { get; set; }

		public long Duration { get; set; }

		public int RepeatCount { get; set; }

		public event EventHandler<AnimationStartEventArgs> AnimationStart;

		public event EventHandler<AnimationEndEventArgs> AnimationEnd;

		internal void Start ()
		{
			int current = ++run;
			if (AnimationStart != null)
				AnimationStart (this, new AnimationStartEventArgs ());
			Looper.MainLooper.PostDelayed (() => {
				if (current == run)
					End ();
			}, Duration);
		}

		public void Cancel ()
		{
			run++;
			End ();
		}

		void End ()
		{
			if (AnimationEnd != null)
				AnimationEnd (this, new AnimationEndEventArgs ());
		}

		public class AnimationStartEventArgs : EventArgs
		{
		}

		public class AnimationEndEventArgs : EventArgs
		{
		}
	}

	public class TranslateAnimation : Animation
	{
		public TranslateAnimation (float fromXDelta, float toXDelta, float fromYDelta, float toYDelta) { }
	}
}

namespace Android.Widget
{
	using Android.Graphics;
	using Android.Views;

	public class TextView : View
	{
		public TextView (Context context) : base (context) { }

		public TextView (Context context, Android.Util.IAttributeSet attrs) : base (context, attrs) { }

		public TextView (Context context, Android.Util.IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle) { }

		public string Text { get; set; }

		public Typeface Typeface { get; set; }

		public float TextSize { get; set; }

		public Color TextColor { get; private set; }

		public void SetTextColor (Color color)
		{
			TextColor = color;
		}
	}

	public class ImageView : View
	{
		public ImageView (Context context) : base (context) { }

		public ImageView (Context context, Android.Util.IAttributeSet attrs) : base (context, attrs) { }

		/// <summary>A blank placeholder stands for any image: the view keeps the resource id.</summary>
		public int ImageResource { get; private set; }

		public void SetImageResource (int resId)
		{
			ImageResource = resId;
		}

		public void SetImageDrawable (Android.Graphics.Drawables.Drawable drawable)
		{
			ImageResource = 0;
		}
	}

	public class RelativeLayout : ViewGroup
	{
		protected RelativeLayout (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public class FrameLayout : ViewGroup
	{
		public FrameLayout (Context context) : base (context) { }
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout (Context context) : base (context) { }

		public LinearLayout (Context context, Android.Util.IAttributeSet attrs) : base (context, attrs) { }
	}

	public class HorizontalScrollView : ViewGroup
	{
		public HorizontalScrollView (Context context) : base (context) { }

		public HorizontalScrollView (Context context, Android.Util.IAttributeSet attrs) : base (context, attrs) { }
	}
}
