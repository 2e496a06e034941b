// Stand-in for Android.App: the application object, activities with their lifecycle and options menu, and dialogs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Theme { get; set; }
		public bool NoHistory { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
		public LaunchMode LaunchMode { get; set; }
	}

	/// <summary>An activity answers the intents its filters match (action, categories, data).</summary>
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute (string[] actions)
		{
			Actions = actions;
		}

		public string[] Actions { get; private set; }
		public string[] Categories { get; set; }
		public string DataScheme { get; set; }
		public string DataHost { get; set; }
		public string DataPath { get; set; }

		internal bool Matches (Intent intent)
		{
			if (!Actions.Contains (intent.Action))
				return false;
			var categories = Categories ?? new string[0];
			if (!categories.Contains (Intent.CategoryDefault) || intent.Categories.Any (c => !categories.Contains (c)))
				return false;
			if (DataScheme == null)
				return intent.Data == null;
			var data = intent.Data;
			return data != null && string.Equals (DataScheme, data.Scheme, StringComparison.OrdinalIgnoreCase)
				&& (DataHost == null || string.Equals (DataHost, data.Host, StringComparison.OrdinalIgnoreCase))
				&& (DataPath == null || DataPath == data.Path);
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ApplicationAttribute : Attribute
	{
	}

	public enum Result
	{
		Canceled = 0,
		Ok = -1,
	}

	public class Application : ContextWrapper
	{
		public Application () { }

		public Application (IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base () { }

		/// <summary>The running app's application object; the host sets it before OnCreate.</summary>
		public static Context Context { get; set; }

		public static SynchronizationContext SynchronizationContext { get { return Looper.MainLooper.SynchronizationContext; } }

		public virtual void OnCreate () { }
	}

	/// <summary>
	/// An activity runs its lifecycle on the main thread as the host drives it: <see cref="Launch"/> creates,
	/// starts and resumes it (pausing the one below, which stops afterwards and finishes if it has NoHistory);
	/// <see cref="Finish"/> pauses, stops and destroys it and resumes the one below. Finish during OnCreate
	/// goes straight to OnDestroy, as on Android.
	/// </summary>
	public class Activity : ContextWrapper
	{
		/// <summary>The activities that are started and not destroyed, the newest last.</summary>
		public static readonly List<Activity> Running = new List<Activity> ();

		enum State { None, Created, Started, Resumed, Paused, Stopped, Destroyed }

		State state;
		Window window;
		Menu menu;
		bool menuPending;

		public Activity () { }

		public Activity (IntPtr handle, Android.Runtime.JniHandleOwnership transfer) { }

		public Intent Intent { get; set; }

		public bool IsFinishing { get; private set; }

		public virtual bool IsDestroyed { get { return state == State.Destroyed; } }

		public ScreenOrientation RequestedOrientation { get; set; }

		/// <summary>The window: its decor holds a vertical LinearLayout with the action-bar container and the content frame.</summary>
		public Window Window { get { return window ?? (window = new Window (this)); } }

		public LayoutInflater LayoutInflater { get { return LayoutInflater.From (this); } }

		public MenuInflater MenuInflater { get { return new MenuInflater (this); } }

		/// <summary>The options menu as last built (after the first resume and each InvalidateOptionsMenu); null when not shown.</summary>
		internal IMenu OptionsMenu { get; private set; }

		/// <summary>The activity types of the loaded assemblies (those built against the stand-in).</summary>
		internal static IEnumerable<Type> Types ()
		{
			var own = typeof (Activity).Assembly.GetName ().Name;
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				if (assembly.IsDynamic || !assembly.GetReferencedAssemblies ().Any (a => a.Name == own))
					continue;
				Type[] types;
				try {
					types = assembly.GetTypes ();
				} catch (ReflectionTypeLoadException e) {
					types = e.Types.Where (t => t != null).ToArray ();
				}
				foreach (var type in types)
					if (typeof (Activity).IsAssignableFrom (type) && !type.IsAbstract)
						yield return type;
			}
		}

		/// <summary>
		/// Starts the activity the intent names or whose [IntentFilter] matches it, on the main thread; an intent
		/// meant for another app is printed ("intent: ..."), and the top activity pauses under it and resumes when the user is back.
		/// An intent from another app (fromOtherApp) finds the app's top activity stopped, as the other app was in front.
		/// </summary>
		internal static void Launch (Intent intent, bool fromOtherApp = false)
		{
			var type = intent.Component ?? (intent.NamesOtherApp ? null : Types ().FirstOrDefault (t => Attribute.GetCustomAttributes (t, typeof (IntentFilterAttribute), false)
				.Cast<IntentFilterAttribute> ().Any (f => f.Matches (intent))));
			if (type == null) {
				Console.WriteLine ("intent: {0}", intent);
				Looper.MainLooper.Post (() => {
					var top = Running.LastOrDefault (a => a.state == State.Resumed && !a.IsFinishing);
					if (top != null) {
						top.PerformPause ();
						top.PerformResume ();
					}
				});
				return;
			}
			Looper.MainLooper.Post (() => Start (type, intent, fromOtherApp));
		}

		static void Start (Type type, Intent intent, bool fromOtherApp)
		{
			var top = Running.LastOrDefault (a => a.state != State.Destroyed);
			if (top != null)
				top.PerformPause ();
			if (top != null && fromOtherApp)
				top.PerformStop ();
			// A single-top activity on top takes the intent itself in OnNewIntent, then starts again if it was stopped.
			var attribute = (ActivityAttribute)Attribute.GetCustomAttribute (type, typeof (ActivityAttribute), false);
			if (top != null && top.GetType () == type && !top.IsFinishing && attribute != null && attribute.LaunchMode == LaunchMode.SingleTop) {
				top.OnNewIntent (intent);
				if (top.state == State.Stopped)
					top.PerformStart ();
				top.PerformResume ();
				return;
			}
			var activity = (Activity)Activator.CreateInstance (type);
			activity.Intent = intent;
			Running.Add (activity);
			activity.PerformCreate ();
			if (activity.IsFinishing)
				activity.PerformDestroy ();
			else {
				activity.PerformStart ();
				activity.PerformResume ();
			}
			if (top == null)
				return;
			if (activity.state == State.Destroyed && !top.IsFinishing) {
				top.PerformResume ();
				return;
			}
			top.PerformStop ();
			var topAttribute = (ActivityAttribute)Attribute.GetCustomAttribute (top.GetType (), typeof (ActivityAttribute), false);
			if (topAttribute != null && topAttribute.NoHistory)
				top.Finish ();
		}

		void PerformCreate ()
		{
			state = State.Created;
			OnCreate (null);
		}

		void PerformStart ()
		{
			OnStart ();
			state = State.Started;
		}

		void PerformResume ()
		{
			OnResume ();
			state = State.Resumed;
			PostResume ();
			if (OptionsMenu == null && menu == null)
				InvalidateOptionsMenu ();
		}

		void PerformPause ()
		{
			if (state != State.Resumed)
				return;
			OnPause ();
			state = State.Paused;
		}

		void PerformStop ()
		{
			if (state != State.Started && state != State.Paused)
				return;
			OnStop ();
			state = State.Stopped;
		}

		void PerformDestroy ()
		{
			state = State.Destroyed;
			OnDestroy ();
			Running.Remove (this);
		}

		/// <summary>Runs after OnResume has returned (Android's onPostResume).</summary>
		internal virtual void PostResume () { }

		protected virtual void OnCreate (Bundle savedInstanceState) { }

		protected virtual void OnStart () { }

		protected virtual void OnResume () { }

		protected virtual void OnPause () { }

		protected virtual void OnStop () { }

		protected virtual void OnDestroy () { }

		protected virtual void OnNewIntent (Intent intent) { }

		protected virtual void OnActivityResult (int requestCode, Result resultCode, Intent data) { }

		public virtual void OnBackPressed ()
		{
			Finish ();
		}

		public virtual void Finish ()
		{
			if (IsFinishing)
				return;
			IsFinishing = true;
			Looper.MainLooper.Post (() => {
				if (state == State.None || state == State.Destroyed) {
					Running.Remove (this);
					return;
				}
				var wasOnTop = state == State.Resumed;
				PerformPause ();
				if (wasOnTop) {
					var below = Running.LastOrDefault (a => a != this && !a.IsFinishing && a.state != State.Destroyed);
					if (below != null) {
						if (below.state == State.Stopped)
							below.PerformStart ();
						if (below.state != State.Resumed)
							below.PerformResume ();
					}
				}
				PerformStop ();
				PerformDestroy ();
			});
		}

		public void RunOnUiThread (Action action)
		{
			if (Looper.MainLooper.IsCurrentThread)
				action ();
			else
				Looper.MainLooper.Post (action);
		}

		public void SetContentView (int layoutResID)
		{
			Window.Content.RemoveAllViews ();
			LayoutInflater.Inflate (layoutResID, Window.Content);
		}

		public void SetContentView (View view)
		{
			Window.Content.RemoveAllViews ();
			Window.Content.AddView (view);
		}

		public View FindViewById (int id)
		{
			return Window.DecorView.FindViewById (id);
		}

		public T FindViewById<T> (int id) where T : View
		{
			return FindViewById (id) as T;
		}

		#region options menu

		public virtual bool OnCreateOptionsMenu (IMenu menu)
		{
			return true;
		}

		public virtual bool OnOptionsItemSelected (IMenuItem item)
		{
			return false;
		}

		/// <summary>Rebuilds the options menu on the main thread, once for any number of calls before it runs.</summary>
		public virtual void InvalidateOptionsMenu ()
		{
			if (menuPending)
				return;
			menuPending = true;
			Looper.MainLooper.Post (() => {
				menuPending = false;
				if (state == State.Destroyed)
					return;
				menu = menu ?? new Menu ();
				menu.Clear ();
				OptionsMenu = OnCreateOptionsMenu (menu) ? menu : null;
			});
		}

		/// <summary>
		/// The user chooses an item of the options menu, as Android dispatches it to the activity's
		/// OnOptionsItemSelected (no fragment of the app has a menu of its own). Only a visible, enabled item of the
		/// menu shown can be chosen; false when the item is not there or nobody handled it.
		/// (An item with an action view is tapped on that view instead.)
		/// </summary>
		internal bool SelectOptionsItem (IMenuItem item)
		{
			if (OptionsMenu == null || !((Menu)OptionsMenu).Items.Contains (item) || !item.IsVisible || !item.IsEnabled)
				return false;
			return OnOptionsItemSelected (item);
		}

		#endregion

		/// <summary>
		/// The user presses back: the newest showing dialog is cancelled if it is cancelable; without a dialog
		/// the activity on top gets OnBackPressed.
		/// </summary>
		internal static void PressBack ()
		{
			var dialog = Dialog.Open.LastOrDefault ();
			if (dialog != null) {
				if (dialog.Cancelable)
					dialog.Cancel ();
				return;
			}
			var top = Running.LastOrDefault (a => a.state == State.Resumed);
			if (top != null)
				top.OnBackPressed ();
		}

		static bool screenOff;
		static Activity pausedByPower;

		/// <summary>
		/// The user presses the power button. Screen off: the activity on top pauses, then SCREEN_OFF is
		/// broadcast; screen on: SCREEN_ON is broadcast, then that activity resumes.
		/// </summary>
		internal static void PressPower ()
		{
			screenOff = !screenOff;
			if (screenOff) {
				pausedByPower = Running.LastOrDefault (a => a.state == State.Resumed);
				if (pausedByPower != null)
					pausedByPower.PerformPause ();
			}
			Context.SendBroadcast (new Intent (screenOff ? Intent.ActionScreenOff : Intent.ActionScreenOn));
			var top = pausedByPower;
			if (!screenOff && top != null)
				Looper.MainLooper.Post (() => {
					if (top.state == State.Paused)
						top.PerformResume ();
				});
		}
	}

	/// <summary>The platform's dialog fragment, which the app only declares a subclass of (never shown).</summary>
	public class DialogFragment : Java.Lang.Object
	{
		public DialogFragment () { }

		public DialogFragment (IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) { }

		public virtual Dialog Dialog { get { return null; } }
	}

	/// <summary>A dialog holds its content view; showing it lists it in <see cref="Open"/>, the newest last.</summary>
	public class Dialog : Java.Lang.Object
	{
		/// <summary>All showing dialogs, alert dialogs and those of dialog fragments, the newest last.</summary>
		internal static readonly List<Dialog> Open = new List<Dialog> ();

		public Dialog (Context context)
		{
			Context = context;
			Cancelable = true;
		}

		public Context Context { get; private set; }

		public bool Cancelable { get; internal set; }

		public bool IsShowing { get { return Open.Contains (this); } }

		/// <summary>The view set with SetContentView (a dialog fragment's view), or null.</summary>
		internal View ContentView { get; private set; }

		/// <summary>Set by a dialog fragment, which hears of the dismiss.</summary>
		internal Action Dismissed;

		internal void SetContentView (View view)
		{
			ContentView = view;
		}

		public virtual void Show ()
		{
			if (!IsShowing)
				Open.Add (this);
		}

		/// <summary>Hides the dialog without dismissing it (a stopped dialog fragment's).</summary>
		internal virtual void Hide ()
		{
			Open.Remove (this);
		}

		public virtual void Dismiss ()
		{
			var wasShowing = IsShowing;
			Hide ();
			if (wasShowing && Dismissed != null)
				Dismissed ();
		}

		public event EventHandler CancelEvent;

		/// <summary>Closes the dialog as back or a tap beside it does: it is dismissed, then its cancel listeners run.</summary>
		public void Cancel ()
		{
			Dismiss ();
			if (CancelEvent != null)
				CancelEvent (this, EventArgs.Empty);
		}
	}

	/// <summary>An alert dialog holds its texts and buttons; the device driver shows and presses them.</summary>
	public class AlertDialog : Dialog
	{
		/// <summary>The alert dialogs that are showing, the newest last.</summary>
		public static readonly List<AlertDialog> Showing = new List<AlertDialog> ();

		internal readonly Dictionary<DialogButtonType, KeyValuePair<string, EventHandler<DialogClickEventArgs>>> Buttons =
			new Dictionary<DialogButtonType, KeyValuePair<string, EventHandler<DialogClickEventArgs>>> ();

		AlertDialog (Context context) : base (context) { }

		public string Title { get; internal set; }

		public string Message { get; internal set; }

		public override void Show ()
		{
			base.Show ();
			if (!Showing.Contains (this))
				Showing.Add (this);
		}

		internal override void Hide ()
		{
			base.Hide ();
			Showing.Remove (this);
		}

		/// <summary>Presses a button as the user would: the dialog closes, then its listener runs.</summary>
		public void Press (DialogButtonType which)
		{
			var button = Buttons [which];
			Dismiss ();
			if (button.Value != null)
				button.Value (this, new DialogClickEventArgs ((int)which));
		}

		public class Builder : Java.Lang.Object
		{
			readonly AlertDialog dialog;

			public Builder (Context context)
			{
				dialog = new AlertDialog (context);
			}

			public Builder SetTitle (string title)
			{
				dialog.Title = title;
				return this;
			}

			public Builder SetMessage (string message)
			{
				dialog.Message = message;
				return this;
			}

			public Builder SetCancelable (bool cancelable)
			{
				dialog.Cancelable = cancelable;
				return this;
			}

			public Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.Buttons [DialogButtonType.Positive] = new KeyValuePair<string, EventHandler<DialogClickEventArgs>> (text, handler);
				return this;
			}

			public Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.Buttons [DialogButtonType.Negative] = new KeyValuePair<string, EventHandler<DialogClickEventArgs>> (text, handler);
				return this;
			}

			public AlertDialog Create ()
			{
				return dialog;
			}
		}
	}
}

