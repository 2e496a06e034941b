/*
 * Static helpers for device facts, such as the current region's two-letter ISO code and, as UUID,
 * the Android ID.
 */
using Raldano.Common.Control;
using Android.Provider;
using System.Globalization;

namespace Raldano.Common
{
	public class Device
	{
		private static bool isPhoneOnly = false;

		public static string GetCurrentLocale() {
			return RegionInfo.CurrentRegion.TwoLetterISORegionName;
		}

		public static bool IsPhoneOnly {
			set {
				isPhoneOnly = value;
			}
		}

		public static string GetDeviceType()
		{
			return "iphone";
		}

		public static string UUID
		{
			get{
				// Read from Settings.Secure through AppLogic.Context's content resolver.
				return Settings.Secure.GetString(AppLogic.Context.ContentResolver, Settings.Secure.AndroidId);
			}
		}
	}
}
