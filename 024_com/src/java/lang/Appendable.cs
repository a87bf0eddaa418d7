namespace java.lang
{
	/// <summary>
	/// Wrapper interface for java.lang.Appendable
	/// </summary>
	public interface Appendable
	{
	}
}
