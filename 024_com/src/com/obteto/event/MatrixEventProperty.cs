/*
 * A PropertyItem subtype: the copy constructor reads nothing from its argument, and the single and
 * array clone overloads both return null instead of new items.
 */
namespace com.obteto.@event
{
    public class MatrixEventProperty : com.obteto.types.type.PropertyItem
    {
        public MatrixEventProperty()
        {
        }
        public MatrixEventProperty(com.obteto.types.type.PropertyItem p1)
        {
        }
        public static MatrixEventProperty clone(com.obteto.types.type.PropertyItem p1)
        {
            return null;
        }
        public static MatrixEventProperty[] clone(com.obteto.types.type.PropertyItem[] p1)
        {
            return null;
        }
    }
}
