/*
 * Date-like class whose constructors keep none of their arguments; the hour, minute and second
 * getters return 1, toString and valueOf return null.
 */
using java.util;
using System;
namespace java.sql
{
	public class Date
	{
		public Date()
		{
		}

		public Date(long date)
		{
		}

		public Date(int year, int month, int day)
		{
		}

		public virtual java.lang.String toString()
		{
			return null;
		}

		public static Date valueOf(java.lang.String s)
		{
			return null;
		}

		public virtual int getHours()
		{
			return 1;
		}

		public virtual int getMinutes()
		{
			return 1;
		}

		public virtual int getSeconds()
		{
			return 1;
		}

		/// <summary>
		/// setTime and the three setters below have empty bodies, so setHours(5) followed by
		/// getHours() still yields 1.
		/// </summary>
		public virtual void setTime(long date)
		{
		}

		public virtual void setHours(int i)
		{
		}

		public virtual void setMinutes(int i)
		{
		}

		public virtual void setSeconds(int i)
		{
		}
	}

}
