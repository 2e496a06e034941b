/*
 * Supplies UI text by key. The server-fed table is checked first, then a built-in fallback table,
 * and an empty string is returned if neither has the key. Reads go through a shared static
 * semaphore that starts with zero permits. GetString and GetStringAsync therefore block until
 * other code releases MutexLock once, and each read then takes and returns that permit. Key
 * constants and an empty SubscriptionManager sit alongside.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Json;



namespace Raldano.Common.Control
{
	public class StringsSettings
	{

		/// <summary>
		/// Its initial count is 0, so no reader gets in until Release is called elsewhere. Being
		/// static, it is shared by every instance.
		/// </summary>
		public static readonly SemaphoreSlim MutexLock = new SemaphoreSlim (0);

		/// <summary>
		/// None of these four error keys has a fallback entry, so each reads as an empty string
		/// unless the server table supplies it.
		/// </summary>
		public static readonly String ERROR_KEY_LICENCE_ERROR = "licenceError";
		public static readonly String ERROR_KEY_UNKNOWN_ERROR = "unknownError";
		public static readonly String ERROR_KEY_LOW_INTERNET_CONNECTION = "lowInternetConnection";
		public static readonly String ERROR_KEY_NO_INTERNET_CONNECTION = "noInternetConnection";

		public static readonly String SOCIAL_SPLIT_TWITTER = "socialSplitTwitter";
		public static readonly String SOCIAL_SPLIT_MYTWITTER = "socialSplitMyTwitter";
		public static readonly String SOCIAL_SPLIT_FACEBOOK = "socialSplitFacebook";
		public static readonly String SOCIAL_SPLIT_MYFACEBOOK = "socialSplitMyFacebook";

		/// <summary>
		/// Its current value becomes a fallback key when each instance is constructed.
		/// </summary>
		public static String ERRORMESSAGE_EXPIRED_SUBSCRIPTION_TITLE = "labelErrorMssageExpiredSubscriptionTitle";


		private GenericHashTable<string, String> table;
		private GenericHashTable<string, String> fallbackTable;

		public StringsSettings ()
		{
			fallbackTable = new GenericHashTable<string, String>(){
				{"labelUpcomingLiveEvent","LIVE AUF NORDSTERN & NORDSTERN MOBIL"},
				{"buttonSubscription","ABONNIEREN"},
				{"labelAccept","AKZEPTIEREN"},
				{"buttonClose","SCHLIESSEN"},
				{"labelYouDidKnow","SCHON GEWUSST?"},
				{"buttonGotoAppStore","Zum App Store"},
				{"textNoConnectionDialog","Warte auf Internetverbindung ..."},
				{"labelGotoVideoStream","LIVE-STREAM"},
				{"labelGotoAudioStream","AUDIO-STREAM"},
				{"socialSplitTwitter", "Twitter"},
				{"socialSplitMyTwitter", "Mein Twitter" },
				{"socialSplitFacebook", "Facebook" },
				{"socialSplitMyFacebook", "Mein Facebook" },
				{"labelEmailAddressError", "Bitte geben Sie Ihre E-Mail Adresse ein."},
				{"labelMessageError", "Bitte geben Sie Ihre Nachricht ein."},
				{"labelTopicError", "Bitte geben Sie ein Thema ein."},
				{"labelMessageSent", "Ihre Anfrage wurde versendet"},
				{"labelContactsPleaseEnterName", "Bitte geben Sie Ihren Namen ein"},
				{"labelContactsPleaseEnterMailNameMsg", "Bitte geben Sie Ihre E-Mail Adresse, Namen und Nachricht ein"},
				{"labelMessageSentTitle", "Vielen Dank"},
				{"labelErrorMessage", "Allgemeiner Fehler"},
				{"labelNewsTickerDefault", "TOP NEWS"},
				{"labelAllFeaturesAvailable", "Alle Features verfügbar."},
				{"labelRestore", "Abonnement wiederherstellen"},
				{"labelErrorMssageExpiredSubscription", "Es konnte kein bestehendes Abonnement gefunden werden."},
				{ERRORMESSAGE_EXPIRED_SUBSCRIPTION_TITLE, "Fehlendes Abonnement"},
				{"labelRestoreMessage", "Transaktion nicht erfolgreich. Falls Sie die Nordstern Live App bereits abonniert haben, wählen Sie bitte „Wiederherstellen“."},
				{"noBackendError", "Im Moment werden Wartungsarbeiten durchgeführt. Bitte versuchen Sie es später noch einmal. Vielen Dank. (04)"},
			};
			// The server table starts empty and is filled only through UpdateStrings.
			table = new GenericHashTable<string, String>();
		}

		/// <summary>
		/// Sets only keys whose current value is null or empty, so the first non-empty value wins.
		/// For example, if "buttonClose" holds "X", an update with "Y" keeps "X"; if it holds "",
		/// it becomes "Y". This does not take MutexLock.
		/// </summary>
		public void UpdateStrings(Dictionary<string, string> dict)
		{
			foreach (var keyValue in dict) {
				var v = table [keyValue.Key];
				if (v == null || v.Length == 0)
					table [keyValue.Key] = keyValue.Value;
			}
		}

		public String GetString (String key)
		{	
            string text = null;
            if (MutexLock != null) {
				MutexLock.Wait ();
				try {
					text = GetStringHelper (key);
				} finally {
					MutexLock.Release ();
				}
			} else {
				return GetStringHelper (key);
			}
            return text;
		}

		public async Task<string> GetStringAsync (string key)
		{
			if (MutexLock != null) {
				// ConfigureAwait(false) lets the lookup continue on a pool thread, not the
				// caller's context.
				await MutexLock.WaitAsync ().ConfigureAwait (false);
				try {
					return GetStringHelper (key);
				} finally {
					if (MutexLock != null)
						MutexLock.Release ();
				}
			} else {
				return GetStringHelper (key);
			}
		}

		/// <summary>
		/// Only null falls through to the fallback table, so an empty server value is returned as
		/// is. For example, "" stored for "buttonClose" yields "" rather than "SCHLIESSEN". This
		/// helper takes no lock itself.
		/// </summary>
		public String GetStringHelper (String key)
		{
			var localValue = table [key];
			if (localValue == null) {
				localValue = fallbackTable [key];
			}

			return localValue != null ? localValue : "";
		}
	}

	/// <summary>
	/// Has no state or behavior beyond an empty constructor.
	/// </summary>
	public class SubscriptionManager
	{
		public SubscriptionManager ()
		{
		}
	}
}
