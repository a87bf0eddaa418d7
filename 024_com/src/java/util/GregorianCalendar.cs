/*
 * Follows java.util.GregorianCalendar on Calendar. Every constructor discards its time zone,
 * locale or date fields, and add, roll and the setters change nothing. The queries return fixed
 * values: null for objects, 1 for field bounds, and true for equals and isLeapYear.
 */
using System;

namespace java.util
{
	#region GregorianCalendar

	/// <summary>
	/// Wrapper class for java.util.GregorianCalendar
	/// </summary>
	public class GregorianCalendar : Calendar
	{
		/// <summary>
		/// Era values, with BC as 0 and AD as 1. No member in this class reads them.
		/// </summary>
		public const int BC = 0;
		public const int AD = 1;

		#region Constructors

		public GregorianCalendar(TimeZone timeZone) { }

		public GregorianCalendar(Locale locale) { }

		public GregorianCalendar(TimeZone timeZone, Locale locale) { }

		public GregorianCalendar(int year, int month, int dayOfMonth) { }

		public GregorianCalendar(int year, int month, int dayOfMonth, int hourOfDay, int minute) { }

		public GregorianCalendar(int year, int month, int dayOfMonth, int hourOfDay, int minute, int second) { }

		public GregorianCalendar() { }

		#endregion Constructors

		#region Methods

		public void add(int field, int value) { }

		public bool  equals(java.lang.Object obj) { return true; }

		public int hashCode() { return 1; }

		/// <summary>
		/// java.util.GregorianCalendar.clone()
		/// </summary>
		public java.lang.Object clone() { return null; }

		public TimeZone getTimeZone() { return null; }

		public void setTimeZone(TimeZone value) { }

		/// <summary>
		/// Every bound query returns 1 for any field, so getMinimum and getMaximum agree and a loop
		/// from the minimum to the maximum runs exactly once.
		/// </summary>
		public int getActualMaximum(int field) { return 1; }

		public int getActualMinimum(int field) { return 1; }

		public int getGreatestMinimum(int field) { return 1; }

		public int getLeastMaximum(int field) { return 1; }

		public int getMaximum(int field) { return 1; }

		public int getMinimum(int field) { return 1; }

		public void roll(int field, int amount) { }

		public void roll(int field, bool up) { }

		public Date getGregorianChange() { return null; }

		/// <summary>
		/// Returns true for any year.
		/// </summary>
		public bool  isLeapYear(int year) { return true; }

		public void setGregorianChange(Date date) { }
		#endregion Methods
	}
	#endregion GregorianCalendar
}
