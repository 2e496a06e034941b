using Raldano.Common.Control;
using Android.Provider;
using System.Globalization;

namespace Raldano.Common
{
	public class Device
	{
		private static bool cu = false;

		public static string GetCurrentLocale() {
			var world = RegionInfo.CurrentRegion;
			// This is a region code taken from the current region, not a language code.
			return world.TwoLetterISORegionName;
		}

		public static bool IsPhoneOnly {
			set {
				cu = value;
			}
		}

		public static string GetDeviceType()
		{
			// Always returns the same fixed string, whatever the device.
			return "iphone";
		}

		public static string UUID
		{
			get{
				return Settings.Secure.GetString(AppLogic.Context.ContentResolver, Settings.Secure.AndroidId);
			}
		}
	}
}
