namespace java.io
{
	/// <summary>
	/// Wrapper interface for java.io.ObjectStreamConstants
	/// </summary>
	public interface ObjectStreamConstants
	{
	}
}
