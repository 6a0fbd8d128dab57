using System;
using System.Collections.Generic;



namespace System.Collections.Generic
{
    /// <summary>
    /// PQIndex is the element's slot, written by the queue. Entries compare through IComparable.
    /// </summary>
    public interface PriorityQueueElement : IComparable<PriorityQueueElement>
    {
        int PQIndex
        {
            get; 
            set; 
        }
    }

    /// <summary>
    /// A set backed by a Dictionary with unused byte values. Add ignores duplicates, and a null
    /// element throws, as Dictionary keys do. Enumeration and ToArray follow the dictionary's key
    /// order, not necessarily insertion order.
    /// </summary>
    public class Set<T> : IEnumerable<T>
    {
        Dictionary<T, byte> items;

        public Set()
        {
            items = new Dictionary<T, byte>();
        }

        public Set(IEqualityComparer<T> comparer)
        {
            items = new Dictionary<T, byte>(comparer);
        }

        public Set(int capacity)
        {
            items = new Dictionary<T, byte>(capacity);
        }

        public Set(int capacity, IEqualityComparer<T> comparer)
        {
            items = new Dictionary<T, byte>(capacity, comparer);
        }

        public int Count
        {
            get { return items.Count; }
        }

        public void Add(T element)
        {
            if (!items.ContainsKey(element))
                items.Add(element, 0);
        }

        public bool Remove(T element)
        {
            return items.Remove(element);
        }

        public bool Contains(T element)
        {
            return items.ContainsKey(element);
        }

        public void Clear()
        {
            items.Clear();
        }

        public T[] ToArray()
        {
            T[] ret = new T[items.Keys.Count];
            items.Keys.CopyTo(ret, 0);
            return ret;
        }

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            return items.Keys.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return items.Keys.GetEnumerator();
        }

        #endregion
    }
}