namespace Android.Net
{
	/// <summary>A URI kept as written, with its parts read as Android reads them.</summary>
	public class Uri : Java.Lang.Object
	{
		readonly string value;

		Uri (string value)
		{
			this.value = value;
		}

		public static Uri Parse (string uriString)
		{
			return new Uri (uriString);
		}

		/// <summary>An opaque URI such as mailto:a%40b.de; the scheme-specific part and fragment are encoded.</summary>
		public static Uri FromParts (string scheme, string ssp, string fragment)
		{
			return new Uri (scheme + ":" + Encode (ssp) + (fragment == null ? "" : "#" + Encode (fragment)));
		}

		static string Encode (string s)
		{
			var text = new StringBuilder ();
			foreach (var b in Encoding.UTF8.GetBytes (s)) {
				var c = (char)b;
				if (b < 128 && (char.IsLetterOrDigit (c) || "_-!.~'()*".IndexOf (c) >= 0))
					text.Append (c);
				else
					text.AppendFormat ("%{0:X2}", b);
			}
			return text.ToString ();
		}

		public string Scheme {
			get {
				var colon = value.IndexOf (':');
				var other = value.IndexOfAny (new[] { '/', '?', '#' });
				return colon > 0 && (other < 0 || colon < other) ? value.Substring (0, colon) : null;
			}
		}

