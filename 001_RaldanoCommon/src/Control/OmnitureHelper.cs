/*
 * Wraps static Adobe Mobile SDK calls for lifecycle data and analytics. Initialize must run first:
 * it reads two on/off flags from the global config and hands the Android context to the SDK. Until
 * then both flags stay false and every other method does nothing. Collecting and tracking are also
 * skipped when the user has disabled tracking, while pausing checks only the active flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Com.Adobe.Mobile;
using Android.Content;

namespace Raldano.Common.Control
{
	public class OmnitureHelper
	{		
		private static readonly IDictionary<String, Java.Lang.Object> sampleMap = new Dictionary<string, Java.Lang.Object> ();
		/// <summary>
		/// isActive gates lifecycle collection and tracking. isTracking is also required by
		/// TrackState and TrackAction.
		/// </summary>
		private static bool isActive = false;
		private static bool isTracking = false;

		public static void Initialize(Context context)
		{	
			var config = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL);
			System.Console.WriteLine("config={0} context={1}", config != null, context != null);
			isActive = config.IsOmnitureActive ();
			isTracking = config.IsOmnitureTrackingActive ();

			Config.SetContext(context);
			// Initialize turns SDK debug logging on every time it runs.
			Config.DebugLogging = Java.Lang.Boolean.True;
		}		
		public static void CollectLifeCycleData()
		{
			if (isActive && !AppLogic.Instance.IsTrackingDisabledByUser) {
				Config.CollectLifecycleData ();
			}
		}
		public static void PauseCollectingLifeCycleData()
		{
			if (isActive) {
				Config.PauseCollectingLifecycleData ();
			}
		}

		private static Dictionary<string, Java.Lang.Object> EMPTY_DICT = new Dictionary<string, Java.Lang.Object>();

		/// <summary>
		/// data holds alternating keys and values, each converted with ToString. At least two items
		/// are needed, because data[0] and data[1] are read unconditionally. A repeated key makes
		/// Dictionary.Add throw.
		/// </summary>
		public static void TrackState(string name, params Object[] data)
		{
			if (isActive && isTracking && !AppLogic.Instance.IsTrackingDisabledByUser) {
				var items = new Dictionary<string, Java.Lang.Object> ();
				items.Add(data[0].ToString(), new Java.Lang.String(data[1].ToString()));
				var rest = data.Skip(2);
				// Pairs after the first come from rest. For example, 6 items give rest 4 items, so i
				// is 1 and 3. With 5 items, only i = 1 runs and the last item is dropped.
				for (int i = 1; i < rest.Count(); i += 2) {
					items.Add (rest.ElementAt (i - 1).ToString (), new Java.Lang.String (rest.ElementAt (i).ToString ()));
				}

				Analytics.TrackState (name, items);
			}
		}

		/// <summary>
		/// Builds the same key-value pairs as TrackState but reports them as an action.
		/// </summary>
		public static void TrackAction(string name, params Object[] data)
		{
			if (isActive && isTracking && !AppLogic.Instance.IsTrackingDisabledByUser) {
				var items = new Dictionary<string, Java.Lang.Object> ();
				items.Add(data[0].ToString(), new Java.Lang.String(data[1].ToString()));
				var rest = data.Skip(2);
				for (int i = 1; i < rest.Count(); i += 2) {
					items.Add (rest.ElementAt (i - 1).ToString (), new Java.Lang.String (rest.ElementAt (i).ToString ()));
				}
                Analytics.TrackAction(name, items);
			}
		}
	}
}
