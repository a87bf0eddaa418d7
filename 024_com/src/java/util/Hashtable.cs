/*
 * Declares the abstract Dictionary base and a Hashtable over it that implements Map but stores no
 * entries. Each constructor ignores its capacity, load factor or source map, values, entrySet and
 * keySet return null, and containsValue returns true for any value.
 */
using System;
using System.Collections.Generic;
using java.io;
using java.util;

namespace java.util
{
    public abstract class Dictionary
    {
        public Dictionary()
        {
        }
    }
    public class Hashtable: Dictionary,Map,java.lang.Cloneable,Serializable
    {
        public Hashtable(int p1)
        {
        }
        public Hashtable()
        {
        }
        public Hashtable(Map p1)
        {
        }
        public Hashtable(int p1, float p2)
        {
        }
        public Collection values()
        {
            return null;
        }
        public Set entrySet()
        {
            return null;
        }
        public Set keySet()
        {
            return null;
        }
        public bool containsValue(java.lang.Object p1)
        {
            return Convert.ToBoolean(1);
        }
    }
}
