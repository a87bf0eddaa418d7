namespace java.security
{
	/// <summary>
	/// Wrapper interface for java.security.Key
	/// </summary>
	public interface Key : java.io.Serializable
	{
	}
}
