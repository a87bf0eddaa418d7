namespace java.util
{
	/// <summary>
	/// Wrapper interface for java.util.Queue
	/// </summary>
	public interface Queue : Collection
	{
	}
}
