namespace java.io
{
	/// <summary>
	/// Wrapper interface for java.io.Flushable
	/// </summary>
	public interface Flushable
	{
	}
}
