namespace java.nio.channels
{
	/// <summary>
	/// Wrapper interface for java.nio.channels.ReadableByteChannel
	/// </summary>
	public interface ReadableByteChannel : Channel
	{
	}
}
