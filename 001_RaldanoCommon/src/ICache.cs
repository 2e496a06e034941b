/*
 * Declares the shared store of loaded data: getters and setters for the settings texts, live
 * events, channels and categories, plus top news that TopsLoader merges in after each feed load
 * and reads back with GetTopNews.
 */
using System.Collections.Generic;
using Raldano.Common.Control;
using Raldano.Common.Control.Tops;

namespace Raldano.Common
{
	/// <summary>
	/// The app's in-memory store of loaded data, shared through AppLogic's CACHE module.
	/// </summary>
	public interface ICache
	{
		List<LiveEvent> UpdateLiveEvent (LiveEvent newEnt);
		/// <summary>
		/// TopsLoader passes each freshly parsed feed here; TopEntry compares by Id, so two entries
		/// with one Id are the same article.
		/// </summary>
		void MergeArticles (List<TopEntry> newArticles);
		List<TopEntry> GetTopNews ();
		void SetTAC (SettingsContent tac);
		SettingsContent GetEULA ();
		void SetEULA (SettingsContent eula);
		void SetFAQ (SettingsContent faq);
		SettingsContent GetImprint ();
		void SetImprint (SettingsContent imprint);
		SettingsContent GetPrivacy ();
		void SetPrivacy (SettingsContent privacy);
		void SetLiveEvents (List<LiveEvent> events);
		IList<LiveEvent> GetLiveEvents ();
		void SetLiveEventChannels (List<LiveEventChannel> channels);
		IList<LiveEventChannel> GetLiveEventChannels ();
		void SetLiveCategories (List<FilterCategory> liveCats);
		IList<FilterCategory> GetLiveCategories ();
	}
}
