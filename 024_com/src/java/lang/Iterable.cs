namespace java.lang
{
	/// <summary>
	/// Wrapper interface for java.lang.Iterable
	/// </summary>
	public interface Iterable
	{
	}
}
