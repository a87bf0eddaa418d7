/*
 * PropertyItem subtype whose constructors take nothing from p1 and whose clone overloads return
 * null for a single item or an array.
 */
using com.obteto.types.type;

namespace com.obteto.datacontent
{
    public class DataPackageProperty : PropertyItem
	{
		public DataPackageProperty()
		{
		}
		public DataPackageProperty(PropertyItem p1)
		{
		}
		public static DataPackageProperty clone(PropertyItem p1)
		{
			return null;
		}
		public static DataPackageProperty[] clone(PropertyItem[] p1)
		{
			return null;
		}
	}
}
