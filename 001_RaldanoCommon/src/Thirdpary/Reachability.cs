using System;
using Android.Content;
using Android.Net;
using Raldano.Common.Control;

namespace Raldano.Common.Thirdpary
{
	public enum NetworkStatus
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaWiFiNetwork
	}

	/// <summary>
	/// The device's connectivity, read from Android's ConnectivityManager. ReachabilityChanged is raised
	/// on the main thread whenever the device reports a connectivity change.
	/// </summary>
	public static class Reachability
	{
		static EventHandler reachabilityChanged;
		static ConnectivityReceiver receiver;

		public static event EventHandler ReachabilityChanged {
			add {
				if (receiver == null) {
					receiver = new ConnectivityReceiver ();
					AppLogic.Context.RegisterReceiver (receiver, new IntentFilter (ConnectivityManager.ConnectivityAction));
				}
				reachabilityChanged += value;
			}
			remove {
				reachabilityChanged -= value;
			}
		}

		/// <summary>
		/// A host counts as reachable whenever the device has a connected network.
		/// </summary>
		public static bool IsHostReachable (string host)
		{
			return RemoteHostStatus () != NetworkStatus.NotReachable;
		}

		public static NetworkStatus RemoteHostStatus ()
		{
			var manager = (ConnectivityManager)AppLogic.Context.GetSystemService (Context.ConnectivityService);
			var info = manager.ActiveNetworkInfo;
			if (info == null || !info.IsConnected)
				return NetworkStatus.NotReachable;
			return info.Type == ConnectivityType.Wifi ? NetworkStatus.ReachableViaWiFiNetwork : NetworkStatus.ReachableViaCarrierDataNetwork;
		}

		class ConnectivityReceiver : BroadcastReceiver
		{
			public override void OnReceive (Context context, Intent intent)
			{
				var handler = reachabilityChanged;
				if (handler != null)
					handler (null, new ReachabilityEventArgs (RemoteHostStatus ()));
			}
		}
	}
}
