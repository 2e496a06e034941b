// The device driver: starts the app on the Android stand-in and reads the user's commands from standard
// input, one a line; after each it prints what was printed for the user and what the screen shows.
using System;
using System.IO;

namespace StandIn.Device
{
	static class Program
	{
		static void Main ()
		{
			var output = new StreamWriter (Console.OpenStandardOutput ()) { AutoFlush = true };
			var host = Host.Start ();
			output.Write (host.Run ("screen"));
			string line;
			while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
				if (line.Trim ().Length > 0)
					output.Write (host.Run (line));
			}
		}
	}
}
