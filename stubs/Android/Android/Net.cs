// Stand-in for Android.Net's connectivity: the device has a Wi-Fi network unless STANDIN_OFFLINE=1.
// While a receiver listens for connectivity changes, the setting is watched and a change is broadcast.
using System;
using System.Threading;
using Android.Content;

namespace Android.Net
{
	public enum ConnectivityType
	{
		Mobile = 0,
		Wifi = 1,
	}

	public class NetworkInfo : Java.Lang.Object
	{
		public bool IsConnected { get { return true; } }

		public ConnectivityType Type { get { return ConnectivityType.Wifi; } }
	}

	public class ConnectivityManager : Java.Lang.Object
	{
		public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";

		internal static readonly ConnectivityManager Instance = new ConnectivityManager ();

		static Timer watcher;
		static bool offline;

		internal static bool Offline {
			get { return Environment.GetEnvironmentVariable ("STANDIN_OFFLINE") == "1"; }
		}

		public NetworkInfo ActiveNetworkInfo {
			get { return Offline ? null : new NetworkInfo (); }
		}

		internal static void Watch ()
		{
			if (watcher != null)
				return;
			offline = Offline;
			watcher = new Timer (_ => {
				if (offline == Offline)
					return;
				offline = Offline;
				Context.SendBroadcast (new Intent (ConnectivityAction));
			}, null, 500, 500);
		}
	}
}
