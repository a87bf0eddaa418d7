namespace com.obteto.notification
{
	/// <summary>
	/// Notification web service actions.
	/// </summary>
	public interface NotificationActions
	{
	}
}
