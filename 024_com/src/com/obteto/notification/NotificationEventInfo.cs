/*
 * A serializable event descriptor: name, id, uri, icon, system flag, action, entity, module,
 * persisted flag, lifespan and archive policy. Getters return null, 1 or true and setters store
 * nothing. Every event therefore reads as a persisted system event.
 */
using System;
namespace com.obteto.notification
{
	[Serializable]
	public class NotificationEventInfo
	{
		public NotificationEventInfo()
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
		public virtual void setId(int id)
		{
		}
		/// <summary>
		/// There is no setUri here, so the uri can only be read, and it is null.
		/// </summary>
		public virtual string getUri()
		{
			return null;
		}
		public virtual bool getIsSystem()
		{
			return true;
		}
		public virtual int getIconId()
		{
			return 1;
		}
		public virtual void setIconId(int iconId)
		{
		}
		public virtual void setIsSystem(bool isSystem)
		{
		}
		public virtual string getAction()
		{
			return null;
		}
		public virtual void setAction(string action)
		{
		}
		public virtual string getEntity()
		{
			return null;
		}
		public virtual void setEntity(string entity)
		{
		}
		public virtual string getModule()
		{
			return null;
		}
		public virtual void setModule(string module)
		{
		}
		public virtual bool getIsPersisted()
		{
			return true;
		}
		public virtual void setIsPersisted(bool isPersisted)
		{
		}

		/// <summary>
		/// Lifespan and archive policy are plain ints, and this class gives no unit or code table
		/// for them; both getters return 1.
		/// </summary>
		public virtual void setLifespan(int lifespan)
		{
		}

		public virtual void setArchivePolicy(int ap)
		{
		}
		public virtual int getLifespan()
		{
			return 1;
		}
		public virtual int getArchivePolicy()
		{
			return 1;
		}
	}
}
