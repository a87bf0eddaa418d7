namespace java.nio.channels
{
	/// <summary>
	/// Wrapper interface for java.nio.channels.GatheringByteChannel
	/// </summary>
	public interface GatheringByteChannel : WritableByteChannel
	{
	}
}
