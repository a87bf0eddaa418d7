/*
 * A serializable alert with name, id, description, enabled flag, owning user id, alert method,
 * expiry, and arrays of events and policies. Getters return null, 1 or true, while setters and
 * copy keep nothing. Every alert therefore reads as enabled with no expiry.
 */
using System;
using System.Collections;
namespace com.obteto.notification
{
	[Serializable]
	public class NotificationAlert
	{
        
		public NotificationAlert()
		{
		}
		public virtual string getName()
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
		public virtual void copy(NotificationAlert from)
		{
		}
		public virtual void setId(int id)
		{
		}
		public virtual bool getIsEnabled()
		{
			return true;
		}
		public virtual void setIsEnabled(bool enabled)
		{
		}
		public virtual string getDescription()
		{
			return null;
		}
		public virtual void setDescription(string description)
		{
		}
		/// <summary>
		/// events() and policies() return ICollection views next to the typed getEvents and
		/// getPolicies arrays; all four return null.
		/// </summary>
		public virtual ICollection events()
		{
			return null;
		}
		public virtual int getUserId()
		{
			return 1;
		}
		public virtual void setUserId(int userId)
		{
		}
		public virtual ICollection policies()
		{
			return null;
		}
		public virtual NotificationEvent[] getEvents()
		{
			return null;
		}
		public virtual void setEvents(NotificationEvent[] events)
		{
		}
		public virtual int getAlertMethod()
		{
			return 1;
		}
		public virtual void setAlertMethod(int alertMethod)
		{
		}
		public virtual NotificationPolicy[] getPolicies()
		{
			return null;
		}
		/// <summary>
		/// Expiry is a nullable DateTime, so null is a valid value by type, and the getter returns
		/// null for every alert.
		/// </summary>
		public virtual DateTime? getExpires()
		{
			return null;
		}
		public virtual void setExpires(DateTime? expires)
		{
		}
		public virtual void setPolicies(NotificationPolicy[] policies)
		{
		}
	}
}
