// Stand-in for Android.Content: contexts, intents, dialog callbacks, package info and resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string ConnectivityService = "connectivity";
		public const string TelephonyService = "phone";
		public const string InputMethodService = "input_method";
		public const string LayoutInflaterService = "layout_inflater";

		static readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> receivers = new List<KeyValuePair<BroadcastReceiver, IntentFilter>> ();

		public virtual Context ApplicationContext { get { return Android.App.Application.Context; } }

		public virtual AssetManager Assets { get { return AssetManager.Instance; } }

		public virtual ContentResolver ContentResolver { get { return ContentResolver.Instance; } }

		public virtual PackageManager PackageManager { get { return PackageManager.Instance; } }

		public virtual string PackageName { get { return PackageManager.Instance.Manifest.Root.Attribute ("package").Value; } }

		public virtual Resources Resources { get { return Resources.Instance; } }

		/// <summary>
		/// The defStyleAttr and defStyleRes arguments are ignored here, so no theme or default
		/// style fills in attributes the layout left out, whereas Android takes such values from
		/// them.
		/// </summary>
		public TypedArray ObtainStyledAttributes (Android.Util.IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes)
		{
			return new TypedArray (set, attrs);
		}

		/// <summary>
		/// Only these four names give a service in this stub; any other name gives null, while
		/// Android serves many more system services by name.
		/// </summary>
		public virtual Java.Lang.Object GetSystemService (string name)
		{
			switch (name) {
			case TelephonyService:
				return Android.Telephony.TelephonyManager.Instance;
			case ConnectivityService:
				return Android.Net.ConnectivityManager.Instance;
			case InputMethodService:
				return Android.Views.InputMethods.InputMethodManager.Instance;
			case LayoutInflaterService:
				return Android.Views.LayoutInflater.From (this);
			}
			return null;
		}

		/// <summary>
		/// Always returns null in this stub, whereas Android returns the current sticky broadcast
		/// that matches the filter, if there is one.
		/// </summary>
		public Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter)
		{
			lock (receivers)
				receivers.Add (new KeyValuePair<BroadcastReceiver, IntentFilter> (receiver, filter));
			if (filter.HasAction (Android.Net.ConnectivityManager.ConnectivityAction))
				Android.Net.ConnectivityManager.Watch ();
			return null;
		}

		/// <summary>
		/// A receiver that was never registered is silently ignored here; Android throws
		/// IllegalArgumentException for it.
		/// </summary>
		public void UnregisterReceiver (BroadcastReceiver receiver)
		{
			lock (receivers)
				receivers.RemoveAll (r => r.Key == receiver);
		}

		/// <summary>Delivers the intent to each receiver registered for its action, on the main thread.</summary>
		internal static void SendBroadcast (Intent intent)
		{
			lock (receivers)
				foreach (var r in receivers)
					if (r.Value.HasAction (intent.Action)) {
						var receiver = r.Key;
						Android.OS.Looper.MainLooper.Post (() => receiver.OnReceive (Android.App.Application.Context, intent));
					}
		}

		public virtual void StartActivity (Type type)
		{
			StartActivity (new Intent (this, type));
		}

		public virtual void StartActivity (Intent intent)
		{
			Android.App.Activity.Launch (intent);
		}
	}

	public class ContextWrapper : Context
	{
	}

	[Flags]
	public enum ActivityFlags
	{
		ClearWhenTaskReset = 0x80000,
		NewDocument = 0x80000,
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionSendto = "android.intent.action.SENDTO";
		public const string ActionDial = "android.intent.action.DIAL";
		public const string ActionScreenOn = "android.intent.action.SCREEN_ON";
		public const string ActionScreenOff = "android.intent.action.SCREEN_OFF";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
		public const string CategoryLauncher = "android.intent.category.LAUNCHER";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";

		const string ActionChooser = "android.intent.action.CHOOSER";
		const string ExtraIntent = "android.intent.extra.INTENT";
		const string ExtraTitle = "android.intent.extra.TITLE";

		string mimeType, className;
		readonly List<KeyValuePair<string, object>> extras = new List<KeyValuePair<string, object>> ();

		public Intent (Context context, System.Type type)
		{
			Component = type;
		}

		public Intent (string action)
		{
			Action = action;
		}

		public Intent (string action, Android.Net.Uri uri)
		{
			Action = action;
			Data = uri;
		}

		/// <summary>The activity class this intent starts inside the app; null for other apps.</summary>
		public System.Type Component { get; internal set; }

		public string Action { get; set; }

		public Android.Net.Uri Data { get; set; }

		internal readonly List<string> Categories = new List<string> ();

		internal ActivityFlags Flags { get; private set; }

		public Intent AddFlags (ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		/// <summary>Names an activity of another app (package/class); such an intent goes to that app.</summary>
		public Intent SetClassName (string packageName, string className)
		{
			this.className = packageName + "/" + className;
			return this;
		}

		internal bool NamesOtherApp { get { return className != null; } }

		public Intent SetType (string type)
		{
			mimeType = type;
			Data = null;
			return this;
		}

		public Intent PutExtra (string name, string value)
		{
			return Put (name, value);
		}

		Intent Put (string name, object value)
		{
			extras.RemoveAll (e => e.Key == name);
			extras.Add (new KeyValuePair<string, object> (name, value));
			return this;
		}

		public static Intent CreateChooser (Intent target, string title)
		{
			var chooser = new Intent (ActionChooser).Put (ExtraIntent, target);
			return title == null ? chooser : chooser.Put (ExtraTitle, title);
		}

		/// <summary>
		/// The action, data, type, other app's class (cmp=package/class) and extras on one line, e.g.
		/// "android.intent.action.SEND text/plain EXTRA_TEXT=Title\nhttp://..." (a line break in a value
		/// shows as \n; an intent inside an extra shows in brackets).
		/// </summary>
		public override string ToString ()
		{
			// Android's own Intent.ToString gives a form like "Intent { act=... }"; this stub
			// gives the space-separated form described above instead.
			var parts = new List<string> ();
			if (Action != null)
				parts.Add (Action);
			if (Data != null)
				parts.Add (Data.ToString ());
			if (mimeType != null)
				parts.Add (mimeType);
			if (className != null)
				parts.Add ("cmp=" + className);
			foreach (var extra in extras) {
				var name = extra.Key.StartsWith ("android.intent.extra.", StringComparison.Ordinal) ? "EXTRA_" + extra.Key.Substring ("android.intent.extra.".Length) : extra.Key;
				var value = extra.Value is Intent ? "[" + extra.Value + "]" : Convert.ToString (extra.Value);
				parts.Add (name + "=" + (value ?? "").Replace ("\r", "\\r").Replace ("\n", "\\n"));
			}
			return string.Join (" ", parts);
		}
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive (Context context, Intent intent);
	}

	public class IntentFilter : Java.Lang.Object
	{
		readonly List<string> actions = new List<string> ();

		public IntentFilter (string action)
		{
			AddAction (action);
		}

		public void AddAction (string action)
		{
			if (!actions.Contains (action))
				actions.Add (action);
		}

		internal bool HasAction (string action)
		{
			return actions.Contains (action);
		}
	}

	public class IntentSender : Java.Lang.Object
	{
		public class SendIntentException : System.Exception
		{
			public void PrintStackTrace ()
			{
				Console.Error.WriteLine (this);
			}
		}
	}

	public sealed class ContentResolver : Java.Lang.Object
	{
		internal static readonly ContentResolver Instance = new ContentResolver ();
	}

	public enum DialogButtonType
	{
		Positive = -1,
		Negative = -2,
		Neutral = -3,
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs (int which)
		{
			Which = which;
		}

		public int Which { get; private set; }
	}
}

