namespace java.util
{
	/// <summary>
	/// Wrapper interface for java.util.Iterator
	/// </summary>
	public interface Iterator
	{
	}
}
