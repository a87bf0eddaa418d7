/*
 * Gives a string-typed map over java.util.HashMap whose members ignore their arguments. Lookups,
 * removal and views return null, and both contains checks return true.
 */
using System;

namespace java.lang
{
    public class ProcessEnvironment : java.util.HashMap
    {
        /// <summary>
        /// The @ prefix only marks get as a plain identifier.
        /// </summary>
        public String @get(Object p1) { return null; }
        public String put(String p1, String p2) { return null; }
        public java.util.Collection values() { return null; }
        public java.util.Set entrySet() { return null; }
        public String @remove(Object p1) { return null; }
        public java.util.Set keySet() { return null; }
        public bool containsKey(Object p1) { return true; }
        public bool containsValue(Object p1) { return true; }
    }
}
