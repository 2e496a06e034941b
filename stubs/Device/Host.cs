// The device's part of running the app: the web stand-in, the app's files folder, the application object,
// the launcher activity and the user's commands; the device driver and the job tests both use it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace StandIn.Device
{
	public sealed class Host
	{
		static Host host;

		readonly Printed printed = new Printed ();

		Host () { }

		/// <summary>
		/// Starts the device once per process: STANDIN_HOME (else a new folder) is the app's files folder,
		/// the web stand-in runs on loopback unless STANDIN_WEB names one; then the app starts from its
		/// launcher activity.
		/// </summary>
		public static Host Start ()
		{
			if (host != null)
				return host;
			host = new Host ();
			RxTimers.Watch ();
			Console.SetOut (host.printed);
			var web = Environment.GetEnvironmentVariable ("STANDIN_WEB");
			if (string.IsNullOrEmpty (web))
				Environment.SetEnvironmentVariable ("STANDIN_WEB", StandIn.Web.WebServer.Start ().BaseUrl);
			UseHome (Environment.GetEnvironmentVariable ("STANDIN_HOME"));
			var type = Assembly.Load ("SolviRia").GetTypes ().Single (t => t.IsDefined (typeof (ApplicationAttribute), false));
			host.OnMain (() => {
				// As Xamarin does: the application object is made through its (IntPtr, JniHandleOwnership) constructor.
				var app = (Application)Activator.CreateInstance (type, IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
				Application.Context = app;
				app.OnCreate ();
			});
			host.Launch ();
			return host;
		}

		/// <summary>Points the app's files folder (HOME/Documents) at home, or at a new folder.</summary>
		static void UseHome (string home)
		{
			if (string.IsNullOrEmpty (home))
				home = Path.Combine (Path.GetTempPath (), "standin-home-" + Guid.NewGuid ().ToString ("N"));
			Directory.CreateDirectory (Path.Combine (home, "Documents"));
			Environment.SetEnvironmentVariable ("HOME", home);
		}

		/// <summary>Starts the app's launcher activity, as the home screen's icon does, and waits until it is idle.</summary>
		void Launch ()
		{
			OnMain (() => {
				var context = Application.Context;
				Activity.Launch (context.PackageManager.GetLaunchIntentForPackage (context.PackageName));
			});
			WaitIdle ();
		}

		/// <summary>
		/// Ends the app's activities and dialogs and starts it again from its launcher activity, as after the
		/// user closed it; home names the files folder to use from now on (null: keep it).
		/// </summary>
		public string Restart (string home = null)
		{
			OnMain (() => {
				foreach (var dialog in Dialog.Open.ToList ())
					dialog.Dismiss ();
				foreach (var activity in Activity.Running.ToList ())
					activity.Finish ();
			});
			WaitIdle ();
			Raldano.Common.Control.AppLogic.Instance.Stop ();
			if (home != null)
				UseHome (home);
			Launch ();
			return printed.Take () + Screen ();
		}

		/// <summary>Runs one command of the user, waits until the app is idle and gives what was printed and the screen.</summary>
		public string Run (string command)
		{
			string error = null;
			OnMain (() => error = Commands.Run (command));
			WaitIdle ();
			return printed.Take () + (error == null ? "" : error + "\n") + Screen ();
		}

		public string Screen ()
		{
			string screen = null;
			OnMain (() => screen = StandIn.Device.Screen.Print ());
			return screen;
		}

		void OnMain (Action action)
		{
			Exception error = null;
			Looper.MainLooper.SynchronizationContext.Send (_ => {
				try {
					action ();
				} catch (Exception e) {
					error = e;
				}
			}, null);
			if (error != null)
				Console.Error.WriteLine ("device: {0}", error);
		}

		/// <summary>
		/// Waits until the main thread has had nothing to do, no short Rx timer has been waiting, no work has been
		/// queued for the thread pool and no request has been open for 800 ms (longer than the app's awaited
		/// delays of up to half a second), at most 20 seconds.
		/// </summary>
		public void WaitIdle ()
		{
			var deadline = DateTime.Now.AddSeconds (20);
			var quietSince = DateTime.Now;
			while (DateTime.Now < deadline) {
				Thread.Sleep (10);
				if (!Looper.MainLooper.Idle || !RxTimers.Idle || ThreadPool.PendingWorkItemCount > 0 || ModernHttpClient.NativeMessageHandler.InFlight > 0)
					quietSince = DateTime.Now;
				else if (DateTime.Now - quietSince > TimeSpan.FromMilliseconds (800))
					return;
			}
		}

		/// <summary>
		/// The app's standard output: the lines the stand-in prints for the user (intents, toasts, analytics,
		/// push) are kept for the next answer; the app's own log lines go to standard error.
		/// </summary>
		sealed class Printed : TextWriter
		{
			static readonly string[] shown = { "intent: ", "toast: ", "analytics: ", "push: " };

			readonly StringBuilder line = new StringBuilder ();
			readonly StringBuilder kept = new StringBuilder ();

			public override Encoding Encoding { get { return Encoding.UTF8; } }

			public override void Write (char value)
			{
				lock (kept) {
					if (value != '\n') {
						line.Append (value);
						return;
					}
					var text = line.ToString ();
					line.Clear ();
					if (shown.Any (text.StartsWith))
						kept.AppendLine (text);
					else
						Console.Error.WriteLine (text);
				}
			}

			public string Take ()
			{
				lock (kept) {
					var text = kept.ToString ();
					kept.Clear ();
					return text;
				}
			}
		}
	}
}
