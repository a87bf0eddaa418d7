/*
 * A serializable name and value pair belonging to a notification, with an id, a type id and the
 * owning notification id. The constructors ignore their arguments, getters return null or 1, and
 * setters store nothing.
 */
using System;
namespace com.obteto.notification
{
	[Serializable]
	public class NotificationProperty
	{
		public NotificationProperty(string name, string value) : base()
		{
		}
		public NotificationProperty() : base()
		{
		}

		/// <summary>
		/// toString is a plain virtual method, not an override of object.ToString, so string
		/// interpolation and concatenation do not call it.
		/// </summary>
		public virtual string toString()
		{
			return null;
		}

		public virtual string getName()
		{
			return null;
		}
		public virtual string getValue()
		{
			return null;
		}
		public virtual int getId()
		{
			return 1;
		}
		public virtual void setName(string name)
		{
		}
		public virtual void setValue(string value)
		{
		}
		public virtual void setId(int id)
		{
		}
		public virtual int getTypeId()
		{
			return 1;
		}
		public virtual void setTypeId(int typeId)
		{
		}
		public virtual int getNotificationId()
		{
			return 1;
		}
		public virtual void setNotificationId(int notificationId)
		{
		}
	}
}
