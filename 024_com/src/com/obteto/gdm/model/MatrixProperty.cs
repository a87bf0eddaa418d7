/*
 * MatrixProperty is a PropertyItem subclass whose constructors do nothing. Both static clone
 * helpers return null whatever is passed, one for a single item and one for an array.
 */
namespace com.obteto.gdm.model
{
    public class MatrixProperty : com.obteto.types.type.PropertyItem
    {
        public MatrixProperty()
        {
        }

        public MatrixProperty(com.obteto.types.type.PropertyItem p1)
        {
        }

        public static MatrixProperty clone(com.obteto.types.type.PropertyItem p1)
        {
            return default(MatrixProperty);
        }

        public static MatrixProperty[] clone(com.obteto.types.type.PropertyItem[] p1)
        {
            return default(MatrixProperty[]);
        }
    }
}
