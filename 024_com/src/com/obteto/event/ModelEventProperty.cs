/*
 * A PropertyItem subtype; its copy constructor takes nothing from the given item, and each static
 * clone overload, single or array, returns null for any input.
 */
namespace com.obteto.@event
{
    public class ModelEventProperty : com.obteto.types.type.PropertyItem
    {
        public ModelEventProperty()
        {
        }
        public ModelEventProperty(com.obteto.types.type.PropertyItem p1)
        {
        }
        public static ModelEventProperty clone(com.obteto.types.type.PropertyItem p1)
        {
            return null;
        }
        public static ModelEventProperty[] clone(com.obteto.types.type.PropertyItem[] p1)
        {
            return null;
        }
    }
}
