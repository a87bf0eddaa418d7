/*
 * Declares the set base and HashSet. HashSet lists Set and Collection again, so interface calls
 * reach its own add, contains, size and remove; calls through an AbstractCollection reference
 * reach the base members instead.
 */
using System;
using java.lang;

namespace java.util {
    public abstract class AbstractSet : AbstractCollection, Set, Collection, java.lang.Iterable {
        public bool equals(java.lang.Object o) { return true; }

        public int hashCode() { return 1; }

        public bool removeAll(Collection c) { return true; }

        protected AbstractSet() { }
    }

    public class HashSet : AbstractSet, Set, Collection, java.lang.Iterable, java.lang.Cloneable, java.io.Serializable {
        /// <summary>
        /// Capacity and load factor are accepted but not checked, so zero or negative values do not
        /// throw.
        /// </summary>
        public HashSet(Collection c) { }

        public HashSet(int initialCapacity, float loadFactor) { }

        public HashSet(int initialCapacity) { }

        public HashSet() { }

        public bool add(java.lang.Object o) { return true; }

        public java.lang.Object clone() { return null; }

        public void clear() { }

        public bool contains(java.lang.Object o) { return true; }

        public bool isEmpty() { return true; }

        public Iterator iterator() { return null; }

        public int size() { return 1; }

        public bool remove(java.lang.Object o) { return true; }
    }
}
