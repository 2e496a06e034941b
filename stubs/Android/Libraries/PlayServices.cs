// Stand-in for Google Play services base and location: the API client, the services check (always
// available) and the fused location provider, whose last fix is the device position (STANDIN_LOCATION).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;

namespace Android.Gms.Common
{
	public class ConnectionResult : Java.Lang.Object
	{
		public const int Success = 0;

		internal ConnectionResult (int errorCode)
		{
			ErrorCode = errorCode;
		}

		public int ErrorCode { get; private set; }

		/// <summary>The stand-in's services never fail in a way the user could mend.</summary>
		public bool HasResolution { get { return false; } }

		/// <summary>Starts the resolution's activity; with no resolution there is nothing to start.</summary>
		public void StartResolutionForResult (Activity activity, int requestCode)
		{
		}
	}

	public static class GooglePlayServicesUtil
	{
		/// <summary>The services are installed and up to date on the stand-in device.</summary>
		public static int IsGooglePlayServicesAvailable (Context context)
		{
			return ConnectionResult.Success;
		}

		/// <summary>No dialog for success; a dialog telling of the error otherwise.</summary>
		public static Dialog GetErrorDialog (int errorCode, Activity activity, int requestCode)
		{
			return errorCode == ConnectionResult.Success ? null : new Dialog (activity);
		}
	}
}

namespace Android.Gms.Common.Apis
{
	/// <summary>A Play services API a client can be built with.</summary>
	public class Api : Java.Lang.Object
	{
		internal Api () { }
	}

	/// <summary>Connects on the main looper and tells its callbacks there, as the services do.</summary>
	public class GoogleApiClient : Java.Lang.Object
	{
		readonly List<Api> apis;
		readonly List<IConnectionCallbacks> callbacks;
		int connecting;

		GoogleApiClient (List<Api> apis, List<IConnectionCallbacks> callbacks)
		{
			this.apis = apis;
			this.callbacks = callbacks;
		}

		public bool IsConnected { get; private set; }

		internal bool HasApi (Api api)
		{
			return apis.Contains (api);
		}

		public void Connect ()
		{
			if (IsConnected)
				return;
			int attempt = ++connecting;
			Looper.MainLooper.Post (() => {
				if (attempt != connecting || IsConnected)
					return;
				IsConnected = true;
				foreach (var callback in callbacks.ToArray ())
					callback.OnConnected (null);
			});
		}

		/// <summary>Disconnects at once; a connection still on its way is dropped.</summary>
		public void Disconnect ()
		{
			connecting++;
			IsConnected = false;
		}

		public interface IConnectionCallbacks : Android.Runtime.IJavaObject
		{
			void OnConnected (Bundle connectionHint);

			void OnConnectionSuspended (int cause);
		}

		public interface IOnConnectionFailedListener : Android.Runtime.IJavaObject
		{
			void OnConnectionFailed (Android.Gms.Common.ConnectionResult result);
		}

		public class Builder : Java.Lang.Object
		{
			readonly List<Api> apis = new List<Api> ();
			readonly List<IConnectionCallbacks> callbacks = new List<IConnectionCallbacks> ();

			public Builder (Context context) { }

			public Builder AddApi (Api api)
			{
				apis.Add (api);
				return this;
			}

			public Builder AddConnectionCallbacks (IConnectionCallbacks listener)
			{
				callbacks.Add (listener);
				return this;
			}

			/// <summary>The stand-in's connections do not fail, so the listener is never told.</summary>
			public Builder AddOnConnectionFailedListener (IOnConnectionFailedListener listener)
			{
				return this;
			}

			public GoogleApiClient Build ()
			{
				return new GoogleApiClient (new List<Api> (apis), new List<IConnectionCallbacks> (callbacks));
			}
		}
	}
}

namespace Android.Gms.Location
{
	using Android.Gms.Common.Apis;

	public static class LocationServices
	{
		public static readonly Api Api = new Api ();

		public static readonly IFusedLocationProviderApi FusedLocationApi = new FusedLocationProvider ();

		sealed class FusedLocationProvider : Java.Lang.Object, IFusedLocationProviderApi
		{
			public Android.Locations.Location GetLastLocation (GoogleApiClient client)
			{
				if (!client.IsConnected)
					throw new InvalidOperationException ("GoogleApiClient is not connected yet.");
				if (!client.HasApi (Api))
					throw new InvalidOperationException ("GoogleApiClient is not configured to use the LocationServices.API Api.");
				return Android.Locations.LocationManager.DeviceFix ();
			}
		}
	}

	public interface IFusedLocationProviderApi : Android.Runtime.IJavaObject
	{
		/// <summary>The device's last fix, or null when it has none.</summary>
		Android.Locations.Location GetLastLocation (GoogleApiClient client);
	}
}
