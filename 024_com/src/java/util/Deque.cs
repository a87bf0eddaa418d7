namespace java.util
{
	/// <summary>
	/// Wrapper interface for java.util.Deque
	/// </summary>
	public interface Deque : Queue
	{
	}
}
