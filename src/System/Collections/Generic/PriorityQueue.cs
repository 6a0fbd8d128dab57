/*
 * Provides a binary min-heap whose elements record their own heap slot, so a key can be lowered in
 * place during Dijkstra-style searches. Alongside it is a hash set of T built on a dictionary
 * whose byte values are ignored.
 */
using System;
using System.Collections.Generic;



namespace System.Collections.Generic
{
    /// <summary>
    /// The queue writes PQIndex on every move and sets it to -1 on removal; CompareTo alone decides
    /// the order.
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
    /// A binary min-heap ordered by CompareTo. It keeps each element's slot in PQIndex, so Update
    /// can find an element whose key changed.
    /// </summary>
    public class PriorityQueue
    {
        PriorityQueueElement[] heap;
        /// <summary>
        /// count is the number of live slots; within heap[0..count) no parent is greater than its
        /// children.
        /// </summary>
        int count = 0;

        public PriorityQueue(int capacity)
        {
            heap = new PriorityQueueElement[capacity];
        }

        public bool IsEmpty()
        {
            return count == 0;
        }

        public void Insert(PriorityQueueElement element)
        {
            // A full array grows to 2n+1 slots, e.g. from 4 to 9 and from 0 to 1, so a zero
            // starting capacity still works.
            if (count == heap.Length)
                Array.Resize(ref heap, heap.Length * 2 + 1);
            // The new element starts in the first free slot, and Update lifts it toward the root.
            Place(element, count++);
            Update(element);
        }

        /// <summary>
        /// Removes and returns the least element.
        /// </summary>
        public PriorityQueueElement DeleteMin()
        {
            // The queue must not be empty, since with count 0 these reads fail with an index
            // exception. The last element moves into the root and sinks to its place, and the slot
            // it left is cleared.
            PriorityQueueElement min = heap[0];
            PriorityQueueElement last = heap[--count];
            heap[count] = null;
            if (count > 0)
            {
                Place(last, 0);
                Update(last);
            }
            min.PQIndex = -1;
            return min;
        }

        /// <summary>
        /// Moves an element whose key changed up or down to its right place.
        /// </summary>
        public void Update(PriorityQueueElement element)
        {
            // Works only for an element still in the heap, whose PQIndex names its slot. The
            // element is held aside while parents move down, or smaller children move up, into the
            // hole, and it is placed once at the end; at most one of the two loops moves anything.
            int i = element.PQIndex;
            while (i > 0 && element.CompareTo(heap[(i - 1) / 2]) < 0)
            {
                Place(heap[(i - 1) / 2], i);
                i = (i - 1) / 2;
            }
            while (true)
            {
                int child = 2 * i + 1;
                if (child >= count) break;
                // Taking the smaller child keeps the element moved up no greater than its sibling.
                if (child + 1 < count && heap[child + 1].CompareTo(heap[child]) < 0) child++;
                if (heap[child].CompareTo(element) >= 0) break;
                Place(heap[child], i);
                i = child;
            }
            Place(element, i);
        }

        void Place(PriorityQueueElement element, int index)
        {
            heap[index] = element;
            element.PQIndex = index;
        }
    }

    public class Set<T> : IEnumerable<T>
    {
        /// <summary>
        /// The keys are the members; the byte values are never read.
        /// </summary>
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
            // Adding an existing member does nothing, rather than throwing as Dictionary.Add
            // would.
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

        /// <summary>
        /// Enumeration follows the dictionary's key order, which is unspecified.
        /// </summary>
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
