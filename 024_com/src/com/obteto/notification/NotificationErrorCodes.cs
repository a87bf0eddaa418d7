/*
 * An empty class with only a public no-argument constructor and no codes.
 */
namespace com.obteto.notification
{
	public class NotificationErrorCodes
	{
		public NotificationErrorCodes()
		{
		}
	}
}