namespace Android.Content.PM
{
	[Flags]
	public enum ConfigChanges
	{
		Orientation = 0x80,
		ScreenSize = 0x400,
	}

	public enum LaunchMode
	{
		SingleTop = 1,
	}

	public enum ScreenOrientation
	{
		Unspecified = -1,
		Landscape = 0,
		Portrait = 1,
	}

	public class PackageInfo : Java.Lang.Object
	{
		public string VersionName { get; set; }
	}

	/// <summary>Answers from the app's manifest, which the app build places beside the program.</summary>
	public class PackageManager : Java.Lang.Object
	{
		internal static readonly PackageManager Instance = new PackageManager ();

		XDocument manifest;

		internal XDocument Manifest {
			get { return manifest ?? (manifest = XDocument.Load (Path.Combine (AppContext.BaseDirectory, "AndroidManifest.xml"))); }
		}

		/// <summary>
		/// Both arguments are ignored, so any package name gives the app's own version, where
		/// Android throws PackageManager.NameNotFoundException for a package that is not installed.
		/// </summary>
		public PackageInfo GetPackageInfo (string packageName, int flags)
		{
			XNamespace android = "http://schemas.android.com/apk/res/android";
			return new PackageInfo { VersionName = (string)Manifest.Root.Attribute (android + "versionName") };
		}

