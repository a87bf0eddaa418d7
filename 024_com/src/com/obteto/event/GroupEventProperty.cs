/*
 * A PropertyItem subtype whose constructor ignores the item it is given, while the static clone
 * for one item and the one for an array each return null.
 */
namespace com.obteto.@event
{
    public class GroupEventProperty : com.obteto.types.type.PropertyItem
    {
        public GroupEventProperty()
        {
        }
        public GroupEventProperty(com.obteto.types.type.PropertyItem p1)
        {
        }
        public static GroupEventProperty clone(com.obteto.types.type.PropertyItem p1)
        {
            return null;
        }
        public static GroupEventProperty[] clone(com.obteto.types.type.PropertyItem[] p1)
        {
            return null;
        }
    }
}
