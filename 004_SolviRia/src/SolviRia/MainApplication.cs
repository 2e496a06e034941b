using System;
using Android.App;
using Android.Runtime;
using Raldano.Common.Control;
using Raldano.Common.UI;
using SolviRia.UI;

namespace SolviRia
{
	/// <summary>
	/// Sets up the library before the loading screen starts: the context, the config location, the
	/// modules the app uses and the app's start and newsticker art.
	/// </summary>
	[Application]
	public class MainApplication : Application
	{
		public MainApplication (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public override void OnCreate ()
		{
			base.OnCreate ();

			AppLogic.Context = this;
			// {0} is the device type.
			AppLogic.CONFIG_FILE_URL = "http://config.streaming-portal.example/app/{0}/config.plist";
			// Before AppLogic.Instance is first read: its constructor creates the modules set here.
			AppLogic.SetupModules (AppLogic.MODULE.CONFIG_GLOBAL | AppLogic.MODULE.CONFIG_LOCAL | AppLogic.MODULE.LIVE_LOADER |
				AppLogic.MODULE.NEWSTICKER_LOADER | AppLogic.MODULE.TOPS_LOADER | AppLogic.MODULE.CUSTOM_COMM);

			LoadingScreen.Setup (typeof (MainActivity), Resource.Drawable.SF_01_002_RenteTor_Logo_S, Resource.Drawable.SF_02_002_Splash_Background);
			NewstickerFragment.Setup (Resource.Drawable.SF_03_012_BreakingNews_Overlay_Start, Resource.Drawable.SF_03_013_BreakingNews_Overlay_End);
		}
	}
}
