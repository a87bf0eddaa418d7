/*
 * A PropertyItem subtype: the constructor given an item copies nothing from it, and the single and
 * array clone methods each return null rather than copies.
 */
namespace com.obteto.@event
{
    public class ProfileEventProperty : com.obteto.types.type.PropertyItem
    {
        public ProfileEventProperty()
        {
        }
        public ProfileEventProperty(com.obteto.types.type.PropertyItem p1)
        {
        }
        public static ProfileEventProperty clone(com.obteto.types.type.PropertyItem p1)
        {
            return null;
        }
        public static ProfileEventProperty[] clone(com.obteto.types.type.PropertyItem[] p1)
        {
            return null;
        }
    }
}
