namespace java.util
{
	/// <summary>
	/// Wrapper interface for java.util.NavigableMap
	/// </summary>
	public interface NavigableMap : SortedMap
	{
	}
}
