/*
 * Serializable subscription record with name, code, description, email, message and message
 * location, a notification int and flag, an active flag, action group, output file id and
 * PropertyItem properties. Static helpers find a subscription by id, diff two arrays and match
 * properties. Setters and copyFrom keep nothing, getters return null, 1 or true, and every static
 * helper returns null.
 */
using System;
using com.obteto.types.type;
namespace com.obteto.datacontent
{
    public class DataSubscription : java.io.Serializable
	{
		public DataSubscription()
		{
		}
		public java.lang.String getName()
		{
			return null;
		}
		public PropertyItem[] getProperties()
		{
			return null;
		}
		public void setProperties(PropertyItem[] p1)
		{
		}
		public java.lang.String getMessage()
		{
			return null;
		}
		public int getId()
		{
			return 1;
		}
		public void setName(java.lang.String p1)
		{
		}
		public java.util.Collection properties()
		{
			return null;
		}
		public void setId(int p1)
		{
		}
		public DataSubscription copyFrom(DataSubscription p1)
		{
			return null;
		}
		public java.lang.String getCode()
		{
			return null;
		}
		public void setCode(java.lang.String p1)
		{
		}
		public java.lang.String getDescription()
		{
			return null;
		}
		public void setDescription(java.lang.String p1)
		{
		}
		public java.lang.String getEmail()
		{
			return null;
		}
		public void setEmail(java.lang.String p1)
		{
		}
		public java.lang.String getMessageLocation()
		{
			return null;
		}
		public void setMessageLocation(java.lang.String p1)
		{
		}
		/// <summary>
		/// Returns true even after setSendNotification(false), so a caller gating on it always
		/// proceeds.
		/// </summary>
		public bool getSendNotification()
		{
			return true;
		}
		public void setSendNotification(bool p1)
		{
		}
		public bool getIsActive()
		{
			return true;
		}
		public void setIsActive(bool p1)
		{
		}
		/// <summary>
		/// Returns 1 regardless of setNotification.
		/// </summary>
		public int getNotification()
		{
			return 1;
		}
		public void setNotification(int p1)
		{
		}
		public java.lang.String getActionGroup()
		{
			return null;
		}
		public void setActionGroup(java.lang.String p1)
		{
		}
		public void setMessage(java.lang.String p1)
		{
		}
		public int getOutputFileId()
		{
			return 1;
		}
		public void setOutputFileId(int p1)
		{
		}
		public static DataSubscription getDataSubscriptionById(DataSubscription[] p1, int p2)
		{
			return null;
		}
		/// <summary>
		/// Returns null, not an empty collection, even when p1 and p2 hold the same subscriptions.
		/// </summary>
		public static java.util.Collection getDeletedDataSubscriptions(DataSubscription[] p1, DataSubscription[] p2)
		{
			return null;
		}
		public static PropertyItem getExistingProperties(DataSubscription p1, PropertyItem[] p2)
		{
			return null;
		}
	}
}
