namespace java.nio.channels
{
	/// <summary>
	/// Wrapper interface for java.nio.channels.ByteChannel
	/// </summary>
	public interface ByteChannel : ReadableByteChannel, WritableByteChannel
	{
	}
}
