namespace java.util
{
	/// <summary>
	/// Wrapper interface for java.util.Map
	/// </summary>
	public interface Map
	{
	}
}
