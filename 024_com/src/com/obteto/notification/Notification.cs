/*
 * A serializable notification built on NotificationInfo, with four constructors that call the base
 * constructor and ignore their arguments. The Action alias binds to com.lorvidex.gdm.Action, so it
 * is not confused with System.Action, which is in scope through using System.
 */
using System;
using System.Collections;
using Action = com.lorvidex.gdm.Action;
namespace com.obteto.notification
{
	[Serializable]
	public class Notification : NotificationInfo
	{
		public Notification(string name, string module, Action action) : base()
		{
		}

		public Notification(string name, Action action, string entity, string code, string details) : base()
		{
		}

		public Notification(Notification copyFrom) : base()
		{
		}

		public Notification() : base()
		{
		}

		public virtual string toString()
		{
			return null;
		}

		/// <summary>
		/// A static lookup over a property array that returns null for any array and name.
		/// </summary>
		public static NotificationProperty getNotificationPropertyByName(NotificationProperty[] properties, string name)
		{
			return null;
		}

		public virtual NotificationDelivery[] getNotificationDeliveries()
		{
			return null;
		}

		public virtual void setNotificationDeliveries(NotificationDelivery[] deliveries)
		{
		}
		public virtual ICollection deliveries()
		{
			return null;
		}
	}
}
