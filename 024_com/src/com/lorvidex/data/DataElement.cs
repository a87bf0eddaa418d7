/*
 * Base element type whose getStatus returns 1, equal to STATUS_NO_DATA, for every instance.
 */
namespace com.lorvidex.data
{
	public class DataElement : java.io.Serializable
	{
		public const int STATUS_OK = 0;

		public const int STATUS_NO_DATA = 1;

		public DataElement()
		{
		}

		public virtual int getStatus()
		{
			return 1;
		}
	}
}
