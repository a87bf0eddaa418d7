namespace com.lorvidex.util
{
	/// <summary>
	/// Server log.
	/// </summary>
	public class Log
	{
		public Log() { }
	}
}
