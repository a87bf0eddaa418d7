/*
 * Subclass of PropertyItem whose constructors add nothing and whose static clone overloads return
 * null for any single item or array.
 */
using com.obteto.types.type;

namespace com.obteto.gdm.model {
    public class ProfileProperty : PropertyItem {
        public ProfileProperty() {}
        public ProfileProperty(PropertyItem p1) {}
        public static ProfileProperty clone(PropertyItem p1) {
            return null;
        }
        public static ProfileProperty[] clone(PropertyItem[] p1) {
            return null;
        }
    }
}