		/// <summary>The app's own package starts its [Activity (MainLauncher = true)] activity; other packages have none here.</summary>
		public Intent GetLaunchIntentForPackage (string packageName)
		{
			if (packageName != (string)Manifest.Root.Attribute ("package"))
				return null;
			var launcher = Android.App.Activity.Types ().FirstOrDefault (t => {
				var a = (Android.App.ActivityAttribute)Attribute.GetCustomAttribute (t, typeof (Android.App.ActivityAttribute), false);
				return a != null && a.MainLauncher;
			});
			if (launcher == null)
				return null;
			var intent = new Intent (Intent.ActionMain) { Component = launcher };
			intent.Categories.Add (Intent.CategoryLauncher);
			return intent;
		}
	}
}

namespace Android.Content.Res
{
	/// <summary>The app's Assets folder, placed beside the program by the app build.</summary>
	public class AssetManager : Java.Lang.Object
	{
		internal static readonly AssetManager Instance = new AssetManager ();

		public static string Root { get { return Path.Combine (AppContext.BaseDirectory, "Assets"); } }

		/// <summary>
		/// A missing asset throws .NET's FileNotFoundException here, rather than the Java.IO
		/// exception that Android's AssetManager raises.
		/// </summary>
		public Stream Open (string fileName)
		{
			return File.OpenRead (Path.Combine (Root, fileName));
		}
	}

	/// <summary>The attribute values a view was given in its layout, in the order the styleable names them.</summary>
	public class TypedArray : Java.Lang.Object
	{
		readonly Android.Util.IAttributeSet set;
		readonly int[] attrs;

		internal TypedArray (Android.Util.IAttributeSet set, int[] attrs)
		{
			this.set = set;
			this.attrs = attrs;
		}

		public string GetString (int index)
		{
			return set == null ? null : set.GetAttributeValue (attrs [index]);
		}
	}

	public class ColorStateList : Java.Lang.Object
	{
		ColorStateList (int color)
		{
			DefaultColor = color;
		}

		/// <summary>The colour (ARGB) in every state.</summary>
		public int DefaultColor { get; private set; }

		public static ColorStateList ValueOf (Android.Graphics.Color color)
		{
			return new ColorStateList (color.ToArgb);
		}
	}

	/// <summary>
	/// The app's resources: the stand-in screen's metrics, and names found by reflection over the app's
	/// designer class (the assembly's [ResourceDesigner (IsApplication = true)]). The platform's own
	/// resources (package "android") are not there. Drawables are blank placeholders.
	/// </summary>
	public class Resources : Java.Lang.Object
	{
		internal static readonly Resources Instance = new Resources ();

		readonly Android.Util.DisplayMetrics metrics = new Android.Util.DisplayMetrics ();
		public Android.Util.DisplayMetrics DisplayMetrics { get { return metrics; } }

		public int GetIdentifier (string name, string defType, string defPackage)
		{
			// The stand-in holds none of the platform's resources.
			return defPackage == "android" ? 0 : Android.Views.ResourceNames.Reference ("@" + defType + "/" + name, null);
		}

		/// <summary>
		/// Every id throws in this stub, whereas Android returns the size in pixels of a dimension
		/// resource.
		/// </summary>
		public int GetDimensionPixelSize (int id)
		{
			throw new InvalidOperationException (string.Format ("Resource ID #0x{0:x}: the stand-in holds no dimension values.", id));
		}

		public Android.Graphics.Drawables.Drawable GetDrawable (int id)
		{
			return Android.Graphics.Drawables.Drawable.FromResource (id);
		}
	}
}
