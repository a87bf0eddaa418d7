using System;
using java.util;
using String = java.lang.String;
using Object = java.lang.Object;

namespace com.lorvidex.util {
    /// <summary>
    /// An ArrayList with a Name
    /// </summary>
    public class NamedArrayList : ArrayList, NamedCollection, Collection, java.lang.Iterable {
        /// <summary>
        /// Constructor (no name)
        /// </summary>
        public NamedArrayList() { }

        /// <summary>
        /// Custom constructor.
        /// </summary>
        public NamedArrayList(String name, Object[] array) { }

        /// <summary>
        /// Custom constructor.
        /// </summary>
        public NamedArrayList(Object[] array) { }

        /// <summary>
        /// Custom constructor.
        /// </summary>
        public NamedArrayList(Collection set) { }

        /// <summary>
        /// Custom constructor.
        /// </summary>
        public NamedArrayList(String name, Collection set) { }

        /// <summary>
        /// toString and getName return null, even for the named constructors.
        /// </summary>
        public String toString() { return null; }

        public String getName() { return null; }

        /// <summary>
        /// Always reports true, including for a null or empty array.
        /// </summary>
        public bool addAll(Object[] nas) { return true; }

        /// <summary>
        /// Returns null, not a copy of the contents.
        /// </summary>
        public Object[] asArray() { return null; }
    }
}
