/*
 * Timestamp deriving from Date with equality, ordering and nanosecond members; the constructors
 * store nothing, comparisons give fixed results, and getTime and getNanos return 1.
 */
using java.util;
using System;
namespace java.sql
{
	public class Timestamp : Date
	{
		public Timestamp(long theTime)
		{
		}

		public Timestamp(int year, int month, int date, int hour, int minute, int second, int nano)
		{
		}

		/// <summary>
		/// With an argument statically typed Timestamp, C# picks the equals(Timestamp) overload
		/// below instead; both return true.
		/// </summary>
		public virtual bool equals(java.lang.Object ts)
		{
			return true;
		}

		public virtual bool equals(Timestamp ts)
		{
			return true;
		}

		public override java.lang.String toString()
		{
			return null;
		}

		public virtual int compareTo(Timestamp ts)
		{
			return 1;
		}

		/// <summary>
		/// The parameter is java.util.Date, not the java.sql.Date this class derives from; every
		/// compareTo overload returns 1, so a.compareTo(b) and b.compareTo(a) both report greater.
		/// </summary>
		public int compareTo(java.util.Date o)
		{
			return 1;
		}

		public int compareTo(java.lang.Object o)
		{
			return 1;
		}

		public static Timestamp valueOf(java.lang.String s)
		{
			return null;
		}

		/// <summary>
		/// after and before both return true for any argument, including the same instance.
		/// </summary>
		public virtual bool after(Timestamp ts)
		{
			return true;
		}

		public virtual bool before(Timestamp ts)
		{
			return true;
		}

		public virtual long getTime()
		{
			return 1;
		}

		public virtual void setTime(long theTime)
		{
		}

		public virtual int getNanos()
		{
			return 1;
		}

		public virtual void setNanos(int n)
		{
		}
	}

}
