/*
 * Counts issues of one code and data set under five headings: new, seen, vendor, corrected and
 * approved. Each heading has an add method with an empty body, a getter that returns 1 and a
 * setter that stores nothing, and the two-string constructor ignores its arguments.
 */
using System;

namespace com.obteto.dataquality
{
	/// <summary>
	/// DataSuspectSummaryItem reports summary results of a class of DataSuspect issues.
	/// </summary>
	public class DataSuspectSummaryItem : java.io.Serializable
	{
		public DataSuspectSummaryItem(java.lang.String p1, java.lang.String p2)
		{
		}
		public DataSuspectSummaryItem()
		{
		}
		public java.lang.String getCode()
		{
			return null;
		}
		public void setCode(java.lang.String p1)
		{
		}
		public java.lang.String getDataSet()
		{
			return null;
		}
		public void setDataSet(java.lang.String p1)
		{
		}
		/// <summary>
		/// Does not change getNewIssues: after three calls on a fresh item it still returns 1.
		/// </summary>
		public void addNewIssue()
		{
		}
		public void addSeenIssue()
		{
		}
		public void addVendorIssue()
		{
		}
		public void addCorrectedIssue()
		{
		}
		public void addApprovedIssue()
		{
		}
		public int getNewIssues()
		{
			return 1;
		}
		public void setNewIssues(int p1)
		{
		}
		public int getSeenIssues()
		{
			return 1;
		}
		public void setSeenIssues(int p1)
		{
		}
		public int getVendorIssues()
		{
			return 1;
		}
		public void setVendorIssues(int p1)
		{
		}
		public int getCorrectedIssues()
		{
			return 1;
		}
		public void setCorrectedIssues(int p1)
		{
		}
		public int getApprovedIssues()
		{
			return 1;
		}
		public void setApprovedIssues(int p1)
		{
		}
	}

}
