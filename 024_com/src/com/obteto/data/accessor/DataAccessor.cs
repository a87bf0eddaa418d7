namespace com.obteto.data.accessor
{
	/// <summary>
	/// Reads and writes data objects at a resource.
	/// </summary>
	public interface DataAccessor
	{
	}
}
