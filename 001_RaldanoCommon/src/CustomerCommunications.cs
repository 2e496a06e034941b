/*
 * Loads a customer notice from the global config strings and decides whether it should be shown
 * now. A caller builds it with a language code, which picks the localized link key, then calls
 * CheckForMessage, which reruns Parse and returns the result. Parse resets the time window and
 * version limit, copies each non-empty config string into its property, then marks the notice
 * active only when the app version is below the upper release and the current time lies inside the
 * window.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;

namespace Raldano.Common
{


	namespace Control
	{
		public class CustomerCommunications
		{
			/// <summary>
			/// Config key for the link, built per language; for example "de" gives
			/// buttonActionURL_DE.
			/// </summary>
			private string ACTION_LABEL_LOCAL;
			public enum REPEAT { DAILY, ALLWAYS, NO};

			public bool IsActive { get; private set; } 
			public string Title { get; private set; }
			public string Message { get; private set; }
			public string ActionButton_1 { get; private set; }
			public string ActionButton_2 { get; private set; }
			public string ActionButton_2_Settings { get; private set; }
			public string Link { get; private set; } 
			public DateTime EndTime { get; private set; }
			public DateTime StartTime { get; private set; }
			public string UpperRelease { get; private set; }
			/// <summary>
			/// Parse does not reset this, so a missing labelRepeat keeps the previous value, which
			/// is DAILY before any value is read.
			/// </summary>
			public REPEAT Repeat { get; private set; }

			public CustomerCommunications(string langCode)
			{
				ACTION_LABEL_LOCAL = string.Format("buttonActionURL_{0}", langCode.ToUpper());
				// Texts start empty, and Parse keeps the current value whenever a key is missing
				// or empty, so a later call can keep text from an earlier one.
				Link = ActionButton_2_Settings = ActionButton_2 = ActionButton_1 = Message = Title = "";
			}

			/// <summary>
			/// Each call rereads the config and the clock, so the result can change between calls.
			/// </summary>
			public bool CheckForMessage()
			{
				Parse();
				return IsActive;
			}

			public override int GetHashCode()
			{
				// Identifies a notice by its text and time window, e.g. to tell whether the same
				// notice was already shown. The texts are hashed char by char, so the value is the
				// same in every process, as the saved comm_msg needs.
				return (Title + "\n" + Message).Aggregate(17, (hash, c) => hash * 31 + c) ^ StartTime.GetHashCode() ^ EndTime.GetHashCode();
			}

			private void Parse()
			{
				CultureInfo provider = CultureInfo.CreateSpecificCulture("de-DE");
				// Year/month/day and 24-hour time; a config time in any other shape makes
				// ParseExact throw a FormatException.
				string format = "yyyy'/'MM'/'dd HH':'mm";

				IsActive = true;
				// The start at MaxValue and the end at MinValue make the window check fail, so a
				// notice without both times is never active.
				StartTime = DateTime.MaxValue;
				EndTime = DateTime.MinValue;
				// An upper release this high leaves any realistic app version below it when
				// labelUpperRelease is missing.
				UpperRelease = "9999999.9.9";

				string localString = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelCustomerCommunicationTitle");
				if (localString != null && localString.Length > 0) { Title = (localString); }

				localString = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelCustomerCommunicationMessage");
				if (localString != null && localString.Length > 0) { Message = (localString); }

				localString = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("buttonActionButton1");
				if (localString != null && localString.Length > 0) { ActionButton_1 = (localString); }

				localString = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("buttonActionButton2");
				if (localString != null && localString.Length > 0) { ActionButton_2 = (localString); }

				localString = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("buttonActionButton_2_Settings");
				if (localString != null && localString.Length > 0) { ActionButton_2_Settings = (localString); }

				localString = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelUpperRelease");
				if (localString != null && localString.Length > 0) { UpperRelease = (localString); }

				localString = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelRepeat");
				// "Yes" maps to ALLWAYS and "Daily" to DAILY; any other non-empty text maps to NO.
				if (localString != null && localString.Length > 0) { Repeat = localString.Equals("Yes") ? REPEAT.ALLWAYS : localString.Equals("Daily") ? REPEAT.DAILY : REPEAT.NO; }

				localString = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelStartTime");
				if (localString != null && localString.Length > 0) { StartTime = DateTime.ParseExact(localString, format, provider); }

				localString = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelEndTime");
				if (localString != null && localString.Length > 0) { EndTime = DateTime.ParseExact(localString, format, provider); }

				localString = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString(ACTION_LABEL_LOCAL);
				if (localString != null && localString.Length > 0) { Link = localString; }


				Version currentAppVersion = Version.Parse(AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).AppVersion);
				Version upperRelease = Version.Parse(UpperRelease);
				// Version.Parse throws on a malformed string. For example, app 2.0.5 against upper
				// release 2.1 compares the minor parts 0 and 1, giving a negative result.
				int currentLowerUpper = currentAppVersion.CompareTo(upperRelease);
				DateTime currentTime = DateTime.Now;
				// Both window ends are inclusive, and an app version equal to the upper release
				// makes the notice inactive.
				IsActive = ((currentLowerUpper < 0) && ((StartTime <= currentTime) && (EndTime >= currentTime)));

			}


		}
	}
}
