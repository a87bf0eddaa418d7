/*
 * A serializable group list with name, id, type, icon, uri and item accessors, plus two static uri
 * tests. Getters return null or 1 and setters store nothing, so calling setName and then getName
 * yields null.
 */
using System;
using System.Collections;
namespace com.obteto.gdm.group
{
	[Serializable]
	public class GroupList
	{
		public GroupList()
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
		public virtual string getType()
		{
			return null;
		}
		public virtual void setId(int id)
		{
		}

		/// <summary>
		/// Returns null, not the receiver or a copy, so a chained call such as
		/// copyFrom(x).getName() throws a NullReferenceException.
		/// </summary>
		public virtual GroupList copyFrom(GroupList list)
		{
			return null;
		}
		public virtual string getUri()
		{
			return null;
		}
		public virtual int getTypeId()
		{
			return 1;
		}
		public virtual void setTypeId(int type)
		{
		}
		public virtual int getIconId()
		{
			return 1;
		}
		public virtual void setIconId(int icon)
		{
		}
		public virtual void setUri(string uri)
		{
		}
		public virtual ICollection listItems()
		{
			return null;
		}
		public virtual GroupListItem[] getListItems()
		{
			return null;
		}
		/// <summary>
		/// Both static uri tests return true for any string, so every uri counts as both shared and
		/// global.
		/// </summary>
		public static bool isSharedGroup(string uri)
		{
			return true;
		}
		public virtual void setListItems(GroupListItem[] items)
		{
		}
		public static bool isGlobalGroup(string uri)
		{
			return true;
		}
		public virtual void setTypeLocal(string type)
		{
		}
	}
}
