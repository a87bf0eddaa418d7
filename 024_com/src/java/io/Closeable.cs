namespace java.io
{
	/// <summary>
	/// Wrapper interface for java.io.Closeable
	/// </summary>
	public interface Closeable
	{
	}
}
