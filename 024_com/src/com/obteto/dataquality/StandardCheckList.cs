/*
 * A QualityCheckList whose getChecks and getListeners both return null.
 */
namespace com.obteto.dataquality
{
	public class StandardCheckList : QualityCheckList
	{
		public StandardCheckList()
		{
		}

		public StandardCheck[] getChecks()
		{
			return null;
		}

		public com.lorvidex.dataquality.DataSuspectListener[] getListeners()
		{
			return null;
		}
	}

}