		/// <summary>After the scheme, up to the fragment.</summary>
		string SchemeSpecificPart {
			get {
				var rest = Scheme == null ? value : value.Substring (Scheme.Length + 1);
				var hash = rest.IndexOf ('#');
				return hash < 0 ? rest : rest.Substring (0, hash);
			}
		}

		bool IsHierarchical { get { return Scheme == null || SchemeSpecificPart.StartsWith ("/", StringComparison.Ordinal); } }

		string Authority {
			get {
				var ssp = SchemeSpecificPart;
				if (!ssp.StartsWith ("//", StringComparison.Ordinal))
					return null;
				var end = ssp.IndexOfAny (new[] { '/', '?' }, 2);
				return end < 0 ? ssp.Substring (2) : ssp.Substring (2, end - 2);
			}
		}

		public string Host {
			get {
				var authority = Authority;
				if (authority == null)
					return null;
				var at = authority.LastIndexOf ('@');
				var host = at < 0 ? authority : authority.Substring (at + 1);
				var colon = host.LastIndexOf (':');
				return colon < 0 ? host : host.Substring (0, colon);
			}
		}

		public string Path {
			get {
				if (!IsHierarchical)
					return null;
				var ssp = SchemeSpecificPart;
				var start = Authority == null ? 0 : 2 + Authority.Length;
				var query = ssp.IndexOf ('?', start);
				return System.Uri.UnescapeDataString (query < 0 ? ssp.Substring (start) : ssp.Substring (start, query - start));
			}
		}

