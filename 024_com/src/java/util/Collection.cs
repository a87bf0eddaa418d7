namespace java.util
{
	/// <summary>
	/// Wrapper interface for java.util.Collection
	/// </summary>
	public interface Collection : java.lang.Iterable
	{
	}
}
