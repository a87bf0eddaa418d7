namespace java.lang
{
	/// <summary>
	/// Wrapper interface for java.lang.CharSequence
	/// </summary>
	public interface CharSequence
	{
	}
}
