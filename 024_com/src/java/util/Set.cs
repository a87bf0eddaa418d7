namespace java.util
{
	/// <summary>
	/// Wrapper interface for java.util.Set
	/// </summary>
	public interface Set : Collection
	{
	}
}
