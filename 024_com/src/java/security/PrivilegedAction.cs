namespace java.security
{
	/// <summary>
	/// Wrapper interface for java.security.PrivilegedAction
	/// </summary>
	public interface PrivilegedAction
	{
	}
}
