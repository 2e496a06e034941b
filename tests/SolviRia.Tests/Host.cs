using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.Runtime;
using Raldano.Common.Control;
using StandIn.Web;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace SolviRia.Tests
{
	/// <summary>
	/// Does the device's part once per test run: the app's files folder, the web stand-in on loopback and the
	/// app's own MainApplication, which sets the library up as on a device.
	/// </summary>
	static class Host
	{
		static Host ()
		{
			var home = Path.Combine (Path.GetTempPath (), "standin-home-" + Guid.NewGuid ().ToString ("N"));
			Directory.CreateDirectory (Path.Combine (home, "Documents"));
			Environment.SetEnvironmentVariable ("HOME", home);
			Environment.SetEnvironmentVariable ("STANDIN_WEB", WebServer.Start ().BaseUrl);
			var app = new MainApplication (IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
			Android.App.Application.Context = app;
			app.OnCreate ();
		}

		/// <summary>Starts the app logic afresh on a pool thread, as the loading screen does, and waits until it has loaded.</summary>
		public static async Task StartAsync ()
		{
			var loaded = new TaskCompletionSource<bool> ();
			AppLogic.Instance.FinishedLoadingCallback = () => loaded.TrySetResult (true);
			AppLogic.Instance.Stop ();
			ThreadPool.QueueUserWorkItem (_ => AppLogic.Instance.Start ());
			await loaded.Task.WaitAsync (TimeSpan.FromSeconds (10));
		}
	}
}
