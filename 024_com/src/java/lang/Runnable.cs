namespace java.lang
{
	/// <summary>
	/// Wrapper interface for java.lang.Runnable
	/// </summary>
	public interface Runnable
	{
	}
}
