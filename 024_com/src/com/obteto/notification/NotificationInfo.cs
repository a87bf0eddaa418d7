/*
 * A serializable notification base holding id, name, time, code, details, uri, user data, status,
 * icon, event, action, entity, module, ip address, validity and a property array. Five setProperty
 * overloads take string, long, double, nullable DateTime and int values. Getters return null, 1 or
 * true and every setter returns without storing. As a result, toJson and getProperties return null
 * however the object was filled.
 */
using System;
using System.Collections;
namespace com.obteto.notification
{
	[Serializable]
	public class NotificationInfo
	{
		public NotificationInfo()
		{
		}
		/// <summary>
		/// An int argument picks setProperty(string, int) over the long and double forms, a long
		/// picks the long form, and a float widens to the double form.
		/// </summary>
		public virtual void setProperty(string name, string value)
		{
		}
		public virtual void setProperty(string property, long value)
		{
		}
		public virtual void setProperty(string property, double value)
		{
		}
		public virtual void setProperty(string property, DateTime? value)
		{
		}
		public virtual void setProperty(string property, int value)
		{
		}
		public virtual string getName()
		{
			return null;
		}
		public virtual NotificationProperty[] getProperties()
		{
			return null;
		}
		public virtual void setProperties(NotificationProperty[] properties)
		{
		}
		public virtual int getId()
		{
			return 1;
		}
		public virtual void setName(string name)
		{
		}
		public virtual DateTime? getTime()
		{
			return null;
		}
		public virtual void setTime(DateTime? time)
		{
		}
		public virtual ICollection properties()
		{
			return null;
		}
		public virtual void setId(int id)
		{
		}
		public virtual string getCode()
		{
			return null;
		}
		public virtual void setCode(string code)
		{
		}
		public virtual string getDetails()
		{
			return null;
		}
		public virtual void setDetails(string details)
		{
		}
		public virtual string getUri()
		{
			return null;
		}
		/// <summary>
		/// setUser is separate from setUsername, and neither value is read back.
		/// </summary>
		public virtual string getUsername()
		{
			return null;
		}
		public virtual void setUsername(string username)
		{
		}
		public virtual void setStatus(int status)
		{
		}
		public virtual int getUserId()
		{
			return 1;
		}
		public virtual void setUserId(int userId)
		{
		}
		public virtual int getIconId()
		{
			return 1;
		}
		public virtual void setIconId(int iconId)
		{
		}
		public virtual void setUri(string uri)
		{
		}
		public virtual int getStatus()
		{
			return 1;
		}
		public virtual void setUser(string user)
		{
		}
		public virtual string getApplicationType()
		{
			return null;
		}
		public virtual NotificationEvent getEvent()
		{
			return null;
		}
		public virtual void setEvent(NotificationEvent notificationEvent)
		{
		}
		public virtual string getAction()
		{
			return null;
		}
		public virtual void setAction(string action)
		{
		}
		public virtual void setApplicationType(string applicationType)
		{
		}

		public virtual string getEntity()
		{
			return null;
		}
		public virtual void setEntity(string entity)
		{
		}
		public virtual string getIpaddress()
		{
			return null;
		}
		public virtual void setIpaddress(string ipaddress)
		{
		}
		public virtual string getModule()
		{
			return null;
		}
		public virtual void setModule(string module)
		{
		}
		/// <summary>
		/// There is no public setIsPersisted; setPersistedLocal is the only matching write, and it
		/// stores nothing.
		/// </summary>
		public virtual bool getIsPersisted()
		{
			return true;
		}
		public virtual bool getIsValid()
		{
			return true;
		}

		public virtual string getEventUri()
		{
			return null;
		}
		public virtual void setIsValid(bool isValid)
		{
		}
		/// <summary>
		/// getEventId returns 1 while getEvent returns null, so an event id can be present with no
		/// event object.
		/// </summary>
		public virtual int getEventId()
		{
			return 1;
		}
		public virtual void setEventId(int eventId)
		{
		}
		public virtual void setPersistedLocal(bool persisted)
		{
		}

		public virtual string toJson()
		{
			return null;
		}
	}
}
