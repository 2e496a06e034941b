using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using StandIn.Device;
using StandIn.Web;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Device.Tests
{
	/// <summary>
	/// The device as the start command runs it, in this process: each test starts the app afresh with the
	/// settings it needs and then gives the user's commands.
	/// </summary>
	static class Device
	{
		public static readonly Host Host = Started ();

		/// <summary>The device once started; what its first launch printed is left behind.</summary>
		static Host Started ()
		{
			var host = Host.Start ();
			host.Run ("screen");
			return host;
		}

		static readonly string web = Environment.GetEnvironmentVariable ("STANDIN_WEB");

		public static string NewHome ()
		{
			return Path.Combine (Path.GetTempPath (), "standin-home-" + Guid.NewGuid ().ToString ("N"));
		}

		/// <summary>
		/// Starts the app again from its launcher: in the files folder home (a new one by default), offline or
		/// not, against the usual web data or a copy of it changed by editData.
		/// </summary>
		public static string Start (string home = null, bool offline = false, Action<string> editData = null)
		{
			Environment.SetEnvironmentVariable ("STANDIN_OFFLINE", offline ? "1" : null);
			Environment.SetEnvironmentVariable ("STANDIN_WEB", web);
			if (editData != null)
				Environment.SetEnvironmentVariable ("STANDIN_WEB", WebServer.Start (DataCopy (editData)).BaseUrl);
			// On a device each start is a new process; this one outlives the app's runs, so the favourites it
			// keeps in memory are dropped, to be read again from the files folder.
			typeof (RenteTor.Favourites).GetField ("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
			return Host.Restart (home ?? NewHome ());
		}

		/// <summary>A copy of the usual web data, changed by editData.</summary>
		public static string DataCopy (Action<string> editData)
		{
			var folder = Path.Combine (Path.GetTempPath (), "standin-data-" + Guid.NewGuid ().ToString ("N"));
			Directory.CreateDirectory (folder);
			foreach (var file in Directory.GetFiles (Path.Combine (AppContext.BaseDirectory, "webdata")))
				File.Copy (file, Path.Combine (folder, Path.GetFileName (file)));
			editData (folder);
			return folder;
		}

		/// <summary>
		/// Runs the built device program as a new process, as the start command does, with the files folder
		/// home and the web data folder data; gives it the commands and returns what it printed.
		/// </summary>
		public static string StartProcess (string home, string data, string commands)
		{
			var start = new ProcessStartInfo ("dotnet", "Device.dll") {
				WorkingDirectory = AppContext.BaseDirectory,
				RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
			};
			foreach (var setting in new [] { "STANDIN_WEB", "STANDIN_OFFLINE", "STANDIN_LOCATION" })
				start.Environment.Remove (setting);
			start.Environment ["STANDIN_HOME"] = home;
			start.Environment ["STANDIN_DATA"] = data;
			using (var process = Process.Start (start)) {
				process.BeginErrorReadLine ();
				process.StandardInput.Write (commands);
				process.StandardInput.Close ();
				var printed = process.StandardOutput.ReadToEnd ();
				process.WaitForExit ();
				return printed;
			}
		}

		/// <summary>Starts the app in a new files folder and closes the first boot's cookie notice.</summary>
		public static string StartAtHome ()
		{
			Start ();
			return Run ("dialog OK");
		}

		public static string Run (string command)
		{
			return Host.Run (command);
		}

		/// <summary>Replaces the text from by to in a file of the web data.</summary>
		public static void Edit (string folder, string file, string from, string to)
		{
			var path = Path.Combine (folder, file);
			File.WriteAllText (path, File.ReadAllText (path).Replace (from, to));
		}

		/// <summary>Adds entries to a plist file of the web data, at the start of its dictionary.</summary>
		public static void AddToPlist (string folder, string file, string entries)
		{
			Edit (folder, file, "<dict>", "<dict>" + entries);
		}
	}
}
