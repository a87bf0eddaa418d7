namespace java.util
{
	/// <summary>
	/// Wrapper interface for java.util.RandomAccess
	/// </summary>
	public interface RandomAccess
	{
	}
}
