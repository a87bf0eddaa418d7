/*
 * PropertyItem subtype whose constructors copy nothing from p1 and whose clone overloads return
 * null for an item or an array.
 */
using com.obteto.types.type;

namespace com.obteto.datacontent
{
    public class DataFileProperty : PropertyItem
	{
		public DataFileProperty()
		{
		}
		public DataFileProperty(PropertyItem p1)
		{
		}
		public static DataFileProperty clone(PropertyItem p1)
		{
			return null;
		}
		public static DataFileProperty[] clone(PropertyItem[] p1)
		{
			return null;
		}
	}
}
