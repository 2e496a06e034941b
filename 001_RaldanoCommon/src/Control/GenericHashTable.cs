/*
 * Dictionary wrapper whose indexer returns default(V) for a missing key instead of throwing. The
 * setter adds or overwrites, while Add throws on a duplicate key as Dictionary.Add does.
 */
using System.Collections;
using System.Collections.Generic;

namespace Raldano.Common.Control{
	public class GenericHashTable<K, V>: IEnumerable<KeyValuePair<K, V>>
	{ 
		Dictionary<K, V> cache;
		public GenericHashTable() { 
			cache = new Dictionary<K, V>(); 
		} 
		public IEnumerator<KeyValuePair<K, V>> GetEnumerator() {
			return cache.GetEnumerator(); 
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return cache.GetEnumerator(); 
		}

		public Dictionary<K, V>.KeyCollection Keys
		{
			get{
				return this.cache.Keys;
			}
		}

		public void Add(K key, V value) {
			cache.Add(key, value); 
		}
		public V this[K key] { 
			get{ 
				// A stored default(V) looks the same to a caller as a missing key.
				if (cache.ContainsKey(key)) { 
					return cache[key]; 
				} else { 
					return default(V); 
				} 
			} 
			set { 
				cache[key] = value; 
			} 
		} 
	}
}
