namespace java.security
{
	/// <summary>
	/// Wrapper interface for java.security.PrivilegedExceptionAction
	/// </summary>
	public interface PrivilegedExceptionAction
	{
	}
}
