/*
 * saveDataLoad takes a collection and ignores it, storing nothing.
 */
namespace com.obteto.datacontent
{
	public class DataContentMessageHandler
	{
		public DataContentMessageHandler()
		{
		}
		public void saveDataLoad(java.util.Collection p1)
		{
		}
	}
}
