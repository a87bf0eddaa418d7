/*
 * A serializable per-user mail digest setting: template, email count, daily time, daily cap, and
 * hourly and daily subjects. Getters return 1 or null and setters keep nothing.
 */
using System;
namespace com.obteto.notification
{
	[Serializable]
	public class NotificationDigest
	{
		public NotificationDigest()
		{
		}
		public virtual int getId()
		{
			return 1;
		}
		public virtual void setId(int id)
		{
		}
		public virtual int getUserId()
		{
			return 1;
		}
		public virtual void setUserId(int userId)
		{
		}
		public virtual int getTemplateId()
		{
			return 1;
		}
		public virtual void setTemplateId(int templateId)
		{
		}
		/// <summary>
		/// getEmailsCount and getMaxEmailsDaily both return 1, so comparing the count against the
		/// cap finds them equal for every digest.
		/// </summary>
		public virtual int getEmailsCount()
		{
			return 1;
		}
		public virtual void setEmailsCount(int emailsCount)
		{
		}
		/// <summary>
		/// The daily time is an int whose unit is not given in this class; the getter returns 1.
		/// </summary>
		public virtual int getDailyTime()
		{
			return 1;
		}
		public virtual string getHourlySubject()
		{
			return null;
		}
		public virtual string getDailySubject()
		{
			return null;
		}
		public virtual void setDailyTime(int dailyTime)
		{
		}
		public virtual void setDailySubject(string dailySubject)
		{
		}
		public virtual void setHourlySubject(string hourlySubject)
		{
		}
		public virtual int getMaxEmailsDaily()
		{
			return 1;
		}
		public virtual void setMaxEmailsDaily(int maxEmailsDaily)
		{
		}
	}
}
