namespace java.security
{
	/// <summary>
	/// Wrapper interface for java.security.PrivateKey
	/// </summary>
	public interface PrivateKey : Key
	{
	}
}
