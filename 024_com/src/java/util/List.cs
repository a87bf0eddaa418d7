namespace java.util
{
	/// <summary>
	/// Wrapper interface for java.util.List
	/// </summary>
	public interface List : Collection
	{
	}
}
