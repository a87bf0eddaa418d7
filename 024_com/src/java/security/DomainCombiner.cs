namespace java.security
{
	/// <summary>
	/// Wrapper interface for java.security.DomainCombiner
	/// </summary>
	public interface DomainCombiner
	{
	}
}
