/*
 * Time-of-day type deriving from Date that overrides toString and setTime, adds date-part getters
 * returning 1 and setters discarding input, and keeps no state.
 */
using java.util;
using System;
namespace java.sql
{
	public class Time : Date
	{
		public Time(long theTime)
		{
		}

		public Time(int hour, int minute, int second)
		{
		}

		public override java.lang.String toString()
		{
			return null;
		}

		/// <summary>
		/// Being static, this hides rather than overrides Date.valueOf; Time.valueOf(s) and
		/// Date.valueOf(s) are separate calls, both returning null.
		/// </summary>
		public static Time valueOf(java.lang.String s)
		{
			return null;
		}

		public virtual int getDate()
		{
			return 1;
		}

		public virtual int getMonth()
		{
			return 1;
		}

		public virtual int getYear()
		{
			return 1;
		}

		public override void setTime(long time)
		{
		}

		public virtual int getDay()
		{
			return 1;
		}

		public virtual void setDate(int date)
		{
		}

		public virtual void setMonth(int month)
		{
		}

		public virtual void setYear(int year)
		{
		}
	}

}
