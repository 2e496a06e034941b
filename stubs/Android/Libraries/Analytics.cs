// Stand-in for the Adobe Mobile SDK and the Conviva LivePass SDK: calls are printed, nothing is sent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.Adobe.Mobile
{
	public static class Config
	{
		public static Java.Lang.Boolean DebugLogging { get; set; }

		/// <summary>
		/// The context is dropped here, while the Adobe SDK keeps it for its later calls.
		/// </summary>
		public static void SetContext (Android.Content.Context context) { }

		public static void CollectLifecycleData ()
		{
			Console.WriteLine ("analytics: lifecycle start");
		}

		public static void PauseCollectingLifecycleData ()
		{
			Console.WriteLine ("analytics: lifecycle pause");
		}
	}

	public static class Analytics
	{
		public static void TrackState (string state, IDictionary<string, Java.Lang.Object> contextData)
		{
			Console.WriteLine ("analytics: state {0} {1}", state, Format (contextData));
		}

		public static void TrackAction (string action, IDictionary<string, Java.Lang.Object> contextData)
		{
			Console.WriteLine ("analytics: action {0} {1}", action, Format (contextData));
		}

		static string Format (IDictionary<string, Java.Lang.Object> contextData)
		{
			return string.Join (", ", contextData.Select (p => p.Key + "=" + p.Value));
		}
	}
}

namespace Com.Conviva
{
	public static class LivePass
	{
		public static void Init (string customerKey, Android.Content.Context context)
		{
			Console.WriteLine ("analytics: conviva init");
		}
	}
}
