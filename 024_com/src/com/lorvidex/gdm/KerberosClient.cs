using System;
using java.util;
using java.text;
using java.io;
using String = java.lang.String;

namespace com.lorvidex.gdm {
    /// <summary>
    /// Client to generate a token
    /// </summary>
    public class KerberosClient {
        /// <summary>
        /// Constructor
        /// </summary>
        public KerberosClient() { }

        /// <summary>
        /// Gets the token if possible, otherwise null.
        /// </summary>
        public static String getTokenLocal(String url) { return null; }

        /// <summary>
        /// Gets the domain name.
        /// </summary>
        public static String getDomainName() { return null; }

        /// <summary>
        /// Returns null for every url, as do the other token getters, so callers must handle a
        /// missing token.
        /// </summary>
        public static String getToken(String url) { return null; }

        /// <summary>
        /// Gets the Kerberos token
        /// </summary>
        public static String getKeberosToken(String url) { return null; }
    }
}
