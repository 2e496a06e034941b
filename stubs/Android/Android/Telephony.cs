// Stand-in for Android.Telephony's TelephonyManager: the network's country is the device's region.
using System.Globalization;

namespace Android.Telephony
{
	public class TelephonyManager : Java.Lang.Object
	{
		internal static readonly TelephonyManager Instance = new TelephonyManager ();

		public string NetworkCountryIso { get { return RegionInfo.CurrentRegion.TwoLetterISORegionName.ToLowerInvariant (); } }
	}
}
