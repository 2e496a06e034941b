// Stand-in for Android.Views: views hold their state; nothing is drawn. The LayoutInflater builds view trees from the app's layout XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views.Animations;
using Android.Views.InputMethods;

namespace Android.Views
{
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	[Flags]
	public enum GravityFlags
	{
		Center = 0x11,
		Left = 0x3,
	}

	public interface IViewParent
	{
		IViewParent Parent { get; }
	}

	public class View : Java.Lang.Object
	{
		// The one view of the screen that has the focus; the device is always in touch mode.
		static View focused;

		ViewStates visibility;
		ViewGroup.LayoutParams layoutParameters;
		bool enabled = true;
		bool focusable;
		bool focusableInTouchMode;
		IOnClickListener clickListener;
		EventHandler click;
		IOnTouchListener touchListener;
		EventHandler<TouchEventArgs> touch;

		public View (Context context)
		{
			Context = context;
		}

		public View (Context context, Android.Util.IAttributeSet attrs) : this (context) { }

		public View (Context context, Android.Util.IAttributeSet attrs, int defStyle) : this (context) { }

		protected View (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Context Context { get; private set; }

		public Android.Content.Res.Resources Resources { get { return Android.Content.Res.Resources.Instance; } }

		public int Id { get; set; }

		public Java.Lang.Object Tag { get; set; }

		public ViewStates Visibility {
			get { return visibility; }
			set {
				if (visibility == value)
					return;
				visibility = value;
				if (value != ViewStates.Visible && HasFocus)
					focused = null;
				ViewTreeObserver.Instance.LayoutChanged ();
			}
		}

		/// <summary>Visible, and so is every view above it.</summary>
		public bool IsShown {
			get {
				for (View v = this; v != null; v = v.Parent as View)
					if (v.visibility != ViewStates.Visible)
						return false;
				return true;
			}
		}

		public virtual bool Enabled {
			get { return enabled; }
			set { enabled = value; }
		}

		public bool Clickable { get; set; }

		public bool Focusable {
			get { return focusable; }
			set {
				focusable = value;
				if (!value) {
					focusableInTouchMode = false;
					if (focused == this)
						focused = null;
				}
			}
		}

		public bool FocusableInTouchMode {
			get { return focusableInTouchMode; }
			set {
				focusableInTouchMode = value;
				if (value)
					focusable = true;
				else if (focused == this)
					focused = null;
			}
		}

		internal bool IsFocused { get { return focused == this; } }

		/// <summary>This view or one below it has the focus.</summary>
		public bool HasFocus {
			get {
				for (View v = focused; v != null; v = v.Parent as View)
					if (v == this)
						return true;
				return false;
			}
		}

		/// <summary>Takes the focus if the view can have it in touch mode and is shown and enabled.</summary>
		public virtual bool RequestFocus ()
		{
			if (!FocusableInTouchMode || !IsShown || !Enabled)
				return false;
			focused = this;
			return true;
		}

		public void ClearFocus ()
		{
			if (HasFocus)
				focused = null;
		}

		public bool DrawingCacheEnabled { get; set; }

		public IViewParent Parent { get; internal set; }

		/// <summary>The topmost view of the tree this view is in.</summary>
		public View RootView {
			get {
				View root = this;
				while (root.Parent is View)
					root = (View)root.Parent;
				return root;
			}
		}

		public ViewGroup.LayoutParams LayoutParameters {
			get { return layoutParameters; }
			set {
				layoutParameters = value;
				ViewTreeObserver.Instance.LayoutChanged ();
			}
		}

		/// <summary>The px width the layout params give: a size, the parent's for MatchParent (the window's at the top), 0 for WrapContent.</summary>
		public int Width { get { return Size (true); } }

		public int Height { get { return Size (false); } }

		int Size (bool horizontal)
		{
			var lp = layoutParameters;
			var parent = Parent as View;
			int spec = lp == null ? (parent == null ? ViewGroup.LayoutParams.MatchParent : ViewGroup.LayoutParams.WrapContent) : horizontal ? lp.Width : lp.Height;
			if (spec >= 0)
				return spec;
			if (spec != ViewGroup.LayoutParams.MatchParent)
				return 0;
			if (parent == null)
				return horizontal ? Android.Util.DisplayMetrics.Screen.WidthPixels : Android.Util.DisplayMetrics.Screen.HeightPixels;
			int size = horizontal ? parent.Width - parent.PaddingLeft - parent.PaddingRight : parent.Height - parent.PaddingTop - parent.PaddingBottom;
			var margins = lp as ViewGroup.MarginLayoutParams;
			if (margins != null)
				size -= horizontal ? margins.LeftMargin + margins.RightMargin : margins.TopMargin + margins.BottomMargin;
			return Math.Max (0, size);
		}

		public int Left { get; set; }

		public int Right { get { return Left + Width; } }

		public int PaddingLeft { get; private set; }

		internal int PaddingTop { get; private set; }

		public int PaddingRight { get; private set; }

		internal int PaddingBottom { get; private set; }

		public void SetPadding (int left, int top, int right, int bottom)
		{
			PaddingLeft = left;
			PaddingTop = top;
			PaddingRight = right;
			PaddingBottom = bottom;
		}

		public float Alpha { get; set; } = 1f;

		public float TranslationX { get; set; }

		public float TranslationY { get; set; }

		/// <summary>The background: a placeholder for a resource, a colour or a drawable.</summary>
		internal Drawable Background { get; private set; }

		/// <summary>The drawable resource id the background was set from; 0 for a colour or a drawable.</summary>
		internal int BackgroundResource { get; private set; }

		public void SetBackgroundResource (int resid)
		{
			BackgroundResource = resid;
			Background = resid == 0 ? null : Drawable.FromResource (resid);
		}

		public void SetBackgroundColor (Color color)
		{
			BackgroundResource = 0;
			Background = new ColorDrawable (color);
		}

		public void SetBackgroundDrawable (Drawable d)
		{
			BackgroundResource = 0;
			Background = d;
		}

		public ViewTreeObserver ViewTreeObserver { get { return ViewTreeObserver.Instance; } }

		static readonly IBinder windowToken = new WindowTokenBinder ();

		/// <summary>The window's token; every view of the stand-in shows in the one screen.</summary>
		public IBinder WindowToken { get { return windowToken; } }

		/// <summary>The part of the window the soft keyboard leaves visible.</summary>
		public void GetWindowVisibleDisplayFrame (Rect outRect)
		{
			var screen = Android.Util.DisplayMetrics.Screen;
			outRect.Set (0, 0, screen.WidthPixels, screen.HeightPixels - InputMethodManager.Instance.KeyboardHeight);
		}

		/// <summary>The animation started on the view or set for it; null when none.</summary>
		public Animation Animation { get; set; }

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

		public void RequestLayout ()
		{
			ViewTreeObserver.Instance.LayoutChanged ();
		}

		/// <summary>Moves the view to the end of its parent's children, so it is drawn over its siblings.</summary>
		public void BringToFront ()
		{
			var parent = Parent as ViewGroup;
			if (parent != null)
				parent.BringChildToFront (this);
		}

		public bool Post (Action action)
		{
			Looper.MainLooper.Post (action);
			return true;
		}

		public bool PostDelayed (Action action, long delayMillis)
		{
			Looper.MainLooper.PostDelayed (action, delayMillis);
			return true;
		}

		public virtual View FindViewById (int id)
		{
			return Id == id ? this : null;
		}

		public T FindViewById<T> (int id) where T : View
		{
			return FindViewById (id) as T;
		}

		public static View Inflate (Context context, int resource, ViewGroup root)
		{
			return LayoutInflater.From (context).Inflate (resource, root);
		}

		/// <summary>Raised by PerformClick; shares its slot with SetOnClickListener, as in Xamarin.</summary>
		public event EventHandler Click {
			add {
				clickListener = null;
				click += value;
				Clickable = true;
			}
			remove { click -= value; }
		}

		public void SetOnClickListener (IOnClickListener l)
		{
			click = null;
			clickListener = l;
			if (l != null)
				Clickable = true;
		}

		/// <summary>The user's tap: runs the click listener if the view is shown and enabled.</summary>
		public virtual bool PerformClick ()
		{
			if (!IsShown || !Enabled)
				return false;
			if (clickListener != null) {
				clickListener.OnClick (this);
				return true;
			}
			if (click != null) {
				click (this, EventArgs.Empty);
				return true;
			}
			return false;
		}

		/// <summary>Raised for each touch; shares its slot with SetOnTouchListener, as in Xamarin.</summary>
		public event EventHandler<TouchEventArgs> Touch {
			add {
				touchListener = null;
				touch += value;
			}
			remove { touch -= value; }
		}

		public void SetOnTouchListener (IOnTouchListener l)
		{
			touch = null;
			touchListener = l;
		}

		/// <summary>A touch on this view: its touch listener first, then OnTouchEvent unless the listener consumed it.</summary>
		public virtual bool DispatchTouchEvent (MotionEvent e)
		{
			if (Enabled) {
				if (touchListener != null && touchListener.OnTouch (this, e))
					return true;
				if (touchListener == null && touch != null) {
					var args = new TouchEventArgs (true, e);
					touch (this, args);
					if (args.Handled)
						return true;
				}
			}
			return OnTouchEvent (e);
		}

		/// <summary>
		/// A clickable view clicks when the finger lifts; a view that can take the focus in touch mode
		/// takes it on that first tap instead (and an editable one brings up the keyboard).
		/// </summary>
		public virtual bool OnTouchEvent (MotionEvent e)
		{
			if (!Clickable)
				return false;
			if (!Enabled)
				return true;
			if (e.Action == MotionEventActions.Up) {
				bool focusTaken = false;
				if (FocusableInTouchMode && !IsFocused)
					focusTaken = RequestFocus ();
				if (IsFocused && this is Android.Widget.EditText)
					InputMethodManager.Instance.Show ();
				if (!focusTaken)
					PerformClick ();
			}
			return true;
		}

		public class TouchEventArgs : EventArgs
		{
			public TouchEventArgs (bool handled, MotionEvent e)
			{
				Handled = handled;
				Event = e;
			}

			public bool Handled { get; set; }

			public MotionEvent Event { get; private set; }
		}

		public interface IOnClickListener : Android.Runtime.IJavaObject
		{
			void OnClick (View v);
		}

		sealed class WindowTokenBinder : Java.Lang.Object, IBinder
		{
		}

		public interface IOnTouchListener : Android.Runtime.IJavaObject
		{
			bool OnTouch (View v, MotionEvent e);
		}
	}

