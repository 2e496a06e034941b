// Stand-in for Android.Content: contexts, intents, dialog callbacks, package info and resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string ConnectivityService = "connectivity";
		public const string TelephonyService = "phone";

		static readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> receivers = new List<KeyValuePair<BroadcastReceiver, IntentFilter>> ();

		public virtual Context ApplicationContext { get { return Android.App.Application.Context; } }

		public virtual AssetManager Assets { get { return AssetManager.Instance; } }

		public virtual ContentResolver ContentResolver { get { return ContentResolver.Instance; } }

		public virtual PackageManager PackageManager { get { return PackageManager.Instance; } }

		public virtual string PackageName { get { return PackageManager.Instance.Manifest.Root.Attribute ("package").Value; } }

		public TypedArray ObtainStyledAttributes (Android.Util.IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes)
		{
			return new TypedArray (set, attrs);
		}

		public virtual Java.Lang.Object GetSystemService (string name)
		{
			if (name == TelephonyService)
				return Android.Telephony.TelephonyManager.Instance;
			return name == ConnectivityService ? Android.Net.ConnectivityManager.Instance : null;
		}

		public Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter)
		{
			lock (receivers)
				receivers.Add (new KeyValuePair<BroadcastReceiver, IntentFilter> (receiver, filter));
			if (filter.Action == Android.Net.ConnectivityManager.ConnectivityAction)
				Android.Net.ConnectivityManager.Watch ();
			return null;
		}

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
					if (r.Value.Action == intent.Action) {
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

	public class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionScreenOff = "android.intent.action.SCREEN_OFF";

		public Intent (Context context, Type type)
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
		public Type Component { get; private set; }

		public string Action { get; set; }

		public Android.Net.Uri Data { get; set; }

		public override string ToString ()
		{
			return Data == null ? Action : Action + " " + Data;
		}
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive (Context context, Intent intent);
	}

	public class IntentFilter : Java.Lang.Object
	{
		public IntentFilter (string action)
		{
			Action = action;
		}

		public string Action { get; private set; }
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

		public PackageInfo GetPackageInfo (string packageName, int flags)
		{
			XNamespace android = "http://schemas.android.com/apk/res/android";
			return new PackageInfo { VersionName = (string)Manifest.Root.Attribute (android + "versionName") };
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
}
