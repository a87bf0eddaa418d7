/*
 * Models a class handle for reflection-style lookup and keeps no state. Every method ignores its
 * arguments: members that return objects give null, and boolean predicates give true.
 */
using System;

namespace java.lang
{
    public class Class : java.io.Serializable
    {
        public static Class forName(String p1, bool p2, ClassLoader p3) { return null; }
        /// <summary>
        /// Both forName overloads return null for any name, so a caller that looks a type up and
        /// then calls a member on the result gets a null reference.
        /// </summary>
        public static Class forName(String p1) { return null; }

        public String toString() { return null; }
        public String getName() { return null; }
        public Object cast(Object p1) { return null; }
        public bool desiredAssertionStatus() { return true; }
        public String getCanonicalName() { return null; }
        public ClassLoader getClassLoader() { return null; }
        public Class[] getClasses() { return null; }
        public Class[] getDeclaredClasses() { return null; }
        public Class getEnclosingClass() { return null; }
        public Package getPackage() { return null; }
        public java.security.ProtectionDomain getProtectionDomain() { return null; }
        public java.io.InputStream getResourceAsStream(String p1) { return null; }
        public String getSimpleName() { return null; }
        /// <summary>
        /// Each of these six predicates returns true, so one instance reports itself as annotation,
        /// anonymous, enum, local, member and synthetic at once.
        /// </summary>
        public bool isAnnotation() { return true; }
        public bool isAnonymousClass() { return true; }
        public bool isEnum() { return true; }
        public bool isLocalClass() { return true; }
        public bool isMemberClass() { return true; }
        public bool isSynthetic() { return true; }
        public Object newInstance() { return null; }
    }
}
