/*
 * A serializable delivery record tying a message to a user, an alert method and a notification id,
 * with its own id and a dismissed flag. The four-argument constructor and every setter discard
 * their input, and the getters return null, 1 or true.
 */
using System;
namespace com.obteto.notification
{
	[Serializable]
	public class NotificationDelivery
	{
		/// <summary>
		/// The int parameter named alert matches getAlertMethod by position, but it is not stored.
		/// </summary>
		public NotificationDelivery(string message, int userId, int alert, int notificationId)
		{
		}
		public NotificationDelivery()
		{
		}

		public virtual string getMessage()
		{
			return null;
		}

		public virtual int getId()
		{
			return 1;
		}
		public virtual void setId(int id)
		{
		}
		public virtual void setMessage(string message)
		{
		}
		public virtual int getUserId()
		{
			return 1;
		}
		public virtual void setUserId(int userId)
		{
		}
		public virtual int getAlertMethod()
		{
			return 1;
		}
		public virtual int getNotificationId()
		{
			return 1;
		}
		public virtual void setNotificationId(int notificationId)
		{
		}
		public virtual void setAlertMethod(int alertMethod)
		{
		}
		public virtual bool getIsDismissed()
		{
			return true;
		}
		public virtual void setIsDismissed(bool dismissed)
		{
		}
	}
}
