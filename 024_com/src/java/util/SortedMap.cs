namespace java.util
{
	/// <summary>
	/// Wrapper interface for java.util.SortedMap
	/// </summary>
	public interface SortedMap : Map
	{
	}
}
