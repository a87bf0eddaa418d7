/*
 * Offers one static init entry point that does nothing when called.
 */
namespace com.obteto.notification
{
	public class NotificationStartup
	{
		public static void init()
		{
		}
	}
}
