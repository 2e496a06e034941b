// Stand-in for Android.App: the application object, activities with their lifecycle, and alert dialogs.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Content;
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
		public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
		public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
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

	public class Activity : ContextWrapper
	{
		/// <summary>The activities that are started and not finished, the newest last.</summary>
		public static readonly List<Activity> Running = new List<Activity> ();

		public Activity () { }

		public Activity (IntPtr handle, Android.Runtime.JniHandleOwnership transfer) { }

		public Intent Intent { get; set; }

		public bool IsFinishing { get; private set; }

		public Android.Content.PM.ScreenOrientation RequestedOrientation { get; set; }

		public View ContentView { get; private set; }

		/// <summary>Starts an activity of the app on the main thread, or prints an intent meant for another app.</summary>
		internal static void Launch (Intent intent)
		{
			if (intent.Component == null) {
				Console.WriteLine ("intent: {0}", intent);
				return;
			}
			Looper.MainLooper.Post (() => {
				var activity = (Activity)Activator.CreateInstance (intent.Component);
				activity.Intent = intent;
				Running.Add (activity);
				activity.OnCreate (null);
				activity.OnStart ();
				activity.OnResume ();
			});
		}

		protected virtual void OnCreate (Bundle savedInstanceState) { }

		protected virtual void OnStart () { }

		protected virtual void OnResume () { }

		protected virtual void OnPause () { }

		protected virtual void OnStop () { }

		protected virtual void OnDestroy () { }

		public virtual void Finish ()
		{
			if (IsFinishing)
				return;
			IsFinishing = true;
			Looper.MainLooper.Post (() => {
				OnPause ();
				OnStop ();
				OnDestroy ();
				Running.Remove (this);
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
			SetContentView (LayoutInflater.From (this).Inflate (layoutResID, null));
		}

		public void SetContentView (View view)
		{
			ContentView = view;
		}

		public View FindViewById (int id)
		{
			return ContentView == null ? null : ContentView.FindViewById (id);
		}

		public T FindViewById<T> (int id) where T : View
		{
			return FindViewById (id) as T;
		}
	}

	/// <summary>A dialog holds its texts and buttons; the device driver shows and presses them.</summary>
	public class AlertDialog : Java.Lang.Object
	{
		/// <summary>The dialogs that are showing, the newest last.</summary>
		public static readonly List<AlertDialog> Showing = new List<AlertDialog> ();

		internal readonly Dictionary<DialogButtonType, KeyValuePair<string, EventHandler<DialogClickEventArgs>>> Buttons =
			new Dictionary<DialogButtonType, KeyValuePair<string, EventHandler<DialogClickEventArgs>>> ();

		public string Title { get; internal set; }

		public string Message { get; internal set; }

		public bool Cancelable { get; internal set; }

		public bool IsShowing { get { return Showing.Contains (this); } }

		public void Show ()
		{
			if (!IsShowing)
				Showing.Add (this);
		}

		public void Dismiss ()
		{
			Showing.Remove (this);
		}

		public void Cancel ()
		{
			Dismiss ();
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
			readonly AlertDialog dialog = new AlertDialog { Cancelable = true };

			public Builder (Context context) { }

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
