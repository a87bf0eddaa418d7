/*
 * Serializable set of filters for finding quality checks. It covers property items, custom
 * criteria and a custom flag, an expression, sort columns, status, modification range, author and
 * dates, test name, allocation, quality name and type, dataset, process log, a strict-match flag,
 * start and end index dates, and start and end bounds for suspect and new-suspect counts. Setters
 * keep nothing; getters return null for objects and 1 for ints, and isCustom and isStrictMatch
 * return true.
 */
using System;

namespace com.obteto.dataquality
{
	/// <summary>
	/// Search criteria for quality checks.
	/// </summary>
	public class QualityCheckSearchCriteria : java.io.Serializable
	{
		public QualityCheckSearchCriteria()
		{
		}
		public void setProperty(java.lang.String p1)
		{
		}
		public java.lang.String getProperty()
		{
			return null;
		}
		public com.obteto.types.type.PropertyItem[] getProperties()
		{
			return null;
		}
		public void setProperties(com.obteto.types.type.PropertyItem[] p1)
		{
		}
		public void setStatus(int p1)
		{
		}
		public void setCustom(bool p1)
		{
		}
		public com.obteto.types.type.PropertyItem[] getCustomCriteria()
		{
			return null;
		}
		public void setCustomCriteria(com.obteto.types.type.PropertyItem[] p1)
		{
		}
		public java.lang.String getExpression()
		{
			return null;
		}
		public void setExpression(java.lang.String p1)
		{
		}
		public com.obteto.gdm.SortColumn[] getSortOrder()
		{
			return null;
		}
		public void setSortOrder(com.obteto.gdm.SortColumn[] p1)
		{
		}
		public java.util.Date getEndIndex()
		{
			return null;
		}
		public void setEndIndex(java.util.Date p1)
		{
		}
		/// <summary>
		/// Returns true even after setCustom(false), so code branching on this always takes the
		/// custom path.
		/// </summary>
		public bool isCustom()
		{
			return true;
		}
		public int getStatus()
		{
			return 1;
		}
		public void setModifiedRange(java.lang.String p1)
		{
		}
		public void setModifiedBy(java.lang.String p1)
		{
		}
		public void setModifiedFrom(java.util.Date p1)
		{
		}
		public void setModifiedTo(java.util.Date p1)
		{
		}
		public java.lang.String getModifiedRange()
		{
			return null;
		}
		public java.util.Date getModifiedFrom()
		{
			return null;
		}
		public java.util.Date getModifiedTo()
		{
			return null;
		}
		public java.lang.String getModifiedBy()
		{
			return null;
		}
		public void setStrictMatch(bool p1)
		{
		}
		public java.lang.String getTestName()
		{
			return null;
		}
		public void setTestName(java.lang.String p1)
		{
		}
		public java.lang.String getAllocatedTo()
		{
			return null;
		}
		public void setAllocatedTo(java.lang.String p1)
		{
		}
		public void setStartIndex(java.util.Date p1)
		{
		}
		public java.lang.String getQualityName()
		{
			return null;
		}
		public void setQualityName(java.lang.String p1)
		{
		}
		public int getQualityType()
		{
			return 1;
		}
		public void setQualityType(int p1)
		{
		}
		public java.lang.String getDataset()
		{
			return null;
		}
		public void setDataset(java.lang.String p1)
		{
		}
		public java.util.Date getStartIndex()
		{
			return null;
		}
		public bool isStrictMatch()
		{
			return true;
		}
		/// <summary>
		/// The start and end suspect counts pair up as a range; since both getters return 1, a
		/// range read back is 1 to 1 whatever was set, and the same holds for the new-suspect count
		/// pair below.
		/// </summary>
		public int getStartSuspectCount()
		{
			return 1;
		}
		public void setStartSuspectCount(int p1)
		{
		}
		public int getEndSuspectCount()
		{
			return 1;
		}
		public void setEndSuspectCount(int p1)
		{
		}
		public int getStartNewSuspectCount()
		{
			return 1;
		}
		public void setStartNewSuspectCount(int p1)
		{
		}
		public int getEndNewSuspectCount()
		{
			return 1;
		}
		public void setEndNewSuspectCount(int p1)
		{
		}
		public java.lang.String getProcesslog()
		{
			return null;
		}
		public void setProcesslog(java.lang.String p1)
		{
		}
	}

}
