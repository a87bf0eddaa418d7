/*
 * Implements ServerAdminActions for server settings, client settings, logger levels, license and
 * session info, and system properties. It keeps no state and no method depends on an earlier call,
 * so the methods can be called in any order. Every query returns a fixed value: null for objects,
 * strings and arrays, and true for the database check. Every delete, the logger setter and init
 * have empty bodies. Callers that read results must therefore handle null arrays and objects.
 */
namespace com.obteto.admin {
    public class ServerAdminActionsService : ServerAdminActions {
        public ServerAdminActionsService() {
        }
    
        public void init() {
        }
    
        public string getBuildVersion() {
            return null;
        }
    
        /// <summary>
        /// Returns null for any key pair, so a caller cannot tell an unknown setting from a known
        /// one.
        /// </summary>
        public ServerSetting getServerSetting(string p1, string p2) {
            return null;
        }
    
        public com.obteto.license.LicenseInfo getLicenseInfo() {
            return null;
        }
    
        public string getServerTimeZone() {
            return null;
        }
    
        public string getLoggerLevel(string p1) {
            return null;
        }
    
        public void setLoggerLevel(string p1, string p2) {
        }
    
        /// <summary>
        /// Reports true without touching any connection, so it says nothing about the real state of
        /// a database.
        /// </summary>
        public bool isDatabaseAlive() {
            return true;
        }
    
        /// <summary>
        /// Returns null instead of the setting it was given. Callers that reuse the result must
        /// fall back to their own copy, and the same holds for updateServerSettings below.
        /// </summary>
        public ServerSetting updateServerSetting(ServerSetting p1) {
            return null;
        }
    
        public ServerSetting[] getServerSettings(string p1) {
            return null;
        }
    
        public ServerSetting[] updateServerSettings(ServerSetting[] p1) {
            return null;
        }
    
        public void deleteServerSetting(int p1) {
        }
    
        /// <summary>
        /// Takes boxed java.lang.Integer ids rather than ints, so an element may be null. The body
        /// is empty, so nothing is removed either way.
        /// </summary>
        public void deleteServerSettings(java.lang.Integer[] p1) {
        }
    
        /// <summary>
        /// Returns null for any three strings, so no default value is ever produced.
        /// </summary>
        public string getDefaultServerSetting(string p1, string p2, string p3) {
            return null;
        }
    
        public com.obteto.types.type.PropertyItem[] getSystemProperties() {
            return null;
        }
    
        public ClientSettingInfo[] getAllClientSettings(int p1) {
            return null;
        }
    
        public ClientSetting getClientSetting(string p1, int p2) {
            return null;
        }
    
        /// <summary>
        /// Returns null, so the caller gets no ClientSettingInfo carrying an id for what it saved.
        /// </summary>
        public ClientSettingInfo saveClientSetting(string p1, string p2, int p3) {
            return null;
        }
    
        public void deleteClientSetting(string p1, int p2) {
        }
    
        public com.obteto.license.SessionInfo[] getSessionInfos() {
            return null;
        }
    
        public ClientSettingInfo[] getClientSettingsByGroup(string p1) {
            return null;
        }
    
        public ClientSettingInfo[] getClientSettingsByFormulaGroup(string p1) {
            return null;
        }
    }
}
