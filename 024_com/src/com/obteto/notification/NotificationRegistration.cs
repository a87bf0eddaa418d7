/*
 * An empty class with no members beyond the implicit public parameterless constructor.
 */
namespace com.obteto.notification
{
	public class NotificationRegistration
	{

	}
}