	public class KeyEvent : Java.Lang.Object
	{
	}

	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
		Move = 2,
		Cancel = 3,
	}

	[Flags]
	public enum MetaKeyStates
	{
		None = 0,
	}

	/// <summary>A touch at a point of a view, at a time in ms (the driver makes them with Obtain).</summary>
	public sealed class MotionEvent : Java.Lang.Object
	{
		float x;
		float y;

		MotionEvent () { }

		public static MotionEvent Obtain (long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState)
		{
			return new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, x = x, y = y };
		}

		internal static MotionEvent Obtain (MotionEvent other)
		{
			return Obtain (other.DownTime, other.EventTime, other.Action, other.x, other.y, MetaKeyStates.None);
		}

		public MotionEventActions Action { get; private set; }

		internal long DownTime { get; private set; }

		/// <summary>When the touch happened, in ms.</summary>
		internal long EventTime { get; private set; }

		public float GetX ()
		{
			return x;
		}

		public float GetY ()
		{
			return y;
		}
	}

	/// <summary>
	/// Turns touches into gestures as Android's does: a down, then on the up a single tap (the finger
	/// stayed within the touch slop) or a fling (its speed, from the down and up events' positions and
	/// times, is over the minimum); moves beyond the slop are scrolls.
	/// </summary>
	public class GestureDetector : Java.Lang.Object
	{
		// Android's values at density 2: touch slop 8 dp, fling velocities 50 and 8000 dp/s.
		const float TouchSlop = 16f;
		const float MinFlingVelocity = 100f;
		const float MaxFlingVelocity = 16000f;

		readonly IOnGestureListener listener;
		MotionEvent down;
		float lastX;
		float lastY;
		bool inTapRegion;

		public GestureDetector (Context context, IOnGestureListener listener)
		{
			this.listener = listener;
		}

		public bool OnTouchEvent (MotionEvent e)
		{
			switch (e.Action) {
			case MotionEventActions.Down:
				down = MotionEvent.Obtain (e);
				lastX = e.GetX ();
				lastY = e.GetY ();
				inTapRegion = true;
				return listener.OnDown (e);
			case MotionEventActions.Move:
				if (down == null)
					return false;
				float scrollX = lastX - e.GetX ();
				float scrollY = lastY - e.GetY ();
				if (inTapRegion && !OutOfSlop (e))
					return false;
				inTapRegion = false;
				lastX = e.GetX ();
				lastY = e.GetY ();
				return listener.OnScroll (down, e, scrollX, scrollY);
			case MotionEventActions.Up:
				if (down == null)
					return false;
				var start = down;
				down = null;
				if (inTapRegion && !OutOfSlop (e, start))
					return listener.OnSingleTapUp (e);
				float seconds = (e.EventTime - start.EventTime) / 1000f;
				float velocityX = Velocity (e.GetX () - start.GetX (), seconds);
				float velocityY = Velocity (e.GetY () - start.GetY (), seconds);
				if (Math.Abs (velocityX) > MinFlingVelocity || Math.Abs (velocityY) > MinFlingVelocity)
					return listener.OnFling (start, e, velocityX, velocityY);
				return false;
			default:
				down = null;
				return false;
			}
		}

		bool OutOfSlop (MotionEvent e, MotionEvent start = null)
		{
			start = start ?? down;
			float dx = e.GetX () - start.GetX ();
			float dy = e.GetY () - start.GetY ();
			return dx * dx + dy * dy > TouchSlop * TouchSlop;
		}

		static float Velocity (float distance, float seconds)
		{
			if (distance == 0)
				return 0;
			float velocity = seconds > 0 ? distance / seconds : Math.Sign (distance) * MaxFlingVelocity;
			return Math.Max (-MaxFlingVelocity, Math.Min (MaxFlingVelocity, velocity));
		}

		public interface IOnGestureListener : Android.Runtime.IJavaObject
		{
			bool OnDown (MotionEvent e);

			bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);

			void OnLongPress (MotionEvent e);

			bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);

			void OnShowPress (MotionEvent e);

			bool OnSingleTapUp (MotionEvent e);
		}
	}

	/// <summary>
	/// The screen's layout observer. A change to the view trees (a view added, removed, shown, hidden
	/// or given new layout params) is a layout pass, and the global layout listeners hear of it in a
	/// post to the main thread, once for all the changes made before it runs.
	/// </summary>
	public sealed class ViewTreeObserver : Java.Lang.Object
	{
		internal static readonly ViewTreeObserver Instance = new ViewTreeObserver ();

		readonly List<IOnGlobalLayoutListener> listeners = new List<IOnGlobalLayoutListener> ();
		bool pending;

		ViewTreeObserver () { }

		public void AddOnGlobalLayoutListener (IOnGlobalLayoutListener listener)
		{
			lock (listeners)
				listeners.Add (listener);
			LayoutChanged ();
		}

		public void RemoveGlobalOnLayoutListener (IOnGlobalLayoutListener victim)
		{
			lock (listeners)
				listeners.Remove (victim);
		}

		internal void LayoutChanged ()
		{
			lock (listeners) {
				if (pending || listeners.Count == 0)
					return;
				pending = true;
			}
			Looper.MainLooper.Post (() => {
				IOnGlobalLayoutListener[] current;
				lock (listeners) {
					pending = false;
					current = listeners.ToArray ();
				}
				foreach (var listener in current)
					listener.OnGlobalLayout ();
			});
		}

		public interface IOnGlobalLayoutListener : Android.Runtime.IJavaObject
		{
			void OnGlobalLayout ();
		}
	}

	/// <summary>
	/// An activity's window. Its decor view is a FrameLayout whose child 0 is a vertical LinearLayout
	/// holding the action bar's container (index 0) and the content frame (index 1, id
	/// android.R.id.content) that SetContentView fills. All fill the window.
	/// </summary>
	public class Window : Java.Lang.Object
	{
		internal const int ContentId = 0x01020002;

		internal Window (Context context)
		{
			var decor = new Android.Widget.FrameLayout (context);
			var column = new Android.Widget.LinearLayout (context) { Orientation = Android.Widget.Orientation.Vertical };
			ActionBarContainer = new Android.Widget.FrameLayout (context);
			Content = new Android.Widget.FrameLayout (context) { Id = ContentId };
			column.AddView (ActionBarContainer, new Android.Widget.LinearLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));
			column.AddView (Content, new Android.Widget.LinearLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
			decor.AddView (column, new Android.Widget.FrameLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
			DecorView = decor;
		}

		public View DecorView { get; private set; }

		/// <summary>Where the action bar's custom view goes.</summary>
		internal Android.Widget.FrameLayout ActionBarContainer { get; private set; }

		/// <summary>Where SetContentView puts the activity's layout.</summary>
		internal Android.Widget.FrameLayout Content { get; private set; }
	}

	public enum PersistentDrawingCaches
	{
		NoCache = 0,
	}

	public class ViewGroup : View, IViewParent
	{
		readonly List<View> children = new List<View> ();

		public ViewGroup (Context context) : base (context) { }

		public ViewGroup (Context context, Android.Util.IAttributeSet attrs) : base (context, attrs) { }

		public ViewGroup (Context context, Android.Util.IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle) { }

		protected ViewGroup (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public int ChildCount { get { return children.Count; } }

		public PersistentDrawingCaches PersistentDrawingCache { get; set; }

		public bool AlwaysDrawnWithCacheEnabled { get; set; }

		public View GetChildAt (int index)
		{
			return index >= 0 && index < children.Count ? children [index] : null;
		}

		internal int IndexOfChild (View child)
		{
			return children.IndexOf (child);
		}

		public void AddView (View child)
		{
			AddView (child, -1);
		}

		public void AddView (View child, int index)
		{
			var lp = child.LayoutParameters ?? GenerateDefaultLayoutParams ();
			AddView (child, index, lp);
		}

		public void AddView (View child, int width, int height)
		{
			var lp = GenerateDefaultLayoutParams ();
			lp.Width = width;
			lp.Height = height;
			AddView (child, -1, lp);
		}

		public void AddView (View child, ViewGroup.LayoutParams @params)
		{
			AddView (child, -1, @params);
		}

		/// <summary>Adds the child at the index (-1: at the end) with these layout params; a child may have one parent only.</summary>
		public virtual void AddView (View child, int index, ViewGroup.LayoutParams @params)
		{
			if (child.Parent != null)
				throw new InvalidOperationException ("The specified child already has a parent. You must call RemoveView () on the child's parent first.");
			if (index < 0 || index > children.Count)
				index = children.Count;
			children.Insert (index, child);
			child.Parent = this;
			child.LayoutParameters = @params;
		}

		public virtual void RemoveView (View view)
		{
			int index = children.IndexOf (view);
			if (index >= 0)
				RemoveViewAt (index);
		}

		internal virtual void RemoveViewAt (int index)
		{
			RemoveViews (index, 1);
		}

		public virtual void RemoveViews (int start, int count)
		{
			for (int i = start; i < start + count; i++) {
				var child = children [i];
				if (child.HasFocus)
					child.ClearFocus ();
				child.Parent = null;
			}
			children.RemoveRange (start, count);
			ViewTreeObserver.Instance.LayoutChanged ();
		}

		public virtual void RemoveAllViews ()
		{
			RemoveViews (0, children.Count);
		}

		internal void BringChildToFront (View child)
		{
			if (children.Remove (child)) {
				children.Add (child);
				ViewTreeObserver.Instance.LayoutChanged ();
			}
		}

		/// <summary>The layout params a child added with none gets.</summary>
		internal virtual LayoutParams GenerateDefaultLayoutParams ()
		{
			return new LayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent);
		}

		/// <summary>The layout params of a child that a layout's attributes describe, of this layout's kind.</summary>
		internal virtual LayoutParams GenerateLayoutParams (int width, int height)
		{
			return new MarginLayoutParams (width, height);
		}

		public override bool RequestFocus ()
		{
			if (base.RequestFocus ())
				return true;
			if (!IsShown)
				return false;
			foreach (var child in children)
				if (child.RequestFocus ())
					return true;
			return false;
		}

		public override View FindViewById (int id)
		{
			var found = base.FindViewById (id);
			for (int i = 0; found == null && i < children.Count; i++)
				found = children [i].FindViewById (id);
			return found;
		}

		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int WrapContent = -2;

			public LayoutParams (int width, int height)
			{
				Width = width;
				Height = height;
			}

			public int Width { get; set; }

			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams (int width, int height) : base (width, height) { }

			public int LeftMargin { get; set; }

			public int TopMargin { get; set; }

			public int RightMargin { get; set; }

			public int BottomMargin { get; set; }

			public void SetMargins (int left, int top, int right, int bottom)
			{
				LeftMargin = left;
				TopMargin = top;
				RightMargin = right;
				BottomMargin = bottom;
			}
		}
	}

	/// <summary>
	/// Builds view trees from the app's layout XML (Resources/layout/NAME.xml beside the program, NAME
	/// being the Resource.Layout constant's). A plain element name is a class of Android.Widget,
	/// Android.Views or Android.Webkit, a dotted one a full managed type name; each view is made with
	/// its (Context, IAttributeSet) constructor. &lt;include&gt;, &lt;merge&gt; and &lt;fragment&gt; work.
	/// </summary>
	public class LayoutInflater : Java.Lang.Object
	{
		internal const string AndroidNs = "http://schemas.android.com/apk/res/android";

		static readonly string[] plainNamespaces = { "Android.Widget.", "Android.Views.", "Android.Webkit." };
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type> ();

		/// <summary>
		/// Creates the fragment a &lt;fragment&gt; element names and gives its view: (this inflater, the
		/// fragment's class name, its id, its android:tag, the parent). The fragment host sets it.
		/// </summary>
		internal static Func<LayoutInflater, string, int, string, ViewGroup, View> FragmentTag;

		LayoutInflater (Context context)
		{
			Context = context;
		}

		public Context Context { get; private set; }

		/// <summary>The FragmentManager that hosts the &lt;fragment&gt; elements this inflater meets; the fragment host sets it.</summary>
		internal object FragmentManager { get; set; }

		public static LayoutInflater From (Context context)
		{
			return new LayoutInflater (context);
		}

		public View Inflate (int resource, ViewGroup root)
		{
			return Inflate (resource, root, root != null);
		}

		/// <summary>
		/// Builds the layout's tree. With a root, the top view gets layout params of the root's kind and,
		/// if attachToRoot, is added to the root, which is then returned.
		/// </summary>
		public View Inflate (int resource, ViewGroup root, bool attachToRoot)
		{
			var top = Load (resource);
			if (top.Name.LocalName == "merge") {
				if (root == null || !attachToRoot)
					throw new InvalidOperationException ("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
				InflateChildren (top, root);
				return root;
			}
			var view = CreateView (top);
			if (root != null) {
				var lp = LayoutParamsFor (top, root);
				if (attachToRoot)
					root.AddView (view, lp);
				else
					view.LayoutParameters = lp;
			}
			return attachToRoot && root != null ? root : view;
		}

		static XElement Load (int resource)
		{
			var name = ResourceNames.Name ("Layout", resource);
			var path = name == null ? null : ResourceNames.Path ("layout", name);
			if (path == null)
				throw new InvalidOperationException (string.Format ("Resource ID #0x{0:x}: no layout {1}", resource, name ?? "of that id"));
			return XDocument.Load (path).Root;
		}

		/// <summary>Makes the element's view with its attributes applied and its children added.</summary>
		View CreateView (XElement element)
		{
			var attrs = new XmlAttributeSet (element);
			var view = NewView (TypeOf (element.Name.LocalName), attrs);
			Apply (view, element);
			var group = view as ViewGroup;
			if (group != null)
				InflateChildren (element, group);
			return view;
		}

		void InflateChildren (XElement element, ViewGroup parent)
		{
			foreach (var child in element.Elements ()) {
				switch (child.Name.LocalName) {
				case "include":
					Include (child, parent);
					break;
				case "fragment":
					AddFragment (child, parent);
					break;
				case "requestFocus":
					break;
				case "merge":
					throw new InvalidOperationException ("<merge /> must be the root element");
				default:
					var view = CreateView (child);
					parent.AddView (view, LayoutParamsFor (child, parent));
					break;
				}
			}
		}

		/// <summary>&lt;include layout="@layout/x"&gt;: x's views go here; the include's id, visibility and size win over x's root's.</summary>
		void Include (XElement include, ViewGroup parent)
		{
			var layout = (string)include.Attribute ("layout");
			var resource = ResourceNames.Reference (layout, "Layout");
			if (resource == 0)
				throw new InvalidOperationException ("You must specify a valid layout reference: " + layout);
			var top = Load (resource);
			if (top.Name.LocalName == "merge") {
				InflateChildren (top, parent);
				return;
			}
			var view = CreateView (top);
			var sized = include.Attribute (XName.Get ("layout_width", AndroidNs)) != null || include.Attribute (XName.Get ("layout_height", AndroidNs)) != null;
			var lp = LayoutParamsFor (sized ? include : top, parent);
			var id = Attr (include, "id");
			if (id != null)
				view.Id = ResourceNames.Reference (id, "Id");
			var visibility = Attr (include, "visibility");
			if (visibility != null)
				view.Visibility = VisibilityOf (visibility);
			parent.AddView (view, lp);
		}

		/// <summary>&lt;fragment android:name="Type" android:id="@+id/x"/&gt;: the fragment host makes the fragment and gives its view.</summary>
		void AddFragment (XElement element, ViewGroup parent)
		{
			var name = Attr (element, "name") ?? (string)element.Attribute ("class");
			var id = ResourceNames.Reference (Attr (element, "id"), "Id");
			if (FragmentTag == null)
				throw new InvalidOperationException ("No fragment host to create " + name);
			var view = FragmentTag (this, name, id, Attr (element, "tag"), parent);
			if (view == null)
				throw new InvalidOperationException ("Fragment " + name + " did not create a view.");
			if (id != 0)
				view.Id = id;
			if (view.Parent == null)
				parent.AddView (view, LayoutParamsFor (element, parent));
		}

		static Type TypeOf (string name)
		{
			lock (types) {
				Type type;
				if (types.TryGetValue (name, out type))
					return type;
				if (name.IndexOf ('.') < 0) {
					var own = typeof (View).Assembly;
					type = plainNamespaces.Select (ns => own.GetType (ns + name)).FirstOrDefault (t => t != null);
				} else
					type = FindType (name);
				if (type == null || !typeof (View).IsAssignableFrom (type))
					throw new InvalidOperationException ("Error inflating class " + name);
				return types [name] = type;
			}
		}

		/// <summary>
		/// A view type by full name in the loaded assemblies or those they reference; the exact name
		/// first, then the name in any case (the Java replacements' lower-case namespaces hold no views).
		/// </summary>
		static Type FindType (string fullName)
		{
			var assemblies = new List<Assembly> ();
			var seen = new HashSet<string> ();
			var queue = new Queue<Assembly> (AppDomain.CurrentDomain.GetAssemblies ());
			while (queue.Count > 0) {
				var assembly = queue.Dequeue ();
				if (!seen.Add (assembly.FullName))
					continue;
				assemblies.Add (assembly);
				foreach (var reference in assembly.GetReferencedAssemblies ()) {
					if (seen.Contains (reference.FullName))
						continue;
					try {
						queue.Enqueue (Assembly.Load (reference));
					} catch (IOException) {
					} catch (BadImageFormatException) {
					}
				}
			}
			foreach (var ignoreCase in new[] { false, true })
				foreach (var assembly in assemblies) {
					var type = assembly.GetType (fullName, false, ignoreCase);
					if (type != null && typeof (View).IsAssignableFrom (type))
						return type;
				}
			return null;
		}

		View NewView (Type type, XmlAttributeSet attrs)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			var withAttrs = type.GetConstructor (flags, null, new[] { typeof (Context), typeof (Android.Util.IAttributeSet) }, null);
			try {
				if (withAttrs != null)
					return (View)withAttrs.Invoke (new object[] { Context, attrs });
				var plain = type.GetConstructor (flags, null, new[] { typeof (Context) }, null);
				if (plain == null)
					throw new InvalidOperationException ("Error inflating class " + type.FullName + ": no (Context, IAttributeSet) constructor");
				return (View)plain.Invoke (new object[] { Context });
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		/// <summary>The attributes the stand-in reads: id, text, hint, visibility, src, background, checked, enabled (and a toggle's textOn, textOff).</summary>
		static void Apply (View view, XElement element)
		{
			var id = Attr (element, "id");
			if (id != null)
				view.Id = ResourceNames.Reference (id, "Id");
			var visibility = Attr (element, "visibility");
			if (visibility != null)
				view.Visibility = VisibilityOf (visibility);
			var enabled = Attr (element, "enabled");
			if (enabled != null)
				view.Enabled = enabled == "true";
			var background = Attr (element, "background");
			if (background != null) {
				if (background.StartsWith ("#", StringComparison.Ordinal))
					view.SetBackgroundColor (Color.ParseColor (background));
				else
					view.SetBackgroundResource (ResourceNames.Reference (background, "Drawable"));
			}
			var image = view as Android.Widget.ImageView;
			var src = Attr (element, "src");
			if (image != null && src != null)
				image.SetImageResource (ResourceNames.Reference (src, "Drawable"));
			var text = view as Android.Widget.TextView;
			if (text != null) {
				var hint = Attr (element, "hint");
				if (hint != null)
					text.Hint = ResourceNames.Text (hint);
				var value = Attr (element, "text");
				if (value != null)
					text.Text = ResourceNames.Text (value);
			}
			var compound = view as Android.Widget.CompoundButton;
			var isChecked = Attr (element, "checked");
			if (compound != null && isChecked != null)
				compound.Checked = isChecked == "true";
			var toggle = view as Android.Widget.ToggleButton;
			if (toggle != null) {
				var on = Attr (element, "textOn");
				if (on != null)
					toggle.TextOn = ResourceNames.Text (on);
				var off = Attr (element, "textOff");
				if (off != null)
					toggle.TextOff = ResourceNames.Text (off);
				toggle.SyncText ();
			}
		}

		static ViewGroup.LayoutParams LayoutParamsFor (XElement element, ViewGroup parent)
		{
			return parent.GenerateLayoutParams (SizeOf (Attr (element, "layout_width")), SizeOf (Attr (element, "layout_height")));
		}

		/// <summary>match_parent, fill_parent, wrap_content, Ndp, Nsp, Npx (a missing size wraps).</summary>
		static int SizeOf (string value)
		{
			if (value == null || value == "wrap_content")
				return ViewGroup.LayoutParams.WrapContent;
			if (value == "match_parent" || value == "fill_parent")
				return ViewGroup.LayoutParams.MatchParent;
			var unit = value.EndsWith ("dp", StringComparison.Ordinal) || value.EndsWith ("sp", StringComparison.Ordinal) || value.EndsWith ("px", StringComparison.Ordinal) ? value.Substring (value.Length - 2) : value.EndsWith ("dip", StringComparison.Ordinal) ? "dp" : "px";
			var number = value.TrimEnd ('d', 'i', 'p', 's', 'x');
			float size;
			if (!float.TryParse (number, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out size))
				return ViewGroup.LayoutParams.WrapContent;
			var kind = unit == "dp" ? Android.Util.ComplexUnitType.Dip : unit == "sp" ? Android.Util.ComplexUnitType.Sp : Android.Util.ComplexUnitType.Px;
			return (int)(Android.Util.TypedValue.ApplyDimension (kind, size, null) + 0.5f);
		}

		static ViewStates VisibilityOf (string value)
		{
			return value == "gone" ? ViewStates.Gone : value == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
		}

		static string Attr (XElement element, string name)
		{
			return (string)element.Attribute (XName.Get (name, AndroidNs));
		}

		/// <summary>A layout element's attributes, by the resource id of the attribute's name (custom views read theirs so).</summary>
		sealed class XmlAttributeSet : Java.Lang.Object, Android.Util.IAttributeSet
		{
			readonly XElement element;

			public XmlAttributeSet (XElement element)
			{
				this.element = element;
			}

			public string GetAttributeValue (int attrResId)
			{
				var name = ResourceNames.Name ("Attribute", attrResId);
				if (name == null)
					return null;
				var attribute = element.Attributes ().FirstOrDefault (a => a.Name.LocalName == name && a.Name.NamespaceName != AndroidNs && a.Name.NamespaceName != "");
				return attribute == null ? null : ResourceNames.Text (attribute.Value);
			}
		}
	}

	/// <summary>
	/// The app's resource names, by reflection over its designer class (the assembly marked
	/// [ResourceDesigner (IsApplication = true)], e.g. SolviRia.Resource), and its resource files
	/// beside the program (Resources/FOLDER/NAME.xml, strings in Resources/values/*.xml).
	/// </summary>
	internal static class ResourceNames
	{
		static readonly Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>> ();
		static Type designer;

		/// <summary>The folder that holds the app's resources.</summary>
		internal static string Root { get { return System.IO.Path.Combine (AppContext.BaseDirectory, "Resources"); } }

		static Type Designer {
			get {
				if (designer != null)
					return designer;
				foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
					var attribute = (Android.Runtime.ResourceDesignerAttribute)Attribute.GetCustomAttribute (assembly, typeof (Android.Runtime.ResourceDesignerAttribute));
					if (attribute != null && attribute.IsApplication) {
						designer = assembly.GetType (attribute.FullName);
						if (designer != null)
							return designer;
					}
				}
				return null;
			}
		}

		/// <summary>The designer's nested class of a kind ("Id", "Layout", "Drawable", "String", "Animation" or "Anim", "Attribute", ...).</summary>
		static Type Kind (string kind)
		{
			var type = Designer;
			if (type == null)
				return null;
			var nested = type.GetNestedType (kind, BindingFlags.Public | BindingFlags.NonPublic);
			if (nested == null && (kind == "Animation" || kind == "Anim"))
				nested = type.GetNestedType (kind == "Anim" ? "Animation" : "Anim", BindingFlags.Public | BindingFlags.NonPublic);
			return nested;
		}

		static IEnumerable<FieldInfo> Fields (Type kind)
		{
			return kind.GetFields (BindingFlags.Public | BindingFlags.Static).Where (f => f.FieldType == typeof (int));
		}

		/// <summary>The name of the resource of this kind with this value (Name ("Id", Resource.Id.x) is "x"); null if none.</summary>
		internal static string Name (string kind, int value)
		{
			Dictionary<int, string> table;
			lock (names) {
				if (!names.TryGetValue (kind, out table)) {
					var type = Kind (kind);
					if (type == null)
						return null;
					table = new Dictionary<int, string> ();
					foreach (var field in Fields (type)) {
						var v = (int)field.GetValue (null);
						if (!table.ContainsKey (v))
							table [v] = field.Name;
					}
					names [kind] = table;
				}
			}
			string name;
			return table.TryGetValue (value, out name) ? name : null;
		}

		/// <summary>The value of the resource of this kind with this name (Value ("Id", "x") is Resource.Id.x); 0 if none.</summary>
		internal static int Value (string kind, string name)
		{
			var type = Kind (kind);
			var field = type == null ? null : type.GetField (name, BindingFlags.Public | BindingFlags.Static);
			return field != null && field.FieldType == typeof (int) ? (int)field.GetValue (null) : 0;
		}

		/// <summary>The file Resources/FOLDER/NAME.xml (the name's case aside); null if there is none.</summary>
		internal static string Path (string folder, string name)
		{
			var dir = System.IO.Path.Combine (Root, folder);
			var path = System.IO.Path.Combine (dir, name + ".xml");
			if (File.Exists (path))
				return path;
			if (!Directory.Exists (dir))
				return null;
			return Directory.GetFiles (dir, "*.xml").FirstOrDefault (f => string.Equals (System.IO.Path.GetFileNameWithoutExtension (f), name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>The value a reference such as "@+id/x", "@drawable/x" or "@mipmap/x" names; 0 for none or the platform's.</summary>
		internal static int Reference (string reference, string kind)
		{
			if (string.IsNullOrEmpty (reference) || reference [0] != '@' || reference.StartsWith ("@android:", StringComparison.Ordinal))
				return 0;
			var body = reference.Substring (1).TrimStart ('+');
			var slash = body.IndexOf ('/');
			if (slash < 0)
				return 0;
			var type = body.Substring (0, slash);
			var name = body.Substring (slash + 1);
			if (type == "anim")
				type = "Animation";
			else if (type == "attr")
				type = "Attribute";
			else
				type = char.ToUpperInvariant (type [0]) + type.Substring (1);
			return Value (type, name);
		}

		/// <summary>A text as a layout gives it: a literal, or "@string/x" from Resources/values (null if no file has it).</summary>
		internal static string Text (string value)
		{
			if (value == null || !value.StartsWith ("@string/", StringComparison.Ordinal))
				return value;
			return String (value.Substring ("@string/".Length));
		}

		/// <summary>The &lt;string name="NAME"&gt; of Resources/values/*.xml, read afresh so that files added later count; null if none.</summary>
		internal static string String (string name)
		{
			var dir = System.IO.Path.Combine (Root, "values");
			if (!Directory.Exists (dir))
				return null;
			foreach (var file in Directory.GetFiles (dir, "*.xml").OrderBy (f => f, StringComparer.Ordinal)) {
				var element = XDocument.Load (file).Root.Elements ("string").FirstOrDefault (e => (string)e.Attribute ("name") == name);
				if (element != null)
					return Unescape (element.Value);
			}
			return null;
		}

		/// <summary>Android's rules for a string resource: quotes keep spaces, otherwise runs of spaces are one; backslash escapes.</summary>
		static string Unescape (string value)
		{
			var text = new StringBuilder ();
			bool quoted = false;
			bool space = false;
			for (int i = 0; i < value.Length; i++) {
				var c = value [i];
				if (c == '"') {
					quoted = !quoted;
					continue;
				}
				if (!quoted && char.IsWhiteSpace (c)) {
					if (!space)
						text.Append (' ');
					space = true;
					continue;
				}
				space = false;
				if (c == '\\' && i + 1 < value.Length) {
					c = value [++i];
					if (c == 'u' && i + 4 < value.Length) {
						text.Append ((char)Convert.ToInt32 (value.Substring (i + 1, 4), 16));
						i += 4;
						continue;
					}
					text.Append (c == 'n' ? '\n' : c == 't' ? '\t' : c);
				} else
					text.Append (c);
			}
			return text.ToString ().Trim (' ');
		}
	}
}

namespace Android.Views.Animations
{
	using System.Globalization;

	public interface IInterpolator
	{
	}

	public class LinearInterpolator : Java.Lang.Object, IInterpolator
	{
	}

	/// <summary>
	/// Runs on the main looper as Android runs it: it starts with the first frame after StartAnimation
	/// (16 ms), then ends after its duration (times its runs). Cancelled once started, it ends at once;
	/// cancelled before, it never starts.
	/// </summary>
	public class Animation : Java.Lang.Object
	{
		const long FrameMillis = 16;

		int run;
		bool started;

		public IInterpolator Interpolator { get; set; }

		public bool FillEnabled { get; set; }

		public bool FillAfter { get; set; }

		public bool FillBefore { get; set; }

		public long Duration { get; set; }

		/// <summary>How often it runs again after the first run; -1 repeats until it is cancelled.</summary>
		public int RepeatCount { get; set; }

		public event EventHandler<AnimationStartEventArgs> AnimationStart;

		public event EventHandler<AnimationEndEventArgs> AnimationEnd;

		internal void Start ()
		{
			int current = ++run;
			started = false;
			Looper.MainLooper.PostDelayed (() => {
				if (current != run)
					return;
				started = true;
				if (AnimationStart != null)
					AnimationStart (this, new AnimationStartEventArgs ());
				if (RepeatCount < 0)
					return;
				Looper.MainLooper.PostDelayed (() => {
					if (current == run)
						End ();
				}, Duration * (RepeatCount + 1));
			}, FrameMillis);
		}

		public void Cancel ()
		{
			run++;
			if (started)
				End ();
		}

		void End ()
		{
			started = false;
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

	public static class AnimationUtils
	{
		/// <summary>
		/// The animation of Resources/anim/NAME.xml: its android:duration (a &lt;set&gt; lasts as long as its
		/// longest part) and android:repeatCount; an animation of 300 ms if there is no such file.
		/// </summary>
		public static Animation LoadAnimation (Context context, int id)
		{
			var name = ResourceNames.Name ("Animation", id);
			var path = name == null ? null : ResourceNames.Path ("anim", name);
			if (path == null)
				return new Animation { Duration = 300 };
			var root = System.Xml.Linq.XDocument.Load (path).Root;
			var animation = root.Name.LocalName == "translate" ? new TranslateAnimation (0, 0, 0, 0) : new Animation ();
			animation.Duration = Length (root);
			animation.RepeatCount = Number (root, "repeatCount");
			return animation;
		}

		static long Length (System.Xml.Linq.XElement element)
		{
			long own = Number (element, "startOffset") + Number (element, "duration");
			return element.Elements ().Select (Length).Concat (new[] { own }).Max ();
		}

		static int Number (System.Xml.Linq.XElement element, string name)
		{
			var value = (string)element.Attribute (System.Xml.Linq.XName.Get (name, LayoutInflater.AndroidNs));
			int number;
			if (value == "infinite")
				return -1;
			return int.TryParse (value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number : 0;
		}
	}
}

namespace Android.Views.InputMethods
{
	public enum ImeAction
	{
		Search = 3,
	}

	public enum HideSoftInputFlags
	{
		None = 0,
	}

	/// <summary>The soft keyboard: shown or not. While shown it covers the lower part of the window.</summary>
	public class InputMethodManager : Java.Lang.Object
	{
		internal static readonly InputMethodManager Instance = new InputMethodManager ();

		const int Height = 560;

		bool shown;

		InputMethodManager () { }

		/// <summary>The px the keyboard takes from the bottom of the window; 0 while it is hidden.</summary>
		internal int KeyboardHeight { get { return shown ? Height : 0; } }

		/// <summary>The keyboard comes up (a text field took the focus by a tap).</summary>
		internal void Show ()
		{
			if (shown)
				return;
			shown = true;
			ViewTreeObserver.Instance.LayoutChanged ();
		}

		public bool HideSoftInputFromWindow (IBinder windowToken, HideSoftInputFlags flags)
		{
			if (!shown)
				return false;
			shown = false;
			ViewTreeObserver.Instance.LayoutChanged ();
			return true;
		}
	}
}

