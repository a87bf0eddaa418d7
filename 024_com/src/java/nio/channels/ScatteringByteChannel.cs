namespace java.nio.channels
{
	/// <summary>
	/// Wrapper interface for java.nio.channels.ScatteringByteChannel
	/// </summary>
	public interface ScatteringByteChannel : ReadableByteChannel
	{
	}
}
