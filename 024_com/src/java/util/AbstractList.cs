/*
 * Declares the list base and ArrayList on top of it. Both redeclare members such as clear, indexOf
 * and addAll without virtual or override, so which body runs depends on the static type of the
 * reference; through the List or Collection interface, ArrayList's own members are used where it
 * declares them, because it lists those interfaces again. Every body is empty or returns a
 * constant.
 */
using System;
using java.lang;
using Object = java.lang.Object;

namespace java.util {
    public abstract class AbstractList : AbstractCollection, List, Collection, java.lang.Iterable {
        public bool equals(java.lang.Object o) { return true; }

        public int hashCode() { return 1; }

        public int indexOf(java.lang.Object o) { return 1; }

        public void clear() { }

        public int lastIndexOf(java.lang.Object o) { return 1; }

        public bool addAll(int p1, Collection c) { return true; }

        public Iterator iterator() { return null; }

        /// <summary>
        /// Returns null for any index; no bounds check is made, so negative or past-end indexes do
        /// not throw.
        /// </summary>
        public java.lang.Object remove(int index) { return null; }

        public java.lang.Object set(int index, java.lang.Object element) { return null; }

        public ListIterator listIterator(int index) { return null; }

        public ListIterator listIterator() { return null; }

        public List subList(int fromIndex, int toIndex) { return null; }

        protected AbstractList() { }
    }

    public class ArrayList : AbstractList, List, Collection, java.lang.Iterable, RandomAccess, java.lang.Cloneable, java.io.Serializable {
        public ArrayList() { }

        public ArrayList(Collection c) { }

        public ArrayList(int initialCapacity) { }

        /// <summary>
        /// get returns null for any index and size returns 1, so a loop from 0 to size reads one
        /// null element.
        /// </summary>
        public java.lang.Object get(int i) { return null; }

        public java.lang.Object clone() { return null; }

        public int indexOf(java.lang.Object o) { return 1; }

        public void clear() { }

        public bool contains(java.lang.Object o) { return true; }

        public bool isEmpty() { return true; }

        public int lastIndexOf(java.lang.Object o) { return 1; }

        public bool addAll(int index, Collection c) { return true; }

        public bool addAll(Collection c) { return true; }

        public int size() { return 1; }

        public Object[] toArray(Object[] a) { return null; }

        public Object[] toArray() { return null; }

        public bool remove(java.lang.Object o) { return true; }

        public java.lang.Object set(int index, java.lang.Object element) { return null; }

        /// <summary>
        /// Both capacity calls have empty bodies; no negative value is rejected.
        /// </summary>
        public void ensureCapacity(int minCapacity) { }

        public void trimToSize() { }
    }
}
