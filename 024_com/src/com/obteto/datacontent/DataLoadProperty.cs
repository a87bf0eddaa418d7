/*
 * PropertyItem subtype whose copy constructor ignores p1 and whose two clone overloads return null
 * for an item or an array.
 */
using com.obteto.types.type;

namespace com.obteto.datacontent
{
    public class DataLoadProperty : PropertyItem
	{
		public DataLoadProperty()
		{
		}
		public DataLoadProperty(PropertyItem p1)
		{
		}
		public static DataLoadProperty clone(PropertyItem p1)
		{
			return null;
		}
		public static DataLoadProperty[] clone(PropertyItem[] p1)
		{
			return null;
		}
	}
}
