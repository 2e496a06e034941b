using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Util;
using LRUCache;
using Raldano.Common.Control;
using Raldano.Common.Control.Newsticker;
using Raldano.Common.Control.Tops;
using System.Linq;
using System.Collections.ObjectModel;

namespace Raldano.Common
{
	/// <summary>
	/// Holds articles, live data and settings texts in memory. The list operations lock on the list
	/// object they touch, or on a fixed object for a list that its setter replaces.
	/// </summary>
	public class InMemoryCache : ICache
	{
		private LRUCache<KeyValuePair<string,Object>> cachedImages;
		private List<NewstickerEntry> cachedNewstickerData;
		private List<TopEntry> cachedTopEntries;
		private List<TopEntry> cachedTopNews;
		private List<TopEntry> cachedTopClips;
		private List<LiveEvent> cachedLiveEvents;
		private List<LiveEventChannel> cachedLiveEventChannels;
		private List<FilterCategory> cachedLiveCategories;

		private SettingsContent tac;
		private SettingsContent eula;
		private SettingsContent imprint;
		private SettingsContent faq;
		private SettingsContent privacy;

		private Dictionary<string, FilterCategory> articleCategories = new Dictionary<string, FilterCategory> (0);
		private Dictionary<string, FilterCategory> clipsCategories = new Dictionary<string, FilterCategory> (0);
		private object articleCategoriesLock = new object ();
		private object clipsCategoriesLock = new object ();
		// The top news and live event lists are replaced by their setters, so they are locked
		// through these objects, which stay the same.
		private object topNewsLock = new object ();
		private object liveEventsLock = new object ();

		/// <summary>
		/// Every list starts empty, so the getters return empty results until a setter stores
		/// something else.
		/// </summary>
		public InMemoryCache ()
		{
			//Default cache is max 10 entries
			cachedImages = new LRUCache<KeyValuePair<string,Object>>(10);
			cachedNewstickerData = new List<NewstickerEntry>();
			cachedTopEntries = new List<TopEntry>();
			cachedTopNews = new List<TopEntry>();
			cachedTopClips = new List<TopEntry>();
			cachedLiveEvents = new List<LiveEvent> ();
			cachedLiveCategories = new List<FilterCategory> ();
			cachedLiveEventChannels = new List<LiveEventChannel> ();
		}

		#region ICache implementation

		/// <summary>
		/// Overrides an entry from the cache.
		/// </summary>
		/// <returns>the <see cref="System.Collections.Generic.List`1"/>.</returns>
		/// <param name="newEnt">New ent.</param>
		public List<LiveEvent> UpdateLiveEvent (LiveEvent newEnt)
		{
			lock (liveEventsLock) {
				// Matches on AssetID. An event that is not already cached, or null, is dropped,
				// not appended.
				int index = cachedLiveEvents.FindIndex (x => newEnt != null && x.AssetID == newEnt.AssetID);
				if (index >= 0)
					cachedLiveEvents [index] = newEnt;
				// Returns a copy, so callers can change it without touching the cache.
				return new List<LiveEvent>(cachedLiveEvents);
			}
		}

		/// <summary>
		/// Gets the articles for category.
		/// </summary>
		/// <returns>Articles associated with a category</returns>
		/// <param name="categoryID">Category to filter by</param>
		public List<TopEntry> GetArticlesForCategory (string categoryID)
		{
			// Compares the category ID's string form with categoryID, newest PublishDate first. An
			// unknown ID yields an empty list.
			List<TopEntry> across_cat;
			lock (topNewsLock)
				across_cat = (from a in cachedTopNews
					where a.CategoryID.Equals(categoryID)
					orderby a.PublishDate descending
					select a).ToList();


			return new List<TopEntry> (across_cat);
		}

		/// <summary>
		/// Merges new articles into existing cache
		/// </summary>
		/// <param name="newArticles">Articles to be merged into the existing ones</param>
		public void MergeArticles (List<TopEntry> newArticles)
		{
			lock (topNewsLock) {
				foreach (TopEntry te in newArticles) {
					// Presence is judged by TopEntry equality, so an entry already cached is not
					// added twice.
					if (!cachedTopNews.Contains (te))
						cachedTopNews.Add (te);
				}
				// Sorting builds a new list, newest ArticlePublishedDate first. With zero or one
				// entries the list is kept as it is.
				cachedTopNews = (cachedTopNews.Count > 1) ? (from en in cachedTopNews
					orderby en.ArticlePublishedDate descending
					select en).ToList () : cachedTopNews;
			}			
		}

        public List<TopEntry> GetTopNews()
        {
            lock (topNewsLock) {
                // Ordered by ArticleCreateDate, which can differ from the ArticlePublishedDate
                // order kept by MergeArticles.
                return new List<TopEntry> ((from en in cachedTopNews
                    orderby en.ArticleCreateDate descending
                    select en).ToList ());
            }
        }

        public void SetTAC(SettingsContent tac)
        {
			this.tac = tac;
        }

		public SettingsContent GetEULA ()
		{
			return eula;
		}
	
		public void SetEULA (SettingsContent eula)
		{
			this.eula = eula;
		}
	
		public SettingsContent GetFAQ ()
		{
			return faq;
		}
	
		public void SetFAQ (SettingsContent faq)
		{
			this.faq = faq;
		}
	
		public SettingsContent GetImprint ()
		{
			return imprint;
		}
	
		public void SetImprint (SettingsContent imprint)
		{
			this.imprint = imprint;
		}
	
		public SettingsContent GetPrivacy ()
		{
			return privacy;
		}
	
		public void SetPrivacy (SettingsContent privacy)
		{
			this.privacy = privacy;
		}

		public void SetLiveEvents(List<LiveEvent> events)
		{
			lock (liveEventsLock) {
				cachedLiveEvents = events;
			}
		}

		public IList<LiveEvent> GetLiveEvents()
		{
			lock (liveEventsLock) {
				// The wrapper is a read-only view over the stored list, not a copy. Later changes
				// to that list show through it.
				return  new ReadOnlyCollection<LiveEvent>(cachedLiveEvents);
			}
		}

		public void SetLiveEventChannels(List<LiveEventChannel> channels)
		{
			lock (cachedLiveEventChannels) {
				cachedLiveEventChannels = channels;
			}
		}

		public IList<LiveEventChannel> GetLiveEventChannels()
		{
			lock (cachedLiveEventChannels) {
				return new ReadOnlyCollection<LiveEventChannel>(cachedLiveEventChannels);
			}
		}

		public void SetLiveCategories(List<FilterCategory> liveCats)
		{
			lock (cachedLiveCategories) {
				cachedLiveCategories = liveCats;
			}
		}

		public IList<FilterCategory> GetLiveCategories()
		{
			lock (cachedLiveCategories) {
				return new ReadOnlyCollection<FilterCategory> (cachedLiveCategories);
			}
		}
        #endregion
			
	}
}
