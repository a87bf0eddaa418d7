/*
 * PropertyItem subtype whose constructors copy nothing and whose clone overloads return null. Its
 * key-matching helper returns null for any pair of arrays.
 */
using com.obteto.types.type;
namespace com.obteto.datacontent
{
    public class DataOutputFileProperty : PropertyItem
	{
		public DataOutputFileProperty()
		{
		}
		public DataOutputFileProperty(PropertyItem p1)
		{
		}
		public static DataOutputFileProperty clone(PropertyItem p1)
		{
			return null;
		}
		public static DataOutputFileProperty[] clone(PropertyItem[] p1)
		{
			return null;
		}
		public static java.util.Collection getPropertyItemsByKey(PropertyItem[] p1, PropertyItem[] p2)
		{
			return null;
		}
	}
}
