/*
 * Adapts a PropertyItem as a system property. Both constructors and both clone forms ignore their
 * input, and both clone forms return null.
 */
namespace com.obteto.admin {
    public class SystemProperty : com.obteto.types.type.PropertyItem {
        public SystemProperty() {
        }
    
        public SystemProperty(com.obteto.types.type.PropertyItem p1) {
        }
    
        public static SystemProperty clone(com.obteto.types.type.PropertyItem p1) {
            return null;
        }
    
        /// <summary>
        /// Returns null rather than an array, even for an empty input array, so callers must check
        /// before indexing.
        /// </summary>
        public static SystemProperty[] clone(com.obteto.types.type.PropertyItem[] p1) {
            return null;
        }
    }
}
