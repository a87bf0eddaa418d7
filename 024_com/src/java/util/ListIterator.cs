namespace java.util
{
	/// <summary>
	/// Wrapper interface for java.util.ListIterator
	/// </summary>
	public interface ListIterator : Iterator
	{
	}
}
