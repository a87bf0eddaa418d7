namespace java.lang
{
	/// <summary>
	/// Wrapper interface for java.lang.Cloneable
	/// </summary>
	public interface Cloneable
	{
	}
}
