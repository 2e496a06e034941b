/*
 * Shows a fullscreen portrait splash built from image resources registered beforehand through the
 * static Setup, then opens the configured main activity. On start it registers a loading-finished
 * callback with the shared AppLogic instance. On a thread-pool thread it restarts AppLogic if it
 * is not running, or opens the main activity at once if it is. Setup must run before this activity
 * is created, because OnCreate and OnStart read those static values.
 */
using System;
using System.Threading;
using Android.App;
using Android.Content.PM;
using Android.OS;
using CommonLibDroid;
using Raldano.Common.Control;
using Raldano.Common.UI;
using Android.Support.V4.App;

namespace Raldano.Common.UI
{
	[Activity (
		Label = "RenteTor", 
		MainLauncher = true,
		Theme = "@android:style/Theme.NoTitleBar.Fullscreen",
		NoHistory = true,
		ConfigurationChanges = ConfigChanges.Orientation
	)]
	public class LoadingScreen : FragmentActivity
	{
		public LoadingScreen () {}

		private static Type MainActivityType { get; set; }
		private static int LogoResource { get; set; }
		private static int BackgroundResource { get; set; }
		private static int BottomLogoResource { get; set; }
		private Android.Views.View view;

		/// <summary>
		/// The values are held in static properties, so they outlive any single instance; omitting
		/// bottomLogoResource passes 0.
		/// </summary>
		public static void Setup( Type mainActivityType, int logoResource, int backgroundResource, int bottomLogoResource = 0 )
		{
			MainActivityType = mainActivityType;
			BackgroundResource = backgroundResource;
			LogoResource = logoResource;
			BottomLogoResource = bottomLogoResource;
		}

		protected override void OnCreate ( Bundle bundle )
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.loading_screen);

			view = FindViewById(Resource.Id.view);
			view.FindViewById<Android.Widget.ImageView>(Resource.Id.background_image_view).SetImageResource(BackgroundResource);
			view.FindViewById<Android.Widget.ImageView>(Resource.Id.imageLogoView).SetImageResource(LogoResource);
			view.FindViewById<Android.Widget.ImageView>(Resource.Id.imagViewMap).SetImageResource(BottomLogoResource);

			this.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			// Registers this instance as AppLogic's current activity each time it resumes.
			AppLogic.Instance.CurrentActivity = this;
		}

		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			AppLogic.Instance.CancelCommMsg ();

			UIUtils.UnbindDrawables (view);
			UIUtils.ClearAndDispose (view);

			view = null;
		}

		int count = 1;

		protected override void OnStart ()
		{
			base.OnStart ();

			// Finish closes the splash once the main activity has been started.
			Action callback = () => {
				StartActivity(MainActivityType);
				Finish();
			};

			// When AppLogic reports completion, the switch runs on the UI thread.
			AppLogic.Instance.FinishedLoadingCallback = () => {
				RunOnUiThread(callback);
			};

			ThreadPool.QueueUserWorkItem(_ =>
				{
					// Calls Stop before Start; the switch then waits for FinishedLoadingCallback.
					if (!AppLogic.Instance.IsRunning)
					{
						AppLogic.Instance.Stop ();
						AppLogic.Instance.Start ();
					}
					else
					{
						callback ();
					}
				});
		}
	}
}
