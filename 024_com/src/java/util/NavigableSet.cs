namespace java.util
{
	/// <summary>
	/// Wrapper interface for java.util.NavigableSet
	/// </summary>
	public interface NavigableSet : SortedSet
	{
	}
}
