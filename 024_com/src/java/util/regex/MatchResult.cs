namespace java.util.regex
{
	/// <summary>
	/// Wrapper interface for java.util.regex.MatchResult
	/// </summary>
	public interface MatchResult
	{
	}
}
