namespace java.util
{
	/// <summary>
	/// Wrapper interface for java.util.EventListener
	/// </summary>
	public interface EventListener
	{
	}
}
