/*
 * Subclass of PropertyItem whose constructors add nothing and whose static clone overloads return
 * null for any single item or array.
 */
using com.obteto.types.type;

namespace com.obteto.gdm.model {
    public class VersionProperty : PropertyItem {
        public VersionProperty() {}
        public VersionProperty(PropertyItem p1) {}
        public static VersionProperty clone(PropertyItem p1) {
            return null;
        }
        public static VersionProperty[] clone(PropertyItem[] p1) {
            return null;
        }
    }
}
