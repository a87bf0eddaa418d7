/*
 * Static JSON string helpers: toString for one object and toStrings for a list. Both return null
 * for any input.
 */
using com.obteto.util;
using java.lang;
using java.util;
using System;

namespace com.obteto.util
{
    public class JsonBuilder
    {
        public JsonBuilder()
        {}
        public static java.lang.String toString(java.lang.Object value)
        {
            return null;
        }
        /// <summary>
        /// Returns null rather than an ArrayList, even for an empty input list.
        /// </summary>
        public static java.util.ArrayList toStrings(java.util.List values)
        {
            return null;
        }
    }
}
