/*
 * A PropertyItem subtype whose constructor discards the item passed to it, while both static clone
 * overloads, for one item or many, return null.
 */
namespace com.obteto.@event
{
    public class OptionEventProperty : com.obteto.types.type.PropertyItem
    {
        public OptionEventProperty()
        {
        }
        public OptionEventProperty(com.obteto.types.type.PropertyItem p1)
        {
        }
        public static OptionEventProperty clone(com.obteto.types.type.PropertyItem p1)
        {
            return null;
        }
        public static OptionEventProperty[] clone(com.obteto.types.type.PropertyItem[] p1)
        {
            return null;
        }
    }
}
