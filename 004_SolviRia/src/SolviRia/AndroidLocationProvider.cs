/*
 * Supplies the device's last known fused location to GeoCoordinate by installing a delegate in
 * GeoCoordinate.ExternalPosProvider, using a Google Play services API client and the Android
 * LocationManager. The constructor builds the client and installs the delegate. The client
 * connects only in OnStart and disconnects in OnStop, and the delegate returns null while it is
 * not connected. Connection failures either start the Play services resolution flow or show an
 * error dialog, and both use the same request code.
 */
using System;
using Android.Content;
using Android.App;
using Android.OS;
using Android.Gms.Common.Apis;
using Android.Gms.Common;
using Android.Gms.Location;
using RenteTor;
using Android.Locations;
using System.Linq;
using Raldano.Common.Control;
using Android.Runtime;

namespace SolviRia
{
	class AndroidLocationProvider 
		: Java.Lang.Object
		, GoogleApiClient.IConnectionCallbacks
		, GoogleApiClient.IOnConnectionFailedListener
	{
		/// <summary>
		/// The activity serves as the API client's context and as the host for resolution
		/// activities and error dialogs.
		/// </summary>
		readonly Activity context;

		GoogleApiClient mLocationClient;
		LocationManager locationManager;

		/// <summary>
		/// The same request code goes to the error dialog and to StartResolutionForResult, and
		/// OnActivityResult matches on it.
		/// </summary>
		const int CONNECTION_FAILURE_RESOLUTION_REQUEST = 9000;

		public void OnConnectionSuspended(int cause)
		{
			Console.WriteLine("Google API connection suspended!");
		}

		public AndroidLocationProvider(Activity context)
		{
			this.context = context;

			mLocationClient = new GoogleApiClient.Builder(this.context)
				.AddApi(LocationServices.Api)
				.AddConnectionCallbacks(this)
				.AddOnConnectionFailedListener(this)
				.Build();

			locationManager = LocationManager.FromContext(context);

			// The delegate has three outcomes: it throws when no non-passive provider is enabled,
			// it returns null when Play services is unavailable or the client is not connected,
			// and otherwise it returns the last fused location.
			GeoCoordinate.ExternalPosProvider = () =>
				{

					// The passive provider is skipped, so a device where only the passive provider
					// is enabled still reaches the exception branch.
					if (locationManager.AllProviders.Any(provider => 
						!Raldano.Common.Control.Tools.EqualsIgnoreCase(provider, LocationManager.PassiveProvider) &&
						locationManager.IsProviderEnabled(provider))
					)
					{
						// Reading IsServicesConnected can show an error dialog as a side effect,
						// so each position request may pop up UI when Play services is missing.
						if (IsServicesConnected && mLocationClient.IsConnected)
						{
							using (var location = LocationServices.FusedLocationApi.GetLastLocation(mLocationClient))
								return location;
						}
					}
					else
						throw new System.SystemException("No position provider avaiable!");


					return null;
				};
		}


		#region ErrorDialog

		/// <summary>
		/// Dialog fragment whose Dialog property returns whatever was last passed to SetDialog, and
		/// null before that.
		/// </summary>
		public class ErrorDialogFragment : DialogFragment
		{
			private Dialog mDialog;

			public ErrorDialogFragment()
			{
				mDialog = null;
			}

            /// <summary>
            /// This is the JNI constructor, used when the runtime wraps an existing Java instance.
            /// </summary>
            public ErrorDialogFragment(IntPtr handler, JniHandleOwnership transfer) : base(handler, transfer) { }

			public void SetDialog(Dialog dialog)
			{
				mDialog = dialog;
			}

			public override Dialog Dialog 
			{
				get { return mDialog; }
			}

		}
		#endregion

		void showErrorDialog(int errorCode)
		{
			// The utility returns null for codes it has no dialog for, hence the guard.
			Dialog errorDialog = GooglePlayServicesUtil.GetErrorDialog(errorCode, this.context, CONNECTION_FAILURE_RESOLUTION_REQUEST);

			if (errorDialog != null)
				errorDialog.Show();
		}

		/// <summary>
		/// Play services availability is queried again on every read, and a failing result code is
		/// shown in an error dialog before false is returned.
		/// </summary>
		bool IsServicesConnected
		{
			get
			{
				int resultCode = GooglePlayServicesUtil.IsGooglePlayServicesAvailable(this.context);

				if (resultCode == ConnectionResult.Success)
				{
					Android.Util.Log.Debug("Location Updates", "Google Play services is available.");
					return true;
				}
				else
				{
					showErrorDialog(resultCode);
					return false;
				}
			}
		}

		#region Life cicle

		public void OnStop()
		{
			mLocationClient.Disconnect();

		}

		public void OnStart()
		{
			mLocationClient.Connect();
		}
		#endregion

		#region GoogleApiClient.IConnectionCallbacks implementation

		public void OnConnected(Bundle p0)
		{
		}

		public void OnDisconnected()
		{
		}

		#endregion

		#region GoogleApiClient.IOnConnectionFailedListener implementation

		/// <summary>
		/// If the failure has a resolution, the resolution activity is started on the hosting
		/// activity. Otherwise the error code is shown through showErrorDialog.
		/// </summary>
		public void OnConnectionFailed(ConnectionResult connectionResult)
		{
			if (connectionResult.HasResolution)
			{
				try
				{
					connectionResult.StartResolutionForResult(context, CONNECTION_FAILURE_RESOLUTION_REQUEST);
				}
				catch (IntentSender.SendIntentException e)
				{
					e.PrintStackTrace();
				}
			}
			else
			{
				showErrorDialog(connectionResult.ErrorCode);

			}
		}

		public void OnActivityResult(Result resultCode, int requestCode)
		{
			switch (requestCode)
			{
				case CONNECTION_FAILURE_RESOLUTION_REQUEST:
					break;
			}
		}
	    #endregion
	}
}
