/*
 * CurveProperty is a PropertyItem subclass whose constructors do nothing. Its two static clone
 * helpers return null whatever is passed: a single item gives a null CurveProperty, and an array
 * gives a null array rather than one of the same length.
 */
namespace com.obteto.gdm.model
{
    public class CurveProperty : com.obteto.types.type.PropertyItem
    {
        public CurveProperty()
        {
        }

        public CurveProperty(com.obteto.types.type.PropertyItem p1)
        {
        }

        public static CurveProperty clone(com.obteto.types.type.PropertyItem p1)
        {
            return default(CurveProperty);
        }

        public static CurveProperty[] clone(com.obteto.types.type.PropertyItem[] p1)
        {
            return default(CurveProperty[]);
        }
    }
}
