namespace java.security
{
	/// <summary>
	/// Wrapper interface for java.security.PublicKey
	/// </summary>
	public interface PublicKey : Key
	{
	}
}
