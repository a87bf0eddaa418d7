/*
 * A PropertyItem subtype whose copy constructor takes nothing from its argument, and whose static
 * clone overloads, single and array, both return null rather than a copy.
 */
namespace com.obteto.@event
{
    public class CurveEventProperty : com.obteto.types.type.PropertyItem
    {
        public CurveEventProperty()
        {
        }
        public CurveEventProperty(com.obteto.types.type.PropertyItem p1)
        {
        }
        public static CurveEventProperty clone(com.obteto.types.type.PropertyItem p1)
        {
            return null;
        }
        public static CurveEventProperty[] clone(com.obteto.types.type.PropertyItem[] p1)
        {
            return null;
        }
    }
}
