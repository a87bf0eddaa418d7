namespace java.util
{
	/// <summary>
	/// Wrapper interface for java.util.SortedSet
	/// </summary>
	public interface SortedSet : Set
	{
	}
}
