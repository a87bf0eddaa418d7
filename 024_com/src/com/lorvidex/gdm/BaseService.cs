using System;
using java.util;
using java.text;
using java.io;
using java.sql;
using String = java.lang.String;

namespace com.lorvidex.gdm {
    /// <summary>
    /// Base service implementation class.
    /// </summary>
    public class BaseService : BaseActions {
        /// <summary>
        /// Constructor.
        /// </summary>
        public BaseService() { }

        /// <summary>
        /// Connect the JNI object to a Server URI via it's CORBA static connect method.
        /// </summary>
        public void connect(ServerURI uri) { }

        /// <summary>
        /// Exposes an exception within the JNI object for inspection after a fail to connect.
        /// </summary>
        public Exception exception() { return null; }

        /// <summary>
        /// Delare the api connection alive.
        /// </summary>
        /// <returns>True or false</returns>
        public bool isConnected() { return true; }

        /// <summary>
        /// Disconnect and release the manager.
        /// </summary>
        public void disconnect() { }

        /// <summary>
        /// Disconnect manager and reconnect using the supplied URI
        /// </summary>
        public void reconnect(ServerURI uri) { }

        /// <summary>
        /// Notify the api of an exception
        /// </summary>
        public bool hasException() { return true; }

        /// <summary>
        /// Get the current version of the gdm.
        /// </summary>
        public String getVersion() { return null; }

        /// <summary>
        /// Get the server URI (if passed in!)
        /// </summary>
        public ServerURI getServerUri() { return null; }

        /// <summary>
        /// Set the ServerURI for the Service, this is used to kick up a gui 
        /// to allow the user to change the server if it has failed
        /// </summary>
        public void setServerUri(ServerURI uri) { }

        /// <summary>
        /// Test the connection to the server, reconnecting if necessary.
        /// </summary>
        public bool testConnection() { return true; }

        /// <summary>
        /// This is the login that will be used to connect to the server
        /// </summary>
        public String getLoginId() { return null; }

        /// <summary>
        /// This method exposes a way of clearing the exceptions that occur during a connection
        /// </summary>
        public void clearException() { }

        /// <summary>
        /// Registers a handler for the exceptions that occur during a connection
        /// </summary>
        public void onException(ExceptionHandler handler) { }

        /// <summary>
        /// Sets the default service URI properly!
        /// </summary>
        /// <para>
        /// URI has to be dynamically checked for each instance. This ensures that
        /// a reconnection occurs if the required URI has changed.
        /// </para>
        public static void setDefaultServerURI(ServerURI uri) { }
    }
}
