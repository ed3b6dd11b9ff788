/*
 * Readers take the current array reference without locking; Add, Remove and Clear each build a new
 * array and swap the reference in, so an enumeration already running keeps seeing the old
 * contents. Add and Remove copy the whole array, so each costs time proportional to Count.
 * InterpreterList adds nothing to the base class.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Core
{
    // A copy-on-write list: readers enumerate a snapshot, writers replace it under a lock.
    public class BuffCollection<T> : ICollection<T>
    {
        private readonly object sync = new object();
        /// <summary>
        /// Volatile so that readers on other threads see the newest array reference.
        /// </summary>
        private volatile T[] items = new T[0];

        public int Count => items.Length;

        public T this[int index] => items[index];

        public void Add(T item)
        {
            lock (sync)
            {
                var next = new T[items.Length + 1];
                Array.Copy(items, next, items.Length);
                next[items.Length] = item;
                items = next;
            }
        }

        public bool Remove(T item)
        {
            lock (sync)
            {
                // Only the first equal element is removed; later duplicates stay.
                int index = Array.IndexOf(items, item);
                if (index < 0)
                {
                    return false;
                }
                var next = new T[items.Length - 1];
                Array.Copy(items, 0, next, 0, index);
                // Copies the tail after the removed slot one place left; e.g. removing index 1 of
                // [a,b,c] copies a, then c, giving [a,c].
                Array.Copy(items, index + 1, next, index, items.Length - index - 1);
                items = next;
                return true;
            }
        }

        public bool Contains(T item) => Array.IndexOf(items, item) >= 0;

        public void Clear()
        {
            lock (sync)
            {
                items = new T[0];
            }
        }

        /// <summary>
        /// Returns the current backing array itself; writers always replace it rather than modify
        /// it, so later Add or Remove calls leave it as it was.
        /// </summary>
        public T[] ToArray() => items;

        public T[] Snapshot() => items;

        public bool TryRemove(T item) => Remove(item);

        public bool IsReadOnly => false;

        public void CopyTo(T[] array, int arrayIndex) => items.CopyTo(array, arrayIndex);

        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)items).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class InterpreterList<T> : BuffCollection<T>
    {
    }
}