		/// <summary>The first value of the query parameter, decoded ('+' is a space); null if absent.</summary>
		public string GetQueryParameter (string key)
		{
			if (!IsHierarchical)
				throw new NotSupportedException ("This isn't a hierarchical URI.");
			var ssp = SchemeSpecificPart;
			var query = ssp.IndexOf ('?');
			if (query < 0)
				return null;
			foreach (var pair in ssp.Substring (query + 1).Split ('&')) {
				var eq = pair.IndexOf ('=');
				var name = eq < 0 ? pair : pair.Substring (0, eq);
				if (System.Uri.UnescapeDataString (name.Replace ('+', ' ')) == key)
					return eq < 0 ? "" : System.Uri.UnescapeDataString (pair.Substring (eq + 1).Replace ('+', ' '));
			}
			return null;
		}

		public override string ToString ()
		{
			return value;
		}
	}
}

namespace Android.Provider
{
	public static class Settings
	{
		public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";

		public static class Secure
		{
			public const string AndroidId = "android_id";

			/// <summary>The device's settings; its id is fixed for the stand-in device.</summary>
			public static string GetString (Android.Content.ContentResolver resolver, string name)
			{
				return name == AndroidId ? "5d3a0c1e9b7f4a26" : null;
			}
		}
	}
}
