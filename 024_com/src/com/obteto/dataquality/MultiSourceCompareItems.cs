/*
 * Collection of MultiSourceCompareItem entries held in a TreeMap.
 */
namespace com.obteto.dataquality
{
	public class MultiSourceCompareItems
	{
		public MultiSourceCompareItems(MultiSourceCompareItem p1)
		{
		}
		public MultiSourceCompareItems()
		{
		}
		/// <summary>
		/// Takes two numeric series and returns null for any pair.
		/// </summary>
		public com.lorvidex.data.NumericSeries add(com.lorvidex.data.NumericSeries p1, com.lorvidex.data.NumericSeries p2)
		{
			return null;
		}
		public java.util.TreeMap getItems()
		{
			return null;
		}
		public void setItems(java.util.TreeMap p1)
		{
		}
	}

}
