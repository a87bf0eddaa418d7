namespace java.lang
{
	/// <summary>
	/// Wrapper class for java.lang.Exception
	/// </summary>
	public class Exception : Throwable
	{
		public Exception() { }
	}
}
