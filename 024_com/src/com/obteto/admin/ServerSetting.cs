/*
 * Holds one server setting as key, value, description, section, type id, id and system flag, with
 * Java-style accessors. All three constructors ignore their arguments and no field is kept.
 * Setters and copy discard their input, and getters return null, 1 or true. Both getCacheKey forms
 * return null, so a key built from this class is always null.
 */
namespace com.obteto.admin {
    using System;
    public class ServerSetting : java.io.Serializable {
        /// <summary>
        /// Six-argument constructor whose parameters are all ignored, so the new instance reads the
        /// same as one made by the no-argument constructor.
        /// </summary>
        public ServerSetting(string p1, string p2, string p3, string p4, int p5, bool p6) {
        }
    
        public ServerSetting() {
        }
    
        public ServerSetting(string p1, string p2, string p3) {
        }
    
        public string getValue() {
            return null;
        }
    
        public string getKey() {
            return null;
        }
    
        public int getId() {
            return 1;
        }
    
        /// <summary>
        /// Empty body: nothing is copied from the argument, and a null argument is accepted without
        /// error.
        /// </summary>
        public void copy(ServerSetting p1) {
        }
    
        public void setValue(string p1) {
        }
    
        public string getCacheKey() {
            return null;
        }
    
        /// <summary>
        /// Returns null for any pair of strings, so every pair maps to the same null cache key.
        /// </summary>
        public static string getCacheKey(string p1, string p2) {
            return null;
        }
    
        public void setId(int p1) {
        }
    
        public string getDescription() {
            return null;
        }
    
        public void setDescription(string p1) {
        }
    
        public int getTypeId() {
            return 1;
        }
    
        public void setTypeId(int p1) {
        }
    
        /// <summary>
        /// Always true, so every setting reads as a system setting whatever setIsSystem received.
        /// </summary>
        public bool getIsSystem() {
            return true;
        }
    
        public void setIsSystem(bool p1) {
        }
    
        public string getSection() {
            return null;
        }
    
        public void setSection(string p1) {
        }
    
        public void setKey(string p1) {
        }
    }
}
