using System;
using java.util;
using java.text;
using com.lorvidex.util;
using String = java.lang.String;
using Integer = java.lang.Integer;

namespace com.lorvidex.gdm {
    /// <summary>
    /// Utility class to parse a server URL.<br>
    /// <br>
    /// Credentials? (userPassword) extracted from URI if available.<br>
    /// Timeout (?;timeout) extracted from URI if available.<br>
    /// ProxyServer (!proxyServer) extracted from URI if availale.<br>
    /// ProxyPort (!proxyPort) extracted from URI if available.<br>
    /// <br>
    /// tcp://localhost:2102 is used if URI is empty or invalid.<br>
    /// <br>
    /// WCF=/GDM_3.0SP2/services/Service<br>
    /// Webs=/GDM_3.0SP2/services/WebsService
    /// </summary>
    public class ServerURI : BaseURI {
        /// <summary>
        /// Constructor.<br>
        /// </summary>
        public ServerURI(String uri) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ServerURI() { }

        /// <summary>
        /// Convert the URI to a String
        /// </summary>
        public String toString() { return null; }

        /// <summary>
        /// The name of the machine on which the server is running. Not that the
        /// name must resolvable (DNS can do the job, otherwise entries can be made in the hosts file)
        /// </summary>
        public String getName() { return null; }

        /// <summary>
        /// Setters here do not change what the getters return.
        /// </summary>
        public void setName(String n) { }

        /// <summary>
        /// The port on which the server is accepting connections
        /// </summary>
        public int getPort() { return 1; }

        /// <summary>
        /// The username that was supplied in the URI
        /// </summary>
        public String getUsername() { return null; }

        public void setUsername(String username) { }

        /// <summary>
        /// The password that was supplied in the URI
        /// </summary>
        public String getPassword() { return null; }

        public void setPassword(String password) { }

        /// <summary>
        /// Takes a nullable Integer, whereas getPort and getProxyPort use a plain int.
        /// </summary>
        public void setTimeout(Integer timeout) { }

        public String getService() { return null; }

        public String getServer() { return null; }

        public void setServer(String server) { }

        public void setPort(int port) { }

        public void setService(String service) { }

        /// <summary>
        /// Returns null, so unboxing the result without a check throws.
        /// </summary>
        public Integer getTimeout() { return null; }

        public String getProxyServer() { return null; }

        public void setProxyServer(String proxyServer) { }

        /// <summary>
        /// Always 1, regardless of setProxyPort.
        /// </summary>
        public int getProxyPort() { return 1; }

        /// <summary>
        /// Takes Integer while the getter returns int; a null here cannot round-trip through
        /// getProxyPort.
        /// </summary>
        public void setProxyPort(Integer proxyPort) { }
    }
}
