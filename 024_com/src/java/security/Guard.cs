namespace java.security
{
	/// <summary>
	/// Wrapper interface for java.security.Guard
	/// </summary>
	public interface Guard
	{
	}
}
