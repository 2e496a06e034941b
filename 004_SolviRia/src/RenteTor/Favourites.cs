/*
 * Keeps one in-memory Store of bookmarked venues and live events, read from JSON when the object
 * is built and rewritten whole after each change. Every read or change of the lists locks the
 * Store object; the file write happens after the lock is released. Venues are matched by POI
 * equality (Contains, IndexOf, Remove), live events by AssetID. Besides adding and removing, the
 * class marks or trims lists obtained elsewhere by that membership, and GetFavsAsync refreshes
 * saved venues from the API.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Raldano.Common.Control;

namespace RenteTor
{
	/// <summary>
	/// The bookmarked venues and live events, kept in favourites.json in the app's files folder.
	/// Changed is raised after each add or remove.
	/// </summary>
	public class Favourites
	{
		private const String FILE_NAME = "favourites.json";

		private static Favourites instance;

		public static Favourites Instance
		{
			get
			{
				if (instance == null)
				{
					// The first read of Instance builds the object, which reads the file
					// synchronously.
					return instance = new Favourites();
				}
				return instance;
			}
		}

		private class Store
		{
			public List<POI> Pois = new List<POI>();
			public List<LiveEvent> LiveEvents = new List<LiveEvent>();
		}

		private Store store;

		public event Action Changed;

		public Favourites()
		{
			String path = FilePath();
			// With no file yet, both lists start empty.
			store = File.Exists(path) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(path)) : new Store();
		}

		private static String FilePath()
		{
			return Path.Combine(AppLogic.PathToMyDocuments(), FILE_NAME);
		}

		public int PoiCount { get { return store.Pois.Count; } }

		public int LiveCount { get { return store.LiveEvents.Count; } }

		public int TotalNrOfFavs()
		{
			return PoiCount + LiveCount;
		}

		public async Task AddToFavAsync(POI poi)
		{
			lock (store)
			{
				// A duplicate is not added again, but the flag is still set and the file still
				// saved.
				if (!store.Pois.Contains(poi))
				{
					store.Pois.Add(poi);
				}
			}
			poi.IsFavourite = true;
			await SaveAsync();
		}

		public async Task RemoveFromFavAsync(POI poi)
		{
			lock (store)
			{
				store.Pois.Remove(poi);
			}
			poi.IsFavourite = false;
			await SaveAsync();
		}

		public async Task AddToFavAsync(LiveEvent liveEvent)
		{
			lock (store)
			{
				// Two different objects with the same AssetID count as the same event.
				if (!store.LiveEvents.Any(fav => fav.AssetID == liveEvent.AssetID))
				{
					store.LiveEvents.Add(liveEvent);
				}
			}
			liveEvent.IsFavourit = true;
			await SaveAsync();
		}

		public async Task RemoveFromFavAsync(LiveEvent liveEvent)
		{
			lock (store)
			{
				store.LiveEvents.RemoveAll(fav => fav.AssetID == liveEvent.AssetID);
			}
			liveEvent.IsFavourit = false;
			await SaveAsync();
		}

		public async Task RemoveAllAsync()
		{
			lock (store)
			{
				// Only the stored objects are cleared; other copies of an event keep their flag.
				store.Pois.ForEach(poi => poi.IsFavourite = false);
				store.LiveEvents.ForEach(liveEvent => liveEvent.IsFavourit = false);
				store.Pois.Clear();
				store.LiveEvents.Clear();
			}
			await SaveAsync();
		}

		private async Task SaveAsync()
		{
			String json;
			lock (store)
			{
				// Serialised under the lock so another change cannot alter the lists midway; the
				// write then runs outside it, since await is not allowed inside lock.
				json = JsonConvert.SerializeObject(store);
			}
			await File.WriteAllTextAsync(FilePath(), json);
			// Raised only after the write finishes; if the write throws, the exception propagates
			// and Changed is not raised.
			Changed?.Invoke();
		}

		/// <summary>
		/// The bookmarked venues of the given types, each reloaded through GetSingleItemAsync; a venue
		/// that cannot be reloaded keeps its saved data.
		/// </summary>
		public async Task<IList<POI>> GetFavsAsync(POI.TYPE types)
		{
			List<POI> favs;
			lock (store)
			{
				// Flag test: when types has both a bar flag and a hotel flag, a venue carrying
				// either one is kept.
				favs = store.Pois.Where(poi => (poi.PioType & types) != 0).ToList();
			}
			for (int i = 0; i < favs.Count; i++)
			{
				// One request per favourite, made one after another.
				POI fresh = await RenteTorAPI.Instance.GetSingleItemAsync(favs[i].ID);
				if (fresh != null)
				{
					lock (store)
					{
						// A venue removed during the await gives -1, so only the returned list
						// receives the fresh copy.
						int index = store.Pois.IndexOf(favs[i]);
						if (index >= 0)
						{
							store.Pois[index] = fresh;
						}
					}
					favs[i] = fresh;
				}
				favs[i].IsFavourite = true;
			}
			return favs;
		}

		public void EnrichFav(LiveEvent liveEvent)
		{
			lock (store)
			{
				liveEvent.IsFavourit = store.LiveEvents.Any(fav => fav.AssetID == liveEvent.AssetID);
			}
		}

		public IList<POI> EnrichFavsPois(IList<POI> pois)
		{
			lock (store)
			{
				foreach (POI poi in pois)
				{
					poi.IsFavourite = store.Pois.Contains(poi);
				}
			}
			return pois;
		}

		public T EnrichFavs<T>(T sections) where T : IEnumerable<LiveEventSection>
		{
			foreach (LiveEventSection section in sections)
			{
				foreach (LiveEvent liveEvent in section.Events)
				{
					EnrichFav(liveEvent);
				}
			}
			return sections;
		}

		/// <summary>
		/// Keeps only the favourite events of each section, and only the sections that still hold one.
		/// </summary>
		public T FilterFavs<T>(T sections) where T : IEnumerable<LiveEventSection>
		{
			List<LiveEventSection> filtered = new List<LiveEventSection>();
			lock (store)
			{
				foreach (LiveEventSection section in sections)
				{
					// The sections passed in are changed in place, including those that get
					// dropped.
					section.Events = new ReadOnlyCollection<LiveEvent>(section.Events.Where(liveEvent => store.LiveEvents.Any(fav => fav.AssetID == liveEvent.AssetID)).ToList());
					if (section.Events.Count > 0)
					{
						filtered.Add(section);
					}
				}
			}
			// The result is always a ReadOnlyCollection<LiveEventSection>, so T must be a type
			// that it can be cast to, such as IList or IEnumerable of LiveEventSection; for any
			// other T the cast throws InvalidCastException.
			return (T)(IList<LiveEventSection>)new ReadOnlyCollection<LiveEventSection>(filtered);
		}
	}
}
