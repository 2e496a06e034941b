namespace LRUCache
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Least recently used cache: the most recent entry first, at most Capacity entries.</summary>
    /// <typeparam name="T">Type of the Data.</typeparam>
    public class LRUCache<T> : IEnumerable<T>
    {
        /// <summary>
        /// The entries, the most recently used first.</summary>
        internal readonly LinkedList<T> List = new LinkedList<T>();

        /// <summary>
        /// Initializes a new instance of the <see cref="LRUCache{T}"/> class.</summary>
        /// <param name="capacity">The most entries it holds.</param>
        public LRUCache(int capacity)
        {
            Capacity = capacity;
        }

        /// <summary>
        /// The most entries it holds.</summary>
        readonly int Capacity;

        public IEnumerator<T> GetEnumerator()
        {
            return new LRUCacheEnumerator<T>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
