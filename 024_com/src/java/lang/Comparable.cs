namespace java.lang
{
	/// <summary>
	/// Wrapper interface for java.lang.Comparable
	/// </summary>
	public interface Comparable
	{
	}
}
