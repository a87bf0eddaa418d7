namespace java.lang
{
	/// <summary>
	/// Wrapper class for java.lang.RuntimeException
	/// </summary>
	public class RuntimeException : Exception
	{
		public RuntimeException() { }
	}
}
