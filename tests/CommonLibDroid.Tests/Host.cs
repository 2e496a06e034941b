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

		public static readonly WebServer Web;

		static Host ()
		{
			var home = Path.Combine (Path.GetTempPath (), "standin-home-" + Guid.NewGuid ().ToString ("N"));
			Directory.CreateDirectory (Path.Combine (home, "Documents"));
			Environment.SetEnvironmentVariable ("HOME", home);
			Web = WebServer.Start ();
			Environment.SetEnvironmentVariable ("STANDIN_WEB", Web.BaseUrl);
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

		/// <summary>
		/// Points the app at a second web stand-in whose data is a copy of the usual data, changed by
		/// edit; disposing points it back.
		/// </summary>
		public static IDisposable WithData (Action<string> edit)
		{
			var folder = Path.Combine (Path.GetTempPath (), "standin-data-" + Guid.NewGuid ().ToString ("N"));
			Directory.CreateDirectory (folder);
			foreach (var file in Directory.GetFiles (Web.DataFolder))
				File.Copy (file, Path.Combine (folder, Path.GetFileName (file)));
			edit (folder);
			var web = WebServer.Start (folder);
			Environment.SetEnvironmentVariable ("STANDIN_WEB", web.BaseUrl);
			return new Restore (web);
		}

		sealed class Restore : IDisposable
		{
			readonly WebServer web;

			public Restore (WebServer web)
			{
				this.web = web;
			}

			public void Dispose ()
			{
				Environment.SetEnvironmentVariable ("STANDIN_WEB", Web.BaseUrl);
				web.Dispose ();
			}
		}

		/// <summary>What the code prints to the console while action runs.</summary>
		public static async Task<string> PrintedAsync (Func<Task> action)
		{
			var old = Console.Out;
			var printed = new StringWriter ();
			Console.SetOut (TextWriter.Synchronized (printed));
			try {
				await action ();
			} finally {
				Console.SetOut (old);
			}
			return printed.ToString ();
		}

		/// <summary>Waits until condition holds, checking it on the main thread.</summary>
		public static void Until (Func<bool> condition)
		{
			var deadline = DateTime.Now.AddSeconds (10);
			while (!OnMain (condition)) {
				if (DateTime.Now > deadline)
					throw new TimeoutException ();
				System.Threading.Thread.Sleep (20);
			}
		}

		public static T OnMain<T> (Func<T> func)
		{
			T result = default (T);
			Android.App.Application.SynchronizationContext.Send (_ => result = func (), null);
			return result;
		}

		public static Task<T> Within<T> (Task<T> task)
		{
			return task.WaitAsync (TimeSpan.FromSeconds (10));
		}
	}
}
