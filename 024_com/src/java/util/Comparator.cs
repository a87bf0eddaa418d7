namespace java.util
{
	/// <summary>
	/// Wrapper interface for java.util.Comparator
	/// </summary>
	public interface Comparator
	{
	}
}
