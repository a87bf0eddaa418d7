namespace java.nio.channels
{
	/// <summary>
	/// Wrapper interface for java.nio.channels.WritableByteChannel
	/// </summary>
	public interface WritableByteChannel : Channel
	{
	}
}
