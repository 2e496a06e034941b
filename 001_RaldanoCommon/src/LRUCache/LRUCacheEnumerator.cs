namespace LRUCache
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Enumerator to enumerate the Cache List Nodes.</summary>
    /// <typeparam name="T">Type of the Data.</typeparam>
    internal class LRUCacheEnumerator<T> : IEnumerator<T>
    {
        #region Variable Declarations

        /// <summary>
        /// LRU Cache.</summary>
	    readonly LRUCache<T> Cache;

        /// <summary>
        /// Current node, which is being enumerated.</summary>
	    LinkedListNode<T> CurrentNode;

        /// <summary>
        /// Whether the first move has happened.</summary>
	    bool Started;

        #endregion Variable Declarations

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LRUCacheEnumerator{T}"/> class.</summary>
        /// <param name="cache">The cache.</param>
	    internal LRUCacheEnumerator(LRUCache<T> cache)
	    {
            // Set the cache reference
		    Cache = cache;

            // Set the current node
		    CurrentNode = cache.List.First;
	    }

        #endregion Constructor

        #region IEnumerator<T> Members

        /// <summary>
        /// Gets the element at the current position of the enumerator.</summary>
        /// <value>Element of data.</value>
	    T IEnumerator<T>.Current
	    {
            // Get the value from the current node.
		    get { return CurrentNode.Value; }
	    }

        #endregion IEnumerator<T> Members

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, 
        /// or resetting unmanaged resources.</summary>
	    void System.IDisposable.Dispose()
	    {
		    // Nothing to do.
	    }

        #endregion IDisposable Members

        #region IEnumerator Members

        /// <summary>
        /// Gets the element at the current position of the enumerator. Called by the C# 
        /// compiler when adding IEnumerable support to a class.</summary>
	    object IEnumerator.Current
	    {
            // Get the value from the current node.
		    get { return CurrentNode.Value; }
	    }

        /// <summary>
        /// Moves to the next Cache node.</summary>
        /// <returns>True, if the enumerator was successfully advanced to the next element; 
        /// false if the enumerator has passed the end of the collection.</returns>
	    bool IEnumerator.MoveNext()
	    {
		    // The constructor already points CurrentNode at the first node. So the first move only
		    // reports whether the list has a head. Advancing here would skip the first entry.
		    if (!Started)
		    {
			    Started = true;
			    return CurrentNode != null;
		    }

		    // Once past the end, CurrentNode stays null, so every later call keeps returning
		    // false.
		    if (CurrentNode != null)
			    CurrentNode = CurrentNode.Next;

		    return CurrentNode != null;
	    }

        /// <summary>
        /// Sets the enumerator to its initial position, which is before the first element 
        /// in the collection. Called by the C# compiler when adding IEnumerable support 
        /// to a class.</summary>
	    void IEnumerator.Reset()
	    {
            // Set the starting node to the first node
		    CurrentNode = Cache.List.First;
		    // Clearing Started makes the next MoveNext yield the first node again instead of the
		    // second.
		    Started = false;
	    }

        #endregion IEnumerator Members
    }
}
