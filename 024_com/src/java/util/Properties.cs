/*
 * A Hashtable of string properties that keeps no entries. The copy constructor takes nothing from
 * its argument, both getProperty overloads return null, the list and store methods write nothing
 * to the given stream or writer, and propertyNames and stringPropertyNames return null.
 */
using System;
using java.util;
using java.io;
using System.Collections;

namespace java.util
{
    public class Properties : Hashtable
    {
        public Properties(Properties p1)
        {
        }
        public Properties()
        {
        }
        public java.lang.String getProperty(java.lang.String p1)
        {
            return null;
        }
        /// <summary>
        /// Returns null for any key, not the default passed as the second argument.
        /// </summary>
        public java.lang.String getProperty(java.lang.String p1, java.lang.String p2)
        {
            return null;
        }
        public void list(PrintStream p1)
        {
        }
        public void list(PrintWriter p1)
        {
        }
        public Enumeration propertyNames()
        {
            return null;
        }
        public void store(java.io.OutputStream p1, java.lang.String p2)
        {
        }
        public void store(Writer p1, java.lang.String p2)
        {
        }
        public Set stringPropertyNames()
        {
            return null;
        }
    }
}
