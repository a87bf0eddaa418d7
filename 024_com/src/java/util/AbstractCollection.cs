/*
 * Base for the collection types in this namespace; its public methods are not virtual, so a
 * subclass member of the same name hides rather than overrides it.
 */
using System;
using java.lang;
using String = java.lang.String;
using Object = java.lang.Object;

namespace java.util {
    public abstract class AbstractCollection : Collection, java.lang.Iterable {
        public bool add(java.lang.Object o) { return true; }

        public String toString() { return null; }

        public void clear() { }

        /// <summary>
        /// contains and isEmpty both return true for any state, and add and remove report true
        /// whether or not anything changed.
        /// </summary>
        public bool contains(java.lang.Object o) { return true; }

        public bool isEmpty() { return true; }

        public bool addAll(Collection c) { return true; }

        public Object[] toArray() { return null; }

        public Object[] toArray(Object[] a) { return null; }

        public bool remove(java.lang.Object o) { return true; }

        public bool containsAll(Collection c) { return true; }

        public bool removeAll(Collection c) { return true; }

        public bool retainAll(Collection c) { return true; }

        protected AbstractCollection() { }
    }
}
