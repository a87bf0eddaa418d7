/*
 * Takes a collection of notifications through one virtual handler that returns without reading it.
 */
using System.Collections;
namespace com.obteto.notification
{
	public class NotificationMessageHandler
	{
		public virtual void handleNotification(ICollection notifications)
		{
		}
	}
}
