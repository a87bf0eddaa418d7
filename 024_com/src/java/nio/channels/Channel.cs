namespace java.nio.channels
{
	/// <summary>
	/// Wrapper interface for java.nio.channels.Channel
	/// </summary>
	public interface Channel : java.io.Closeable
	{
	}
}
