using java.lang;

namespace java.util
{
	/// <summary>
	/// The message and cause passed in are not kept.
	/// </summary>
	public class ServiceConfigurationError : Error
	{
		public ServiceConfigurationError(String p1)
		{
		}

		public ServiceConfigurationError(String p1, Throwable p2)
		{
		}
	}
}
