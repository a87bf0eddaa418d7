/*
 * Exposes a static populateChecks method whose body is empty.
 */
namespace com.obteto.dataquality
{
	public class TimeSeriesChecksHelper
	{
		public TimeSeriesChecksHelper()
		{
		}
		public static void populateChecks()
		{
		}
	}

}
