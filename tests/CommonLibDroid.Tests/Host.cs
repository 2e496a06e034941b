using System;
using System.IO;
using System.Threading.Tasks;
using Raldano.Common.Control;
using StandIn.Web;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace CommonLibDroid.Tests
{
	/// <summary>
	/// Does the device's part once per test run: the app's files folder, the web stand-in on loopback
	/// and the application context, with the modules the app sets up.
	/// </summary>
	static class Host
	{
		public const string CONFIG_FILE_URL = "http://config.streaming-portal.example/app/{0}/config.plist";

		static Host ()
		{
			var home = Path.Combine (Path.GetTempPath (), "standin-home-" + Guid.NewGuid ().ToString ("N"));
			Directory.CreateDirectory (Path.Combine (home, "Documents"));
			Environment.SetEnvironmentVariable ("HOME", home);
			Environment.SetEnvironmentVariable ("STANDIN_WEB", WebServer.Start ().BaseUrl);
			var app = new Android.App.Application ();
			Android.App.Application.Context = app;
			AppLogic.Context = app;
			AppLogic.CONFIG_FILE_URL = CONFIG_FILE_URL;
			AppLogic.SetupModules (AppLogic.MODULE.CONFIG_GLOBAL | AppLogic.MODULE.CONFIG_LOCAL | AppLogic.MODULE.LIVE_LOADER |
				AppLogic.MODULE.NEWSTICKER_LOADER | AppLogic.MODULE.TOPS_LOADER | AppLogic.MODULE.CUSTOM_COMM);
		}

		public static AppLogic App { get { return AppLogic.Instance; } }

		public static T Module<T> (AppLogic.MODULE module)
		{
			return AppLogic.Instance.GetModule<T> (module);
		}

		/// <summary>Starts the app logic afresh on a pool thread, as the loading screen does.</summary>
		public static void Start ()
		{
			App.Stop ();
			System.Threading.ThreadPool.QueueUserWorkItem (_ => App.Start ());
		}

		/// <summary>Starts the app logic afresh and waits until it has loaded.</summary>
		public static async Task StartAsync ()
		{
			var loaded = new TaskCompletionSource<bool> ();
			App.FinishedLoadingCallback = () => loaded.TrySetResult (true);
			Start ();
			await Within (loaded.Task);
		}

		public static Task<T> Within<T> (Task<T> task)
		{
			return task.WaitAsync (TimeSpan.FromSeconds (10));
		}
	}
}
