/*
 * URI for a group that derives from BaseURI and offers parts such as profile type code, version,
 * model type code, group type code and group name. The constructors ignore their input, and every
 * part getter and toURI returns null.
 */
namespace com.obteto.gdm.group {
    public class GroupURI : com.lorvidex.util.BaseURI {
        /// <summary>
        /// The string argument is ignored, so its parts cannot be read back through the getters
        /// below.
        /// </summary>
        public GroupURI(string p1) {
        }
    
        public GroupURI() {
        }
    
        /// <summary>
        /// Returns null rather than one URI per input string, even for an empty array.
        /// </summary>
        public static GroupURI[] toURI(string[] p1) {
            return null;
        }
    
        public string getProfileTypeCode() {
            return null;
        }
    
        public string getVersion() {
            return null;
        }
    
        public string getModelTypeCode() {
            return null;
        }
    
        public string getGroupTypeCode() {
            return null;
        }
    
        public string getGroupName() {
            return null;
        }
    }
}
