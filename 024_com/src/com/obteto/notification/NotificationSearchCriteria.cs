/*
 * A serializable notification filter holding properties, custom criteria with a flag, an
 * expression, and a sort order. It also holds one uri or many, a modified range given as text or
 * as from and to dates, a user, an action, an entity, a module and event ids. Getters return null
 * or true and setters store nothing, so a criteria object reads the same however it was set.
 */
using System;
using com.obteto.gdm;
using com.obteto.types.type;
namespace com.obteto.notification
{
	[Serializable]
	public class NotificationSearchCriteria
	{
		public NotificationSearchCriteria()
		{
		}
		public virtual PropertyItem[] getProperties()
		{
			return null;
		}
		public virtual void setProperties(PropertyItem[] properties)
		{
		}
		public virtual string getUri()
		{
			return null;
		}
		/// <summary>
		/// Returns true for every instance, so the custom criteria path always appears selected.
		/// </summary>
		public virtual bool getCustom()
		{
			return true;
		}
		public virtual void setCustom(bool custom)
		{
		}
		public virtual PropertyItem[] getCustomCriteria()
		{
			return null;
		}
		public virtual void setCustomCriteria(PropertyItem[] customCriteria)
		{
		}
		public virtual string getExpression()
		{
			return null;
		}
		public virtual void setExpression(string expression)
		{
		}
		public virtual SortColumn[] getSortOrder()
		{
			return null;
		}
		public virtual void setSortOrder(SortColumn[] sortOrder)
		{
		}
		public virtual void setUri(string uri)
		{
		}
		/// <summary>
		/// The range can be given as a string or as two nullable dates; neither form is stored, and
		/// both date getters return null.
		/// </summary>
		public virtual void setModifiedRange(string modifiedRange)
		{
		}
		public virtual void setModifiedFrom(DateTime? modifiedFrom)
		{
		}
		public virtual void setModifiedTo(DateTime? modifiedTo)
		{
		}
		public virtual string getUser()
		{
			return null;
		}
		public virtual string getModifiedRange()
		{
			return null;
		}
		public virtual DateTime? getModifiedFrom()
		{
			return null;
		}
		public virtual DateTime? getModifiedTo()
		{
			return null;
		}
		public virtual void setUser(string user)
		{
		}
		public virtual void setUris(string[] uris)
		{
		}
		public virtual string[] getUris()
		{
			return null;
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
		/// <summary>
		/// The getter is named getEventIdsLocal and the setter setEventIds; the ids are nullable
		/// ints and the getter returns null.
		/// </summary>
		public virtual int?[] getEventIdsLocal()
		{
			return null;
		}
		public virtual void setEventIds(int?[] eventIds)
		{
		}
	}
}
