/*
 * Wraps a remote search service for bars, hotels and similar places. It loads its endpoint
 * templates from a plist config once, trying the remote copy first, then a cached file, then a
 * bundled asset, and serves area searches, place details, clubs, autocomplete and single
 * bookmarked items from them. An area search sends one request per selected place type and caps
 * each type at its share of 25 results. It merges those results with the previous search, removes
 * duplicates by ID, tops the list up from leftovers and moves apart places that share a spot.
 * Concurrent area searches are coalesced so that only the latest queued one runs. Details, simple
 * search and clubs run through a factory that starts one task at a time, and details and simple
 * search keep a single-entry cache for five minutes; the Dummy methods read bundled JSON files
 * instead.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Json;
using System.Collections;
using System.Threading;
using System.Collections.Generic;
using System.Threading.Tasks;

using RenteTor;
using Raldano.Common;
using MoreLinq;
using Newtonsoft.Json;
using System.Web;
using Raldano.Common.Control;
using System.Globalization;
using System.Threading.Tasks.Schedulers;
using System.Collections.Concurrent;
using System.Text.RegularExpressions;

namespace RenteTor
{
	public class RenteTorAPI
	{
		/// <summary>
		/// Remote config read first by GetUrlAsync; the loaded text is also written to
		/// config_cached.xml in the documents folder as a fallback for later runs.
		/// </summary>
		private const String URL = "https://config.example/app/config.plist";

		private static RenteTorAPI instance;

		/// <summary>
		/// Together with lastPoiType, lastPoiRegion and lastClubFilter this forms the key of the
		/// five-minute area-search cache. It holds DateTime.MinValue until the first search
		/// finishes, so the first call always fetches.
		/// </summary>
		private DateTime lastPoiTimeStamp;

		private POI.TYPE lastPoiType;
		private GeoRegion lastPoiRegion;
		private String lastClubFilter;

		/// <summary>
		/// Key of the single-entry details cache, checked together with lastDetailId in
		/// DetailsRESTAsync.
		/// </summary>
		private DateTime lastDetailsTimeStamp;
		private String lastDetailId;

		/// <summary>
		/// Age of OldSearchResult; simple search refetches once this is more than five minutes old.
		/// </summary>
		private DateTime lastTermSearchTimeStamp;

		/// <summary>
		/// Fixed-point format with nine decimals, used with the invariant culture so the separator
		/// is always a dot, e.g. 48.1 becomes "48.100000000".
		/// </summary>
		const String LAT_LONG_FORMAT = "N9";
		/// <summary>
		/// Overall cap on area-search results; each type's cap is a share of this value taken from
		/// GetPurePercentage.
		/// </summary>
		const int MAX_RESULTS_OVERALL = 25;

		/// <summary>
		/// The last fetched details. They are handed back while the same id is asked for again
		/// within five minutes, and DetailsAsync edits this object in place.
		/// </summary>
		private HotelDetails CachedHotelDetails { get; set; }

		/// <summary>
		/// Its scheduler runs at most one queued task at a time. StartNew with an async lambda
		/// returns a task of a task, which is why the callers write await await.
		/// </summary>
		private TaskFactory taskFact = new TaskFactory(new LimitedConcurrencyLevelTaskScheduler(1));

		/// <summary>
		/// Result of the last area search. The next search filters it to seed its per-type merge,
		/// and each caller gets it back on a cache hit.
		/// </summary>
		private IList<POI> CachedPois { get; set; }

		/// <summary>
		/// Parsed once from the bundled Search.json on the first SearchDummy call and filtered on
		/// every call after that.
		/// </summary>
		private IList<POI> CachedDummyPois { get; set; }

		public static RenteTorAPI Instance
		{
			get
			{
				// Created on first access; later reads return the same object, so all the caches
				// below are shared by all callers.
				if (instance == null)
				{
					return instance = new RenteTorAPI();
				}
				return instance;
			}
		}

		// Thread Safety
		private LimitedConcurrencyLevelTaskScheduler searchScheduler = new LimitedConcurrencyLevelTaskScheduler(1);
		/// <summary>
		/// Lets only one GetUrlAsync caller load the config at a time. Callers that wait behind the
		/// first one find CachedUrls already set.
		/// </summary>
		SemaphoreSlim urlsMutex = new SemaphoreSlim(1);
		/// <summary>
		/// Search tasks that were created but not yet started. Only the last one added is ever
		/// started.
		/// </summary>
		List<Task> waitingRequest = new List<Task>();
		/// <summary>
		/// Used in two ways: WaitAsync lets one SearchRESTAsync caller at a time past the gate, and
		/// the lock statements use the same object to guard waitingRequest.
		/// </summary>
		SemaphoreSlim mutex = new SemaphoreSlim(1);
		/// <summary>
		/// Completed by the running search body. A new one is made for each started search, and the
		/// gate means only one caller awaits it at a time.
		/// </summary>
		TaskCompletionSource<IList<POI>> resultSource;
		int reqNr;

		public RenteTorAPI()
		{
		}

		public async Task<IList<POI>> SearchAsync(GeoRegion searchRegion, POI.TYPE types, String clubFilter = null, Action<IList<POI>> updateHandler = null)
		{
			return await SearchRESTAsync(searchRegion, types, clubFilter, updateHandler);
		}

		/// <summary>
		/// Null-tolerant equality used for the club filter in the cache key: two nulls count as
		/// equal, and a single null is unequal to any value.
		/// </summary>
		private static Boolean IsEqual(Object o1, Object o2)
		{
			if (o1 == o2)
			{
				return true;
			}
			if (o1 == null || o2 == null)
			{
				return false;
			}
			return o1.Equals(o2);
		}

		/// <summary>
		/// Share of MAX_RESULTS_OVERALL given to one type within a type combination, plus the count
		/// of types in that combination.
		/// </summary>
		private struct PercentageNumber
		{
			public Int32 number;
			public float percent;

			public PercentageNumber(Int32 number, float percent)
			{
				this.number = number;
				this.percent = percent;
			}
		}

		/// <summary>
		/// Looks up how much of the 25-result cap the single type gets within the combination
		/// types. For example, ALL with HOTEL gives 0.18, and the caller computes (int)(0.18 * 25)
		/// = 4 results. A single type, or any combination not listed here, falls to the last branch
		/// and gets the whole cap.
		/// </summary>
		private static PercentageNumber GetPurePercentage(POI.TYPE types, POI.TYPE type)
		{
			float percent = -1;
			int number = -1;

			// only two entries:
			if (types == (POI.TYPE.BAR | POI.TYPE.THREE_D_BAR) || types == (POI.TYPE.BAR | POI.TYPE.HOTEL))
			{
				// single number prob. one
				if ((types & type) == POI.TYPE.BAR)
				{
					percent = 0.8f;
				}
				else
				{
					percent = 0.2f;
				}
				number = 2;
			}
			else if (types == (POI.TYPE.HOTEL | POI.TYPE.HOTELBAR))
			{
				// single number prob. one
				if ((types & type) == POI.TYPE.HOTELBAR)
				{
					percent = 0.6f;
				}
				else
				{
					percent = 0.4f;
				}
				number = 2;
			}
			else if (types == (POI.TYPE.BAR | POI.TYPE.HOTELBAR))
			{
				// single number prob. one
				if ((types & type) == POI.TYPE.BAR)
				{
					percent = 0.7f;
				}
				else
				{
					percent = 0.3f;
				}
			}
			else if (types == (POI.TYPE.HOTELBAR | POI.TYPE.THREE_D_BAR) || types == (POI.TYPE.HOTEL | POI.TYPE.THREE_D_BAR))
			{
				// single number prob. one
				if ((types & type) == POI.TYPE.THREE_D_BAR)
				{
					percent = 0.4f;
				}
				else
				{
					percent = 0.6f;
				}
				number = 2;
			}
			else if (types == (POI.TYPE.BAR | POI.TYPE.HOTELBAR | POI.TYPE.THREE_D_BAR) || types == (POI.TYPE.BAR | POI.TYPE.HOTEL | POI.TYPE.THREE_D_BAR))
			{
				if ((types & type) == POI.TYPE.BAR)
				{
					percent = 0.6f;
				}
				else if ((types & type) == POI.TYPE.THREE_D_BAR)
				{
					percent = 0.1f;
				}
				else
				{
					percent = 0.3f;
				}
				number = 3;
			}
			else if (types == (POI.TYPE.BAR | POI.TYPE.HOTEL | POI.TYPE.HOTELBAR))
			{
				if ((types & type) == POI.TYPE.BAR)
				{
					percent = 0.6f;
				}
				else if ((types & type) == POI.TYPE.HOTELBAR)
				{
					percent = 0.2f;
				}
				else
				{
					percent = 0.2f;
				}
				number = 3;
			}
			else if (types == (POI.TYPE.HOTEL | POI.TYPE.HOTELBAR | POI.TYPE.THREE_D_BAR))
			{
				if ((types & type) == POI.TYPE.THREE_D_BAR)
				{
					percent = 0.1f;
				}
				else if ((types & type) == POI.TYPE.HOTELBAR)
				{
					percent = 0.1f;
				}
				else
				{
					percent = 0.8f;
				}
				number = 3;
			}
			else if (types == POI.TYPE.ALL)
			{
				// For ALL the four shares add up to 1.0: 0.6 + 0.04 + 0.18 + 0.18.
				if ((types & type) == POI.TYPE.BAR)
				{
					percent = 0.6f;
				}
				else if ((types & type) == POI.TYPE.THREE_D_BAR)
				{
					percent = 0.04f;
				}
				else if ((types & type) == POI.TYPE.HOTELBAR)
				{
					percent = 0.18f;
				}
				else
				{
					percent = 0.18f;
				}
				number = 4;
			}
			else
			{
				// A single type gets the full cap of 25.
				number = 1;
				percent = 1;
			}
			return new PercentageNumber(number, percent);
		}

		/// <summary>
		/// Splits a flag combination into its single flags in the order Enum.GetValues returns
		/// them, which is by value. NONE is skipped. For example, BAR | HOTEL yields those two
		/// flags, and the search then sends one request for each.
		/// </summary>
		private static POI.TYPE[] GetPoiValue(POI.TYPE types)
		{
			POI.TYPE[] typeValues = (POI.TYPE[])Enum.GetValues(typeof(POI.TYPE));
			List<POI.TYPE> calculatedTypes = new List<POI.TYPE>();

			foreach (POI.TYPE type in typeValues)
			{
				// equals check prob not necessary but can not hurt
				if (!type.Equals(POI.TYPE.NONE) && types.HasFlag(type))
				{
					calculatedTypes.Add(type);
				}
			}
			// HasFlag(ALL) is true when every bit is set, so ALL lands in the list next to its
			// parts and must be taken out, or a combined request would be sent as well.
			calculatedTypes.Remove(POI.TYPE.ALL);
			return calculatedTypes.ToArray();
		}

		private Urls CachedUrls { get; set; }

		/// <summary>
		/// Endpoint templates read from the config. The search, details and bookmark URLs are
		/// composite format strings whose placeholders are filled through string.Format by the
		/// methods below.
		/// </summary>
		public class Urls
		{

			public string SearchApiUrl { get; set; }

			public string SearchApiDetailsUrl { get; set; }

			public string SearchApiClubsUrl { get; set; }

			public string SearchApiBookmarksUrl { get; set; }

			public string SimpleSearchUrl { get; set; }

			public string ShareRedirectUrl { get; set; }
		}

		/// <summary>
		/// Prefers the copy cached in the documents folder and falls back to the bundled asset
		/// under defaultId.
		/// </summary>
		private String GetCachedOrDefaultFile(String id, String defaultId)
		{
			String cachedFile = GetCachedFilePath(id);
			if (File.Exists(cachedFile))
			{
				return cachedFile;
			}
			else
			{
				return GetLocalDefaultFile(defaultId);
			}
		}

		public String GetDefaultFile(String id)
		{
			return GetLocalDefaultFile(id);
		}

		public String GetLocalDefaultFile(String id)
		{
			// Builds an Android asset URI, which LoadStringFromURLAsync is given like any other
			// URL.
			return "file:///android_asset/" + string.Format(id);
		}

		private String GetCachedFilePath(String id)
		{
			return System.IO.Path.Combine(AppLogic.PathToMyDocuments(), string.Format(id));
		}

		/// <summary>
		/// Returns the parsed endpoint set, loading it at most once while loading succeeds. If
		/// neither the remote config nor any local file yields text, CachedUrls stays null, callers
		/// get null, and the next call tries again.
		/// </summary>
		public async Task<Urls> GetUrlAsync()
		{
			await urlsMutex.WaitAsync();
			try
			{
				if (CachedUrls == null)
				{
					// Fetches the remote config and writes it to the cache path. A null or empty
					// answer triggers the local fallback below.
					String fromCachedUrl = await AppLogic.Instance.GetModule<WebRequestorNew>(AppLogic.MODULE.WEB).LoadStringFromUrlAndWriteToCacheAsync(URL, GetCachedFilePath("config_cached.xml"));
					if (fromCachedUrl == null || fromCachedUrl.Equals(""))
					{
						// The local fallback reads the cached copy from an earlier run if one
						// exists, and otherwise the bundled config.xml.
						fromCachedUrl = await AppLogic.Instance.GetModule<WebRequestorNew>(AppLogic.MODULE.WEB).LoadStringFromURLAsync(GetCachedOrDefaultFile("config_cached.xml", "config.xml"));
					}
					if (fromCachedUrl != null)
					{
						PlistParser parser = new PlistParser(fromCachedUrl);
						CachedUrls = new Urls
						{
							SearchApiUrl = parser.GetString("searchApiUrl"),
							SearchApiDetailsUrl = parser.GetString("searchApiDetailsUrl"),
							SearchApiClubsUrl = parser.GetString("searchApiClubsUrl"),
							SearchApiBookmarksUrl = parser.GetString("searchApiBookmarksUrl"),
							SimpleSearchUrl = parser.GetString("simpleSearchUrl"),
							ShareRedirectUrl = parser.GetString("shareRedirectUrl")
						};
					}
				}
				return CachedUrls;
			}
			finally
			{
				// Released in finally so that a failed load does not block every later caller.
				urlsMutex.Release();
			}
		}

		/// <summary>
		/// Runs the area search for the given region, types and club filter, or answers from the
		/// cache. Returns null to callers whose request was replaced by a newer one before it
		/// started.
		/// </summary>
		public async Task<IList<POI>> SearchRESTAsync(GeoRegion searchRegion, POI.TYPE types, String clubFilter, Action<IList<POI>> updateHandler = null)
		{
			// The lambda is async, so the Task constructor runs it as a fire-and-forget action
			// that counts as finished at its first await. Completion is therefore signalled
			// through resultSource, not through this task.
			Task myTask = new Task(async () =>
			{
				try
				{
					// A cache hit needs all four conditions: the last search is at most five
					// minutes old and has the same types, region and filter. On the first call the
					// time test fails first, so the null lastPoiRegion is never dereferenced.
					if (!(DateTime.Now.Subtract(lastPoiTimeStamp).TotalMinutes <= 5d && lastPoiType == types && lastPoiRegion.Equals(searchRegion) && IsEqual(lastClubFilter, clubFilter)))
					{

						Urls urls = await GetUrlAsync();
						String url = urls.SearchApiUrl;
						POI.TYPE[] currentTypes = GetPoiValue(types);
						List<POI> rawPois = new List<POI>();
						List<POI> fromCachePois;
						if (CachedPois != null)
						{
							// Places from the last search that lie inside the new region and whose
							// club contains the filter, ignoring case. They are carried over so
							// that a small pan keeps already shown places.
							fromCachePois = CachedPois.Where(poi => searchRegion.Contains(poi.Coordinate) && (clubFilter == null || poi.Club.ToLower().Contains(clubFilter.ToLower()))).ToList();
						}
						else
						{
							fromCachePois = new List<POI>();
						}

						// cross overs
						Dictionary<POI.TYPE, IList<POI>> notAddedPois = new Dictionary<POI.TYPE, IList<POI>>();
						// One request per single type, so each type fills its own share of the
						// cap.
						foreach (POI.TYPE currentType in currentTypes)
						{
							// Fills the template with the four corner coordinates, one True/False
							// flag for each of the four types (only the current type is True), and
							// the club filter URL-encoded as ISO-8859-1, or an empty string when
							// there is no filter.
							String currentRawPoisStr = string.Format(url, searchRegion.TopLeft.Lat.ToString(LAT_LONG_FORMAT, CultureInfo.InvariantCulture), searchRegion.TopLeft.Lon.ToString(LAT_LONG_FORMAT, CultureInfo.InvariantCulture), searchRegion.BottomRight.Lat.ToString(LAT_LONG_FORMAT, CultureInfo.InvariantCulture), searchRegion.BottomRight.Lon.ToString(LAT_LONG_FORMAT, CultureInfo.InvariantCulture), (currentType & POI.TYPE.BAR) == POI.TYPE.BAR, (currentType & POI.TYPE.THREE_D_BAR) == POI.TYPE.THREE_D_BAR, (currentType & POI.TYPE.HOTEL) == POI.TYPE.HOTEL, (currentType & POI.TYPE.HOTELBAR) == POI.TYPE.HOTELBAR, HttpUtility.UrlEncode(clubFilter == null ? "" : clubFilter, Encoding.GetEncoding("iso-8859-1")));

							String queryResults = await AppLogic.Instance.GetModule<WebRequestorNew>(AppLogic.MODULE.WEB).LoadStringFromURLAsync(currentRawPoisStr);
							if (queryResults != null)
							{

								PercentageNumber percentageOfMax = GetPurePercentage(types, currentType);
								// For example, types = BAR | HOTEL with currentType HOTEL gives a
								// share of 0.2, so (int)(0.2 * 25) = 5 places of this type at
								// most.
								int maxCurrentResult = (int)(percentageOfMax.percent * MAX_RESULTS_OVERALL);
								List<POI> inBoundaryFilteredPois = fromCachePois.Where(poi => poi.PioType.HasFlag(currentType)).ToList();
								List<POI> tempOverallCachePois = inBoundaryFilteredPois.ToList();

								// One percent of the region's latitude span. Two places of this
								// type closer together in latitude than this are treated as one
								// spot in the merge below.
								double latDiff = (searchRegion.BottomRight.Lat - searchRegion.TopLeft.Lat) * 0.01;
								IList<POI> poisPerType = null;
								try
								{
									// A response that cannot be parsed counts as no results for
									// this type, and the other types still go ahead.
									poisPerType = JsonConvert.DeserializeObject<IList<POI>>(queryResults, new JsonSerializerSettings
									{
										MissingMemberHandling = MissingMemberHandling.Ignore
									});
								}
								catch (Exception e)
								{
									Console.WriteLine(e.StackTrace);
									poisPerType = new List<POI>();
								}
								List<POI> currentAll = poisPerType.Take(maxCurrentResult).ToList();
								// True when the new region lies strictly inside the last one. In
								// that case the fresh capped results are merged into the
								// carried-over places; otherwise the carried-over places are
								// merged into the fresh capped results.
								bool boundaryRestriction = lastPoiRegion != null && lastPoiRegion.ContainsStrict(searchRegion);
								List<POI> relevantPois = boundaryRestriction ? currentAll : tempOverallCachePois;
								tempOverallCachePois = boundaryRestriction ? tempOverallCachePois : currentAll;
								// Candidates kept back for FillUp. With the restriction, all fresh
								// results; otherwise the carried-over places, or, when there are
								// none, the fresh results beyond the cap.
								List<POI> overlapList = boundaryRestriction ? poisPerType.ToList() : inBoundaryFilteredPois.Count == 0 ? poisPerType.Skip(maxCurrentResult).ToList() : inBoundaryFilteredPois;
								relevantPois.ForEach(poi =>
								{
									if (!tempOverallCachePois.Contains(poi))
									{
										// new differnt poi so if new place
										// also different, if new place is same
										// it overwrites the old with higher prio!
										// check for distance another evtl. other type is close
										if (!(tempOverallCachePois.Count >= maxCurrentResult || tempOverallCachePois.FirstOrDefault(poi2 => Math.Abs(poi.Coordinate.Lat - poi2.Coordinate.Lat) < latDiff) != null))
										{
											tempOverallCachePois.Add(poi);
											overlapList.Remove(poi);
										}
									}
									else
									{
										// Already present by POI equality, so it is no longer a
										// leftover.
										overlapList.Remove(poi);
									}
								}
									);

								rawPois.AddRange(tempOverallCachePois);
								if (overlapList.Count > 0)
								{
									notAddedPois [currentType] = overlapList;
								}

								// UI will be build iterative ...
								if (updateHandler != null)
								{
									// Sends the partial list after each type so the UI can build
									// up step by step. The copy drops IDs that the previous search
									// had under another type, and rawPois is not changed.
									updateHandler(ElimDuplicatesHigherPrioCopy(rawPois, CachedPois));
								}
							}
						}
						// Has to run before the fill-up count, because removing duplicates can
						// lower rawPois below 25 again.
						ElimDuplicatesHigherPrio(rawPois);
						if (rawPois.Count < MAX_RESULTS_OVERALL && notAddedPois.Count > 0)
						{
							// Each round removes exhausted keys from notAddedPois. Every round adds
							// at least one item, so the loop ends.
							while (rawPois.Count < MAX_RESULTS_OVERALL && notAddedPois.Count > 0)
							{
								// Leftovers are shared out by type share until 25 places are
								// reached or no leftovers remain.
								notAddedPois = FillUp(rawPois, notAddedPois, types, MAX_RESULTS_OVERALL - rawPois.Count);
							}
						}

						// keep at least one of the same coordinates different
						for (Int32 i = 0; i < rawPois.Count; i++)
						{
							POI currentPoi = rawPois [i];
							for (Int32 j = i + 1; j < rawPois.Count; j++)
							{
								POI nextPoi = rawPois [j];
								// Places at most 0.005 km (5 m) apart count as the same spot. The
								// earlier one of the pair is moved, once for each later place that
								// is this close to it.
								Double distance = currentPoi.Coordinate.Distance(nextPoi.Coordinate, GeoCoordinate.UNIT.KM);
								if (distance <= 0.005)
								{
									currentPoi.Coordinate = currentPoi.Coordinate.CalculateDerivedPosition(5, 45);
								}
							}
						}


						// The cache is only committed on a full run, so a search that throws
						// leaves the previous cache and key in place.
						CachedPois = rawPois;
						lastPoiTimeStamp = DateTime.Now;
						lastPoiRegion = searchRegion;
						lastPoiType = types;
						lastClubFilter = clubFilter;
					}

					// On a cache hit this hands back the list from the earlier search unchanged.
					resultSource.SetResult(CachedPois);
				}
				catch (Exception e)
				{
					// A failed search answers null, as a dropped one does, so its caller gets an answer
					// and the next search can start.
					Console.WriteLine(e.StackTrace);
					resultSource.SetResult(null);
				}

			});
			// Queues this request before waiting at the gate, so a caller that is still waiting
			// can see that a newer request has arrived.
			lock (mutex)
			{
				reqNr++;
				waitingRequest.Add(myTask);
			}
			// Waiting callers pass one at a time. Each one checks whether it is still the newest
			// request only after the search ahead of it has finished.
			await mutex.WaitAsync();
			try
			{
				Task task = null;
				lock (mutex)
				{
					// Requests that queued while a search was running are dropped, and only the
					// latest one runs, when its own caller gets here. The callers of dropped
					// requests get null back.
					if (waitingRequest.LastOrDefault() == myTask)
					{
						task = myTask;
						waitingRequest.Clear();
					}
				}

				if (task != null)
				{
					// A fresh completion source for each started search. The task body sets it at
					// its end, so the await below resumes with CachedPois, or null when it failed.
					resultSource = new TaskCompletionSource<IList<POI>>();
					task.Start(searchScheduler);
					return await resultSource.Task;
				}
				// This request was replaced by a newer one, or the queue was cleared by a newer
				// caller that already ran.
				return null;
			}
			finally
			{
				mutex.Release();
			}
		}

		/// <summary>
		/// Removes, in place, places that share an ID but differ in type, keeping the one that is
		/// not a plain BAR or HOTEL. For example, [X as HOTEL, Y, X as HOTELBAR] becomes [Y, X as
		/// HOTELBAR].
		/// </summary>
		private List<POI> ElimDuplicatesHigherPrio(List<POI> pois)
		{
			for (Int32 i = 0; i < pois.Count; i++)
			{
				var currentPoi = pois [i];
				for (Int32 j = i + 1; j < pois.Count; j++)
				{
					var nextPoi = pois [j];
					if (String.Equals(currentPoi.ID, nextPoi.ID) && currentPoi.PioType != nextPoi.PioType)
					{
						// if prio hotel or bar, and take another poi
						if (currentPoi.PioType == POI.TYPE.BAR ||
						    currentPoi.PioType == POI.TYPE.HOTEL)
						{
							pois.Remove(currentPoi);
							// Stepping i back makes the loop look at the element that slid into
							// the freed slot.
							i--;
							break;
						}
						pois.Remove(nextPoi);
						break;
					}
				}
			}
			return pois;
		}

		// elimination for the cached results for UI use only
		private List<POI> ElimDuplicatesHigherPrioCopy(IList<POI> rawPois, IList<POI> oldPois)
		{
			var _rawPois = rawPois.ToList();
			if (oldPois != null)
			{
				for (Int32 i = 0; i < _rawPois.Count; i++)
				{
					POI currentRawPoi = _rawPois[i];
					for (Int32 j = 0; j < oldPois.Count; j++)
					{
						POI oldPoi = oldPois [j];
						if (String.Equals(currentRawPoi.ID, oldPoi.ID) && currentRawPoi.PioType != oldPoi.PioType)
						{
							// Any place whose ID the previous search returned under another type
							// is left out of the interim list.
							_rawPois.Remove(currentRawPoi);
							i--;
							break;
						}
					}
				}
			}
			return _rawPois;
		}

		/// <summary>
		/// Shares out missingNumberOfPois among the remaining types in proportion to their shares,
		/// scaled to add up to 1. For example, with ALL, missing 10, and BAR and HOTEL left: factor
		/// = 1/0.78, so BAR takes (int)7.69 = 7 and HOTEL takes 2. Each type takes at least 1, but
		/// never more than are still missing.
		/// </summary>
		private Dictionary<POI.TYPE, IList<POI>> FillUp(List<POI> tempCache, Dictionary<POI.TYPE, IList<POI>> overlapsDict, POI.TYPE types, int missingNumberOfPois)
		{
			// The keys are copied because entries are replaced or removed inside the loop below.
			List<POI.TYPE> keys = overlapsDict.Keys.ToList();
			// The number already added this round is tempCache.Count - startCount; it limits each
			// later key to what is still missing.
			int startCount = tempCache.Count;
			float percentage = 0;
			foreach (POI.TYPE key in keys)
			{
				PercentageNumber percentageNumber = GetPurePercentage(types, key);
				percentage += percentageNumber.percent;
			}
			// Scales the shares of the remaining types so that they add up to 1.
			float factor = 1f / percentage;
			foreach (POI.TYPE key in keys)
			{
				// At least one place per type, but never beyond the number still missing. Once
				// that number is reached, later keys take 0, and their lists stay in the
				// dictionary.
				int numberToTake = Math.Min((int)Math.Max(GetPurePercentage(types, key).percent * factor * missingNumberOfPois, 1), missingNumberOfPois - (tempCache.Count - startCount));
				IList<POI> overlapList = overlapsDict[key];
				tempCache.AddRange(overlapList.Take(numberToTake));
				if (overlapList.Count > numberToTake)
				{
					IEnumerable<POI> overlapsTaken = overlapList.Skip(numberToTake);
					// The unused rest of the list is stored back for the next round.
					overlapsDict[key] = overlapsTaken.ToList();
				}
				else
				{
					// Exhausted types drop out, which shrinks the caller's loop condition.
					overlapsDict.Remove(key);
				}
			}
			return overlapsDict;
		}

		/// <summary>
		/// Offline search over the bundled Search.json, run on the one-at-a-time factory so the
		/// one-time load happens only once.
		/// </summary>
		public async Task<IList<POI>> SearchDummy(GeoRegion searchRegion, POI.TYPE types, params string[] clubFilter)
		{
			return await await taskFact.StartNew(async () =>
			{
				if (CachedDummyPois == null)
				{
					String cachedSearch = await AppLogic.Instance.GetModule<WebRequestorNew>(AppLogic.MODULE.WEB).LoadStringFromURLAsync(Tools.GetBundledFile("Search.json"));

					CachedDummyPois = JsonConvert.DeserializeObject<IList<POI>>(cachedSearch, new JsonSerializerSettings
					{
						MissingMemberHandling = MissingMemberHandling.Ignore
					});
				}
				// A place matches when it lies in the region, all of its type bits are among
				// types, and its club equals one of the filter strings, ignoring case. A null or
				// empty filter accepts every club.
				return CachedDummyPois.Where(poi => searchRegion.Contains(poi.Coordinate) && (types & poi.PioType) == poi.PioType && (clubFilter == null || clubFilter.Length == 0 ||
                                             clubFilter.Count(s => s.ToLower().Equals(poi.Club.ToLower())) > 0)).ToList();
			});
		}

		/// <summary>
		/// Fetches details and reshapes their section list for display. Because DetailsRESTAsync
		/// can return the same cached object again, each insertion below first checks that its
		/// section is missing, so repeated calls do not add it twice.
		/// </summary>
		public async Task<HotelDetails> DetailsAsync(String id)
		{
			HotelDetails details = await DetailsRESTAsync(id);
			if (details == null)
			{
				return null;
			}

			// adding already known, used "hardcoded" contact block for stamina reasons..
			Detail contact = details.Details.Find(detail => detail.section_type == SECTION_TYPE.CONTACT);
			if (contact == null)
			{
				int tagIndex = details.Details.FindIndex(detail => detail.section_type == SECTION_TYPE.TAGS);
				if (tagIndex >= 0)
				{
					// An empty contact section goes right after the tags section, and only if
					// there is a tags section.
					details.Details.Insert(tagIndex + 1, new Detail
					{
						Name = "Kontakt",
						section_type = SECTION_TYPE.CONTACT,
						Tags = new List<KeyValuePair<String, Object>>()
					});
				}
			}

			// Reservation and offer handling applies only when the place is a hotel or a hotel
			// bar.
			if (((details.PioType & POI.TYPE.HOTELBAR) == POI.TYPE.HOTELBAR || ((details.PioType & POI.TYPE.HOTEL) == POI.TYPE.HOTEL)))
			{
				// The reservation section needs a contact section that arrived with a non-empty
				// website entry. A contact section inserted above does not count, because contact
				// stays null.
				if (contact != null && contact.Tags != null && contact.Tags.Count > 0)
				{
					KeyValuePair<String, Object> val = contact.Tags.FirstOrDefault(keyVal => "website".EqualsIgnoreCase(keyVal.Key));
					if (val.Value != null && val.Value.ToString().Length > 0)
					{
						if (!details.Details.Any(detail => detail.section_type == SECTION_TYPE.RESERVE))
						{
							int index = details.Details.FindIndex(detail => detail.section_type == SECTION_TYPE.SOCIALMEDIA);
							// Goes before the social media section, or at the end of the list when
							// there is none.
							details.Details.Insert(index >= 0 ? index : details.Details.Count, new Detail
							{
								section_type = SECTION_TYPE.RESERVE,
								Name = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelReserveRoomHeaderTitle"),
								Tags = new List<KeyValuePair<String, Object>>()
							});
						}
					}
				}

				var offers = details.Details.Find(detail => detail.section_type == SECTION_TYPE.OFFERS);
				if (offers != null)
				{
					if (offers.OriginalTags == null)
					{
						// The full offer list is kept once, so that later calls on the cached
						// object filter from all offers and not from the list that was already
						// narrowed.
						offers.OriginalTags = offers.Tags.ToList();
					}
					var currentTime = DateTime.Now;
					// Keeps offers whose validity window includes the current time, with both ends
					// inclusive.
					var filteredList = offers.OriginalTags.Where(obj => (obj.Value as Offer).validFrom <= currentTime && (obj.Value as Offer).validTo >= currentTime).ToList();
					offers.Tags = filteredList;
					if (offers.Tags.Count <= 0)
					{
						// offer is outdated, remove it then
						details.Details.Remove(offers);
					}
				}

			}

			// A details section without its own name takes the place's name.
			Detail details_detail = details.Details.Find(detail => detail.section_type == SECTION_TYPE.DETAILS);
			if (details_detail != null && details_detail.Name == null)
			{
				details_detail.Name = details.Name;
			}

			// Snapshot of the section order, used below to choose where to insert the hotel-bar
			// sections.
			List<SECTION_TYPE> sectionTypesList = details.Details.Select(detail => detail.section_type).ToList();

			if ((details.PioType & POI.TYPE.HOTELBAR) == POI.TYPE.HOTELBAR)
			{
				Detail desc = details.Details.Find(detail => detail.section_type == SECTION_TYPE.DESC);
				if (desc != null)
				{
					desc.Name = "Beschreibung des Hotels";
					if (desc.HotelBarTags != null && desc.HotelBarTags.Count > 0)
					{
						// The gastronomy description goes after the hotel description when it has
						// tags, otherwise after the connection section, otherwise after the
						// details section.
						SECTION_TYPE prevSection = sectionTypesList.Contains(SECTION_TYPE.DESC) && desc.Tags != null ? SECTION_TYPE.DESC
			               : sectionTypesList.Contains(SECTION_TYPE.CONNECTION) ? SECTION_TYPE.CONNECTION
							: sectionTypesList.Contains(SECTION_TYPE.CONNECTION) ? SECTION_TYPE.CONNECTION
							: SECTION_TYPE.DETAILS;
						int indexOfPrevSection = details.Details.FindIndex(detail => detail.section_type == prevSection);
						if (indexOfPrevSection >= 0 && !sectionTypesList.Contains(SECTION_TYPE.DESC_HB))
						{
							details.Details.Insert(indexOfPrevSection + 1, new Detail
							{
								Name = "Beschreibung der Gastronomie",
								section_type = SECTION_TYPE.DESC_HB,
								HotelBarTags = desc.HotelBarTags
							});
						}

						// A hotel description that carried only hotel-bar text is dropped once
						// that text has its own section.
						if (desc.Tags == null || desc.Tags.Count <= 0)
						{
							details.Details.Remove(desc);
						}
					}
				}

				// Taken again because the steps above may have added DESC_HB or removed DESC, and
				// the anchor choice below depends on the current list.
				sectionTypesList = details.Details.Select(detail => detail.section_type).ToList();

				Detail times = details.Details.Find(detail => detail.section_type == SECTION_TYPE.OPENINGTIMES);
				if (times != null)
				{
					times.Name = "Öffnungszeiten des Hotels";
					if (times.HotelBarTags != null && times.HotelBarTags.Count > 0)
					{

						// The gastronomy opening times go after the first of these sections that
						// exists: opening times (when they have tags), gastronomy description,
						// description, connection, details.
						SECTION_TYPE prevSection = sectionTypesList.Contains(SECTION_TYPE.OPENINGTIMES) && times.Tags != null ? SECTION_TYPE.OPENINGTIMES :
							sectionTypesList.Contains(SECTION_TYPE.DESC_HB) ? SECTION_TYPE.DESC_HB :
							sectionTypesList.Contains(SECTION_TYPE.DESC) ? SECTION_TYPE.DESC :
							sectionTypesList.Contains(SECTION_TYPE.CONNECTION) ? SECTION_TYPE.CONNECTION :
							sectionTypesList.Contains(SECTION_TYPE.CONNECTION) ? SECTION_TYPE.CONNECTION :
							SECTION_TYPE.DETAILS;

						int indexOfPrevSection = details.Details.FindIndex(detail => detail.section_type == prevSection);
						if (indexOfPrevSection >= 0 && !sectionTypesList.Contains(SECTION_TYPE.OPENINGTIMES_HB))
						{
							details.Details.Insert(indexOfPrevSection + 1, new Detail
							{
								Name = "Öffnungszeiten der Gastronomie",
								section_type = SECTION_TYPE.OPENINGTIMES_HB,
								HotelBarTags = times.HotelBarTags
							});
						}

						// Same as for the description: hotel opening times with no tags of their
						// own are removed.
						if (times.Tags == null || times.Tags.Count <= 0)
						{
							details.Details.Remove(times);
						}
					}
				}
			}

			return details;
		}

		/// <summary>
		/// Runs the simple search and turns its places into address strings. A null result gives an
		/// empty list.
		/// </summary>
		public async Task<IList<String>> SimpleSearchAutoCompleteAsync(String term)
		{
			return await await taskFact.StartNew(async () =>
			{
				var result = await SimpleSearchAsync(term);
				return DeriveAddressListFromSimpleSearch(result);
			});
		}

		public IList<String> DeriveAddressListFromSimpleSearch(IList<POI> result)
		{
			if (result != null)
			{
				return result.Select(loc => loc.AddressString).ToList();
			}
			return new List<String>();
		}

		private String OldSearchTerm { get; set; }

		private IList<POI> OldSearchResult { get; set; }

		/// <summary>
		/// Free-text search with a single-entry cache. It refetches when the cached result is more
		/// than five minutes old or the term differs from the last one. Every path that returns
		/// null leaves the cache as it was.
		/// </summary>
		public async Task<IList<POI>> SimpleSearchAsync(String term)
		{
			return await await taskFact.StartNew(async () =>
			{
				if (DateTime.Now.Subtract(lastTermSearchTimeStamp).TotalMinutes > 5 ||
				   (OldSearchTerm != null && !term.Equals(OldSearchTerm)))
				{

					Urls urls = await GetUrlAsync();
					if (urls == null || urls.SimpleSearchUrl == null)
					{
						return null;
					}
					String urlStr = urls.SimpleSearchUrl;


					// The term is URL-encoded as ISO-8859-1 and placed into the template's first
					// placeholder.
					String jsonResult = await AppLogic.Instance.GetModule<WebRequestorNew>(AppLogic.MODULE.WEB).LoadStringFromURLAsync(string.Format(urlStr, HttpUtility.UrlEncode(term, Encoding.GetEncoding("iso-8859-1"))));
					if (jsonResult == null || jsonResult.Length == 0)
					{
						return null;
					}

					IList<POI> results = null;
					try
					{
						// The answer comes in one of two shapes. A plain list of places is tried
						// first, and a failure only logs a line so that the other shape can be
						// tried.
						results = JsonConvert.DeserializeObject<IList<POI>>(jsonResult, new JsonSerializerSettings
						{
							MissingMemberHandling = MissingMemberHandling.Ignore
						});

					}
					catch (JsonSerializationException)
					{
						System.Console.WriteLine("Try different simple search format ...");
					}

					if (results == null)
					{
						// Second shape: an object whose currentData holds key/item pairs. Each
						// item is mapped to a POI by hand.
						IList<KeyValuePair<String, Item>> items = JsonConvert.DeserializeObject<SimpleSearch>(jsonResult, new JsonSerializerSettings
						{
							MissingMemberHandling = MissingMemberHandling.Ignore
						}).currentData;

						results = items.Select(item =>
						{
							Item poi = item.Value;
							// The city field is split on spaces: "12345 Town" gives postal code
							// "12345" and city "Town". Any words after the second one are not
							// used.
							String[] cityInfos = poi.description.city.Split(' ');
							String zipCode = cityInfos.Length > 0 ? cityInfos[0] : "";
							String cityName = cityInfos.Length > 1 ? cityInfos[1] : "";

							// {"street":"Schillerstraße 15"} remove 15
							String street = poi.description.street;
							// The first match ends on a character that is not a space, so
							// "Mainstreet 15" gives "Mainstreet" without the trailing space. The
							// second pattern takes everything from the first digit, which gives
							// "15".
							var strArray = Regex.Matches(street, "[^0-9]+[^\\s0-9-]+");
							String streetName = strArray != null && strArray.Count > 0 ? strArray [0].Value : "";
							var numberArray = Regex.Matches(street, "[0-9].*");
							String streetNumber = numberArray != null && numberArray.Count > 0 ? numberArray [0].Value : "";

							return new POI
							{
								ID = poi.id,
								Name = poi.name,
								Coordinate = new GeoCoordinate(poi.mapdata.latitude, poi.mapdata.longitude),
								City = cityName,
								PostalCode = zipCode,
								Streetname = streetName,
								Streetnumber = streetNumber,
								AddressString = string.Format("{0}, {1}, {2}", poi.name, street, poi.description.city)
							};
						}).ToList();
					}
					OldSearchTerm = term;
					lastTermSearchTimeStamp = DateTime.Now;
					OldSearchResult = results;
				}
				return OldSearchResult;
			});
		}

		/// <summary>
		/// Fetches the details for one place, or returns the cached object when the id is unchanged
		/// and the cache is at most five minutes old. An empty response returns null without
		/// touching the cache.
		/// </summary>
		public async Task<HotelDetails> DetailsRESTAsync(String id)
		{
			return await await taskFact.StartNew(async () =>
			{
				// only search if last id not equal
				if (DateTime.Now.Subtract(lastDetailsTimeStamp).TotalMinutes > 5 ||
				   !id.Equals(lastDetailId))
				{
					Urls urls = await GetUrlAsync();
					String url = urls.SearchApiDetailsUrl;


					// The id fills the template's first placeholder.
					String results = await AppLogic.Instance.GetModule<WebRequestorNew>(AppLogic.MODULE.WEB).LoadStringFromURLAsync(string.Format(url, id));
					if (results == null || results.Length == 0)
					{
						return null;
					}

					HotelDetails details = JsonConvert.DeserializeObject<HotelDetails>(results, new JsonSerializerSettings
					{
						MissingMemberHandling = MissingMemberHandling.Ignore
					});

					CachedHotelDetails = details;
					lastDetailsTimeStamp = DateTime.Now;
					lastDetailId = id;
				}
				return CachedHotelDetails;
			});
		}

		/// <summary>
		/// Offline details from the bundled JSON file; the id is not used.
		/// </summary>
		public async Task<HotelDetails> DummyDetailsAsync(String id)
		{
			return await await taskFact.StartNew(async () =>
			{
				String results = await AppLogic.Instance.GetModule<WebRequestorNew>(AppLogic.MODULE.WEB).LoadStringFromURLAsync(Tools.GetBundledFile("JsonDetail.json"));
				return JsonConvert.DeserializeObject<HotelDetails>(results, new JsonSerializerSettings
				{
					MissingMemberHandling = MissingMemberHandling.Ignore
				});
			});
		}

		public async Task<IList<Clubs>> ClubsAsync()
		{
			return await ClubsRESTAsync();
		}

		public async Task<IList<Clubs>> DummyClubsAsync()
		{
			return await await taskFact.StartNew(async () =>
			{
				String results = await AppLogic.Instance.GetModule<WebRequestorNew>(AppLogic.MODULE.WEB).LoadStringFromURLAsync(Tools.GetBundledFile("Clubs.json"));
				// Parsed with default settings, unlike the other parses here, which ignore unknown
				// members explicitly.
				return JsonConvert.DeserializeObject<IList<Clubs>>(results);
			});
		}

		/// <summary>
		/// Loads the club list from the configured URL. An empty or null response returns null.
		/// </summary>
		public async Task<IList<Clubs>> ClubsRESTAsync()
		{
			return await await taskFact.StartNew(async () =>
			{
				Urls urls = await GetUrlAsync();
				String url = urls.SearchApiClubsUrl;

				String results = await AppLogic.Instance.GetModule<WebRequestorNew>(AppLogic.MODULE.WEB).LoadStringFromURLAsync(url, true);
				if (results == null || results.Length == 0)
				{
					return null;
				}
				return JsonConvert.DeserializeObject<IList<Clubs>>(results);
			});
		}

		/// <summary>
		/// Loads one place by id from the bookmarks endpoint and returns the first entry of the
		/// answer, or null when there is no response or the list is empty. It calls GetUrlAsync
		/// directly and does not go through the one-at-a-time factory.
		/// </summary>
		public async Task<POI> GetSingleItemAsync(String id)
		{
			Urls urls = await GetUrlAsync();
			String url = urls.SearchApiBookmarksUrl;


			// The template is filled with the id followed by four true values.
			String results = await AppLogic.Instance.GetModule<WebRequestorNew>(AppLogic.MODULE.WEB).LoadStringFromURLAsync(string.Format(url, id, true, true, true, true));
			if (results != null)
			{
				return JsonConvert.DeserializeObject<IList<POI>>(results, new JsonSerializerSettings
				{
					MissingMemberHandling = MissingMemberHandling.Ignore
				}).FirstOrDefault();
			}
			return null;
		}
	}
}
