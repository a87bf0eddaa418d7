using System;
using System.Collections.Generic;
using java.util;
using String = java.lang.String;
using Object = java.lang.Object;

namespace com.lorvidex.util {
    /// <summary>
    /// An HashSet (guarantees no duplicates) that also has a name.
    /// </summary>
    public class NamedHashSet : HashSet, NamedCollection, Collection, java.lang.Iterable {
        /// <summary>
        /// Constructor (no name)
        /// </summary>
        public NamedHashSet() { }

        /// <summary>
        /// Custom constructor.
        /// </summary>
        public NamedHashSet(String name, Object[] array) { }

        /// <summary>
        /// Custom constructor.
        /// </summary>
        public NamedHashSet(Object[] array) { }

        /// <summary>
        /// Custom constructor.
        /// </summary>
        public NamedHashSet(Collection set) { }

        /// <summary>
        /// Custom constructor.
        /// </summary>
        public NamedHashSet(String name, Collection set) { }

        /// <summary>
        /// The name is not kept, so getName returns null.
        /// </summary>
        public String toString() { return null; }

        public String getName() { return null; }

        /// <summary>
        /// Returns true for any array.
        /// </summary>
        public bool addAll(Object[] nas) { return true; }

        /// <summary>
        /// Returns null, not the set's elements.
        /// </summary>
        public Object[] asArray() { return null; }
    }
}
