namespace java.lang
{
	/// <summary>
	/// Wrapper interface for java.lang.Readable
	/// </summary>
	public interface Readable
	{
	}
}
