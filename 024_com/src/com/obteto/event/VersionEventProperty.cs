/*
 * A PropertyItem subtype whose copy constructor ignores its argument, and whose two static clone
 * overloads, one item or an array, return null.
 */
namespace com.obteto.@event
{
    public class VersionEventProperty : com.obteto.types.type.PropertyItem
    {
        public VersionEventProperty()
        {
        }
        public VersionEventProperty(com.obteto.types.type.PropertyItem p1)
        {
        }
        public static VersionEventProperty clone(com.obteto.types.type.PropertyItem p1)
        {
            return null;
        }
        public static VersionEventProperty[] clone(com.obteto.types.type.PropertyItem[] p1)
        {
            return null;
        }
    }
}
