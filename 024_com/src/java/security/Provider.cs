/*
 * An abstract security provider built on Properties, which makes it a Hashtable and a Map too. Its
 * own get and getProperty return null for any key, and its key, value and element views return
 * null. getName, getInfo and toString return null, and getVersion returns 1. AuthProvider adds
 * nothing to it.
 */
using System;
using java.util;
using System.Security.Cryptography;

namespace java.security
{
    public abstract class Provider : java.util.Properties
    {
        public java.lang.Object get(java.lang.Object p1)
        {
            return null;
        }
        public java.lang.String getProperty(java.lang.String p1)
        {
            return null;
        }
        public java.lang.String toString()
        {
            return null;
        }
        public java.util.Collection values()
        {
            return null;
        }
        public java.lang.String getName()
        {
            return null;
        }
        public java.util.Enumeration elements()
        {
            return null;
        }
        public java.util.Set keySet()
        {
            return null;
        }
        public java.util.Enumeration keys()
        {
            return null;
        }
        public java.lang.String getInfo()
        {
            return null;
        }
        public double getVersion()
        {
            return 1;
        }
    }
    public abstract class AuthProvider : Provider
    {
    }
}
