/*
 * Subclass of PropertyItem whose constructors add nothing and whose static clone overloads return
 * null for any single item or array.
 */
using com.obteto.types.type;

namespace com.obteto.gdm.model {
    public class OptionProperty : PropertyItem {
        public OptionProperty() {}
        public OptionProperty(PropertyItem p1) {}
        public static OptionProperty clone(PropertyItem p1) {
            return null;
        }
        public static OptionProperty[] clone(PropertyItem[] p1) {
            return null;
        }
    }
}
