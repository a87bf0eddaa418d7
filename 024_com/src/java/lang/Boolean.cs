/*
 * Mirrors a boolean wrapper. The constructors store nothing, and each method ignores its arguments
 * and returns a fixed value, so no instance reflects the value it was built from.
 */
using System;

namespace java.lang
{
    public class Boolean : java.io.Serializable, Comparable
    {
        public Boolean(String p1) { }
        /// <summary>
        /// Here bool is the C# keyword for System.Boolean, so this class's own name never shadows
        /// it.
        /// </summary>
        public Boolean(bool p1) { }

        public bool equals(Object p1) { return true; }
        public String toString() { return null; }
        public static String toString(bool p1) { return null; }
        public int hashCode() { return 1; }
        public int compareTo(Object p1) { return 1; }
        public int compareTo(Boolean p1) { return 1; }
        public static bool getBoolean(String p1) { return true; }
        public bool booleanValue() { return true; }
        public static Boolean valueOf(String p1) { return null; }
        public static Boolean valueOf(bool p1) { return null; }
        public static bool parseBoolean(String p1) { return true; }
    }
}
