/*
 * Fetches live channels, events and single-event details through the web module and stores them in
 * the cache module. Lists are refetched only when forced or when five minutes have passed since
 * the last successful load. Each operation has a callback form plus an async wrapper that turns
 * the callback into an awaitable task. Categories are not fetched on their own: loading events
 * also writes them to the cache, and GetLiveCategories reads them back. GetSectionedEvents loads
 * events through GetLiveEvents and groups them into time sections.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Raldano.Common.Control
{
	public class LiveLoader
	{
		/// <summary>
		/// Both timestamps start as DateTime.MinValue, so the first call of each loader finds a gap
		/// of thousands of years and fetches.
		/// </summary>
		DateTime lastUpdate;
		DateTime lastUpdateChannels;

		string requestURL;
		string channelsUrl;

		/// <summary>
		/// Initializes a new instance of the <see cref="Raldano.Common.Control.LiveLoader"/> class.
		/// The constructor takes the URL to inform the LiveLoader where to request the data
		/// from. The URL will be received from the ConfigParser.
		/// </summary>
		/// <param name="url">Url.</param>
		/// <param name="channelsUrl">Channels url.</param>
		public LiveLoader(string url, string channelsUrl)
		{
			requestURL = url;
			this.channelsUrl = channelsUrl;
		}

		/// <summary>
		/// The method starts the data request process,
		/// which is asynchronous and calls the parameter action when
		/// the data is available.
		/// </summary>
		public async Task<ReadOnlyCollection<LiveEventChannel>> GetLiveEventChannelsAsync(bool force = false)
		{
			// Completes the task with whatever the callback form reports, including null on
			// failure.
			TaskCompletionSource<ReadOnlyCollection<LiveEventChannel>> sourceLiveChannels = new TaskCompletionSource<ReadOnlyCollection<LiveEventChannel>>();
			GetLiveEventChannels((ReadOnlyCollection<LiveEventChannel> eventsList) => {
				sourceLiveChannels.SetResult(eventsList);
			}, force);
			return await sourceLiveChannels.Task;
		}
		public void GetLiveEventChannels(Action<ReadOnlyCollection<LiveEventChannel>> callback, bool force = false)
		{

			// For example, a success 3 minutes ago gives 3 < 5, so the cached list is used; 5 or
			// more minutes, or force, triggers a fetch.
			TimeSpan dateDiff = DateTime.Now.Subtract (lastUpdateChannels);

			//only update data every 5 minutes
			if (dateDiff.TotalMinutes >= 5 || force) {
				AppLogic.Instance.GetModule<WebRequestorNew> (AppLogic.MODULE.WEB).BeginLoadStringFromURL (channelsUrl, (string result) => {
					// A failed or empty download leaves lastUpdateChannels untouched, so the next
					// call tries again.
					if (result == null || result.Length == 0) {
						callback.Invoke (null);
						return;
					}

					LivePlannerChannelsParser parser = new LivePlannerChannelsParser (result);
					List<LiveEventChannel> list = parser.Parse ();

					if(list.Count == 0){
						callback.Invoke(null);
						return;
					}

					// Stamped only after a non-empty parse; an empty list returns null above and
					// keeps the old stamp.
					this.lastUpdateChannels = DateTime.Now;
					//we always cache the result

					AppLogic.Instance.GetModule<ICache> (AppLogic.MODULE.CACHE).SetLiveEventChannels (list);

					callback.Invoke (new ReadOnlyCollection<LiveEventChannel> (list));
				});
			} else {
				//just return the cached result
				IList<LiveEventChannel> cachedChannels = AppLogic.Instance.GetModule<ICache>(AppLogic.MODULE.CACHE).GetLiveEventChannels();
				// This branch calls back synchronously, before the method returns.
				callback.Invoke(new ReadOnlyCollection<LiveEventChannel>(cachedChannels));
			}
		}

		public async Task<ReadOnlyCollection<LiveEvent>> GetLiveEventsAsync(bool force = false)
		{
			TaskCompletionSource<ReadOnlyCollection<LiveEvent>> sourceLiveEvents = new TaskCompletionSource<ReadOnlyCollection<LiveEvent>>();
			GetLiveEvents((ReadOnlyCollection<LiveEvent> eventsList) => {
				sourceLiveEvents.SetResult(eventsList);
			}, force);
			return await sourceLiveEvents.Task;
		}

		public void GetLiveEvents(Action<ReadOnlyCollection<LiveEvent>> callback, bool force = false)
		{
			
			TimeSpan dateDiff = DateTime.Now.Subtract (lastUpdate);

			//only update data every 5 minutes
			if (dateDiff.TotalMinutes >= 5 || force) {
				// The handler is async because the event parser is awaited inside it.
				AppLogic.Instance.GetModule<WebRequestorNew> (AppLogic.MODULE.WEB).BeginLoadStringFromURL (requestURL, async (string result) => {
					if (result == null || result.Length == 0) {
						callback.Invoke (null);
						return;
					}

					// Parse errors are logged and reported as null, and lastUpdate stays
					// unchanged.
					try {

						LivePlannerParser parser = new LivePlannerParser (result, false);

						List<LiveEvent> list = await parser.ParseJsonAsync();
						List<FilterCategory> categories = parser.GetCategories();

						// Prepends a catch-all category with a null Id; GetSectionedEvents treats
						// a null Id as no category filter.
						categories.Insert(0, new FilterCategory() {Name = "Alle Live-Events", Id = null});
										
						// Unlike channels, an empty event list still counts as success and is
						// cached.
						this.lastUpdate = DateTime.Now;
						//we always cache the result
						AppLogic.Instance.GetModule<ICache> (AppLogic.MODULE.CACHE).SetLiveEvents (list);
						AppLogic.Instance.GetModule<ICache> (AppLogic.MODULE.CACHE).SetLiveCategories (categories);

						callback.Invoke (new ReadOnlyCollection<LiveEvent> (list));
						
					} catch (Exception e) {
						Console.Error.WriteLineAsync(e.StackTrace);
						callback.Invoke(null);
					}
				});
			} else {
				//just return the cached result
				IList<LiveEvent> cachedEvents = AppLogic.Instance.GetModule<ICache>(AppLogic.MODULE.CACHE).GetLiveEvents();
				callback.Invoke(new ReadOnlyCollection<LiveEvent>(cachedEvents));
			}
		}

		public async Task<ReadOnlyCollection<FilterCategory>> GetLiveCategoriesAsync()
		{
			TaskCompletionSource<ReadOnlyCollection<FilterCategory>> sourceLiveFilterCats = new TaskCompletionSource<ReadOnlyCollection<FilterCategory>>();
			GetLiveCategories((ReadOnlyCollection<FilterCategory> filterList) => {
				sourceLiveFilterCats.SetResult(filterList);
			});
			return await sourceLiveFilterCats.Task;
		}

		public void GetLiveCategories(Action<ReadOnlyCollection<FilterCategory>> callback)
		{
			IList<FilterCategory> list = AppLogic.Instance.GetModule<ICache> (AppLogic.MODULE.CACHE).GetLiveCategories ();
			// An empty category cache triggers an unforced event load, which fills the category
			// cache as a side effect when it fetches. Within five minutes of the last load, it
			// returns cached events without fetching.
			if (list.Count == 0) {
				GetLiveEvents ((ReadOnlyCollection<LiveEvent> events) => {
					if(events == null || events.Count == 0)
					{
						callback.Invoke(null);
						return;
					}
					// Re-reads the cache, which a fetch in GetLiveEvents writes categories into.
					callback.Invoke (new ReadOnlyCollection<FilterCategory> (AppLogic.Instance.GetModule<ICache> (AppLogic.MODULE.CACHE).GetLiveCategories ()));
				}, false);
			} else {
				callback.Invoke (new ReadOnlyCollection<FilterCategory> (list));
			}
		}

		/// <param name="assetId">Asset id.</param>
		/// 
		/// Request details for one event only. This allows less loading time.
		public async Task<LiveEvent> LoadDetailsForArticleAsync(int assetId)
		{
			TaskCompletionSource<LiveEvent> sourceLiveEvents = new TaskCompletionSource<LiveEvent>();
			LoadDetailsForArticle (assetId, (LiveEvent liveEvent) => {
				sourceLiveEvents.SetResult(liveEvent);
			});
			return await sourceLiveEvents.Task;
		}

		public void LoadDetailsForArticle(int articleID, Action<LiveEvent> callback)
		{
			// The configured details URL is a format string whose {0} receives the article id.
			string url = string.Format (AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).GetLiveDetailsUrl(), articleID);

			AppLogic.Instance.GetModule<WebRequestorNew>(AppLogic.MODULE.WEB).BeginLoadStringFromURL(url, (string response) => {
				if(response == null || response.Length == 0) {	
					callback.Invoke(null);
					return;
				}

				LivePlannerParser parser = new LivePlannerParser(response, true);
				// FirstOrDefault gives null when the response yields no event, and that null is
				// passed on unchanged.
				LiveEvent liveEvent = parser.Parse().FirstOrDefault();
				AppLogic.Instance.GetModule<ICache>(AppLogic.MODULE.CACHE).UpdateLiveEvent(liveEvent);
				callback.Invoke(liveEvent);
			});
		}

		public async Task<ReadOnlyCollection<LiveEventSection>> GetSectionedEventsAsync(bool force = false, LiveEventSection.TYPE timeFilter = LiveEventSection.TYPE.ALL, FilterCategory catFilter = null)
		{
			TaskCompletionSource<ReadOnlyCollection<LiveEventSection>> sourceLiveEvents = new TaskCompletionSource<ReadOnlyCollection<LiveEventSection>>();
			GetSectionedEvents((ReadOnlyCollection<LiveEventSection> eventsList) => {
				sourceLiveEvents.SetResult(eventsList);
			}, force, timeFilter, catFilter);
			return await sourceLiveEvents.Task;
		}

		public void GetSectionedEvents(Action<ReadOnlyCollection<LiveEventSection>> callback, bool force = false, LiveEventSection.TYPE timeFilter = LiveEventSection.TYPE.ALL, FilterCategory catFilter = null)
		{


			// Runs once events arrive and closes over callback, timeFilter and catFilter.
			Action<ReadOnlyCollection<LiveEvent>> eventsLoaded = (ReadOnlyCollection<LiveEvent> events) => {

				if(events == null || events.Count == 0) {
					callback.Invoke(null);
					return;
				}

				List<LiveEventSection> sectionedEvents = new List<LiveEventSection>();

				List<LiveEvent> nowEvents = new List<LiveEvent>();
				List<LiveEvent> todayEvents = new List<LiveEvent>();
				List<LiveEvent> thisWeekEvents = new List<LiveEvent>();
				List<LiveEvent> nextWeekEvents = new List<LiveEvent>();

				DateTime now = DateTime.Now;

				// tomorrow is the midnight that starts the next day; nextWeek is seven days after
				// what StartOfWeek returns for Monday.
				DateTime tomorrow = DateTime.Now.Date.AddDays(1);
				DateTime nextWeek = DateTime.Now.StartOfWeek(DayOfWeek.Monday).AddDays(7);

				// filter out categories and sections for dates
				foreach(LiveEvent e in events) {
					// A null filter or a null Id, such as the prepended catch-all category, keeps
					// every event.
					if(catFilter != null && catFilter.Id != null) {
						if(e.CategoryID != catFilter.Id)
							continue;
					}

					// The checks run in this order, so a started event always goes to now, and the
					// later bounds are tested before the earlier ones. For example, an event an
					// hour ago goes to now, one tonight to today, one tomorrow to this week if
					// before nextWeek, and anything from nextWeek on to the last bucket.
					if(e.StartDate <= now) {
						nowEvents.Add(e);
					} else if(e.StartDate >= nextWeek) {
						nextWeekEvents.Add(e);
					} else if(e.StartDate >= tomorrow) {
						thisWeekEvents.Add(e);
					} else {
						todayEvents.Add(e);
					}
				}

				// Only non-empty buckets become sections, and ALL keeps each of them in now,
				// today, week, month order.
				if(nowEvents.Count > 0) {
					if(timeFilter == LiveEventSection.TYPE.ALL || timeFilter == LiveEventSection.TYPE.NOW) {
						sectionedEvents.Add(new LiveEventSection(now, new ReadOnlyCollection<LiveEvent>(nowEvents), AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelNow"), LiveEventSection.TYPE.NOW));
					}
				}

				if(todayEvents.Count > 0) {
					if(timeFilter == LiveEventSection.TYPE.ALL || timeFilter == LiveEventSection.TYPE.TODAY) {
						sectionedEvents.Add(new LiveEventSection(now.Date, new ReadOnlyCollection<LiveEvent>(todayEvents), string.Format("{0}, {1:dd.MM.yyyy}", AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelToday"), now.Date), LiveEventSection.TYPE.TODAY));
					}
				}

				if(thisWeekEvents.Count > 0) {
					if(timeFilter == LiveEventSection.TYPE.ALL || timeFilter == LiveEventSection.TYPE.THIS_WEEK) {
						sectionedEvents.Add(new LiveEventSection(tomorrow, new ReadOnlyCollection<LiveEvent>(thisWeekEvents), AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelWeek"), LiveEventSection.TYPE.THIS_WEEK));
					}
				}

				if(nextWeekEvents.Count > 0) {
					// This bucket holds every event from nextWeek on, with no upper date, under
					// the THIS_MONTH type and the labelMonth text.
					if(timeFilter == LiveEventSection.TYPE.ALL || timeFilter == LiveEventSection.TYPE.THIS_MONTH) {
						sectionedEvents.Add(new LiveEventSection(nextWeek, new ReadOnlyCollection<LiveEvent>(nextWeekEvents), AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelMonth"), LiveEventSection.TYPE.THIS_MONTH));
					}
				}

				// An empty collection, not null, comes back when the filters drop every event;
				// null means no events were loaded.
				callback.Invoke(new ReadOnlyCollection<LiveEventSection>(sectionedEvents));

			};

			// start loading events
			GetLiveEvents(eventsLoaded, force);
		}
	}
}
