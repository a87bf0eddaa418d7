namespace java.util
{
	/// <summary>
	/// Wrapper interface for java.util.Enumeration
	/// </summary>
	public interface Enumeration
	{
	}
}
