namespace java.io
{
	/// <summary>
	/// Wrapper interface for java.io.Serializable
	/// </summary>
	public interface Serializable
	{
	}
}
