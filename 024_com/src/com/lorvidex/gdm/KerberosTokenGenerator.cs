/*
 * Implements the Java PrivilegedExceptionAction contract, whose run method is what a privileged
 * caller invokes; here the constructor discards the server, domain and client names and run
 * returns null.
 */
namespace com.lorvidex.gdm {
    using System;
    using java.util;
    using java.text;
    using java.io;
    using com.lorvidex.util;
    using System.Security.Principal;
    using java.security;
    using System.Security.Cryptography;
    using String = java.lang.String;

    public class KerberosTokenGenerator : PrivilegedExceptionAction {
        public KerberosTokenGenerator(String p_serverName, String p_domainName, String p_clientName) { }

        public KerberosTokenGenerator() { }

        public java.lang.Object run() { return null; }
    }
}
