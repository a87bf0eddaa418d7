/*
 * Adapts a PropertyItem as a group property. Both constructors and both clone forms ignore their
 * input, and both clone forms return null.
 */
namespace com.obteto.gdm.group {
    public class GroupProperty : com.obteto.types.type.PropertyItem {
        public GroupProperty() {
        }
    
        public GroupProperty(com.obteto.types.type.PropertyItem p1) {
        }
    
        public static GroupProperty clone(com.obteto.types.type.PropertyItem p1) {
            return null;
        }
    
        /// <summary>
        /// Returns null rather than an array, even for an empty input array.
        /// </summary>
        public static GroupProperty[] clone(com.obteto.types.type.PropertyItem[] p1) {
            return null;
        }
    }
}
