namespace com.obteto.intelligence
{
	using System;

	/// <summary>
	/// Represents a fact that is also a notification.
	/// </summary>
	public class NotificationFact : VeldeliaFact
	{
		/// <summary>
		/// Creates a <code>NotificationFact</code> from a <code>Notification</code>.
		/// </summary>
		/// <param name="notification"> an event, typically created by a GenIQ rule. </param>
		public NotificationFact(com.obteto.notification.Notification notification)
		{
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public NotificationFact()
		{
		}

		/// <returns> the notification properties </returns>
		public virtual com.obteto.notification.NotificationProperty[] getProperties()
		{
			// Always returns null, not an empty array, so callers must check for null before
			// indexing or iterating.
			return null;
		}

		/// <summary>
		/// Sets the notification properties.
		/// </summary>
		/// <param name="properties"> the notification properties. </param>
		public virtual void setProperties(com.obteto.notification.NotificationProperty[] properties)
		{
		}

		/// <summary>
		/// Returns the time of the notification.
		/// </summary>
		/// <returns> the time
		/// </returns>
		/// <seealso cref= NotificationEvent#getTime </seealso>
		public virtual java.util.Date getTime()
		{
			// Always returns null, and setTime keeps nothing, so a time set earlier is never read
			// back here.
			return null;
		}

		/// <summary>
		/// The argument is discarded; no field holds it.
		/// </summary>
		public virtual void setTime(java.util.Date time)
		{
		}

		/// <summary>
		/// Always true, whatever setValid was given.
		/// </summary>
		public virtual bool isValid()
		{
			// Fixed result; setValid has no effect on it.
			return true;
		}

		/// <returns> a string that is the code </returns>
		/// <seealso cref= NotificationEvent#getCode </seealso>
		public virtual java.lang.String getCode()
		{
			return null;
		}

		public virtual void setCode(java.lang.String code)
		{
		}

		/// <summary>
		/// Returns the details of the notification, typically a reason.
		/// </summary>
		/// <returns> the details of the notification, typically a reason
		/// </returns>
		/// <seealso cref= NotificationEvent#getDetails </seealso>
		public virtual java.lang.String getDetails()
		{
			return null;
		}

		public virtual void setDetails(java.lang.String details)
		{
		}

		/// <summary>
		/// Returns the username of the session that initiated the notification (i.e. the rule may have used Java to
		/// determine the notification).
		/// </summary>
		/// <returns> the username
		/// </returns>
		/// <seealso cref= NotificationEvent#getUsername </seealso>
		public virtual java.lang.String getUsername()
		{
			return null;
		}

		public virtual void setUsername(java.lang.String username)
		{
		}

		/// <summary>
		/// Sets the status of the notification.
		/// </summary>
		/// <param name="status"> the status. </param>
		/// <seealso cref= NotificationEvent#setStatus </seealso>
		public virtual void setStatus(int status)
		{
		}

		/// <returns> the user id of the user that initiated the notification
		/// </returns>
		/// <seealso cref= NotificationEvent#getUserId </seealso>
		public virtual int getUserId()
		{
			// Always 1, whatever setUserId was given.
			return 1;
		}

		/// <summary>
		/// The value is discarded, so getUserId stays at 1.
		/// </summary>
		public virtual void setUserId(int userId)
		{
		}

		public virtual int getStatus()
		{
			// Always 1, whatever setStatus was given.
			return 1;
		}

		/// <returns> the \"GenIQ\" application type
		/// </returns>
		public virtual java.lang.String getApplicationType()
		{
			return null;
		}

		/// <summary>
		/// The flag is discarded; isValid stays true.
		/// </summary>
		public virtual void setValid(bool valid)
		{
		}

		public virtual com.obteto.notification.NotificationEvent getEvent()
		{
			// Always null, even after setEvent.
			return null;
		}

		public virtual void setEvent(com.obteto.notification.NotificationEvent notificationEvent)
		{
		}

		/// <returns> the action, typically a span of a rule, or rule, or other action like \"insert_item\", or an EJB
		///         method name </returns>
		/// <seealso cref= NotificationEvent#getAction </seealso>
		public virtual java.lang.String getAction()
		{
			return null;
		}

		public virtual void setAction(java.lang.String action)
		{
		}

		public virtual void setApplicationType(java.lang.String applicationType)
		{
		}

		public virtual bool isPersisted()
		{
			// Always true, so every fact reports itself as persisted whatever setPersisted was
			// given.
			return true;
		}

		/// <summary>
		/// Static lookup that always returns null, whether the array is null or empty and whether
		/// the name matches or not.
		/// </summary>
		public static com.obteto.notification.NotificationProperty getNotificationPropertyByName(com.obteto.notification.NotificationProperty[] properties, java.lang.String name)
		{
			return null;
		}

		public virtual java.lang.String getEntity()
		{
			return null;
		}

		public virtual void setEntity(java.lang.String entity)
		{
		}

		public virtual java.lang.String getIpaddress()
		{
			return null;
		}

		public virtual void setIpaddress(java.lang.String ipaddress)
		{
		}

		/// <summary>
		/// Sets whether the notification is also stored in the database.
		/// </summary>
		/// <param name="persisted"> <code>true</code> specifies that the notification event is also written to GIQX tables. </param>
		public virtual void setPersisted(bool persisted)
		{
		}

		public virtual java.lang.String getModule()
		{
			return null;
		}

		public virtual void setModule(java.lang.String module)
		{
		}

		public virtual com.obteto.notification.NotificationDelivery[] getNotificationDeliveries()
		{
			// Always null rather than an empty array.
			return null;
		}

		public virtual void setNotificationDeliveries(com.obteto.notification.NotificationDelivery[] deliveries)
		{
		}
	}
}
