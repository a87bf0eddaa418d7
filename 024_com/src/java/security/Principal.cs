namespace java.security
{
	/// <summary>
	/// Wrapper interface for java.security.Principal
	/// </summary>
	public interface Principal
	{
	}
}
