/*
 * A serializable subscriber with id, name, description, subscriptions, digest, alert method, email
 * count, login user and dates. Getters return null, 1, 1L or true, and the setters and update
 * methods keep nothing. Every subscriber therefore reads as a subscriber, subscribed to events and
 * at its email cap.
 */
using System;
using System.Collections;
using com.obteto.security;
namespace com.obteto.notification
{
	[Serializable]
	public class Subscriber
	{
		public Subscriber()
		{
		}
		/// <summary>
		/// equals and hashCode are lowercase virtual methods, not overrides of Equals and
		/// GetHashCode, so dictionaries and hash sets still compare subscribers by reference.
		/// </summary>
		public virtual bool equals(object o)
		{
			return true;
		}
		public virtual string toString()
		{
			return null;
		}
		public virtual int hashCode()
		{
			return 1;
		}
		public virtual string getName()
		{
			return null;
		}
		/// <summary>
		/// The id is a long, while NotificationAlert and NotificationDigest hold an int user id, so
		/// matching them needs a narrowing cast.
		/// </summary>
		public virtual long getId()
		{
			return 1L;
		}
		public virtual void setName(string name)
		{
		}
		public virtual NotificationDigest getDigest()
		{
			return null;
		}
		public virtual void setId(long id)
		{
		}
		public virtual string[] getSubscriptions()
		{
			return null;
		}
		public virtual void setSubscriptions(string[] subscriptions)
		{
		}
		public virtual string getDescription()
		{
			return null;
		}
		public virtual void setDescription(string description)
		{
		}
		public virtual int getAlertMethod()
		{
			return 1;
		}
		/// <summary>
		/// Both getAlertMethod overloads return 1, with or without a notification.
		/// </summary>
		public virtual int getAlertMethod(Notification notification)
		{
			return 1;
		}

		public virtual ICollection eventIds()
		{
			return null;
		}
		public virtual bool isSubscriber()
		{
			return true;
		}
		public virtual void setDigestLocal(NotificationDigest digest)
		{
		}
		public virtual void setEmailCount(int emailCount)
		{
		}
		public virtual int getEmailCountLocal()
		{
			return 1;
		}
		public virtual bool isEventsSubscribed()
		{
			return true;
		}
		public virtual ICollection getExpiredAlerts()
		{
			return null;
		}

		/// <summary>
		/// Returns true even though setEmailCount stores nothing and getEmailCountLocal returns 1.
		/// </summary>
		public virtual bool isEmailCountMax()
		{
			return true;
		}
		public virtual DateTime? getLastCollectionDate()
		{
			return null;
		}
		public virtual DateTime? getCreatedOn()
		{
			return null;
		}
		public virtual void setIsSubscriber(bool isSubscriber)
		{
		}
		public virtual void updateAlerts(NotificationAlert[] alerts)
		{
		}
		public virtual void updateSubscriptions()
		{
		}
		public virtual User getLoginUser()
		{
			return null;
		}
		public virtual void setLoginUserLocal(User user)
		{
		}
	}
}
