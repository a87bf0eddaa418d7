/*
 * Serializable record of one quality check run, built from a DataQuality or empty. It holds
 * timing, observation and series counts, status, user, process log, reject flag and reason,
 * allocation, search description, quality name and type, suspect counts, check series, and primary
 * and secondary MultiSourceCompareItems. Suspects are added through five addSuspect overloads,
 * taking a CheckCurve, a DataSuspect, a NumericSeriesStatusFact, a CheckSeries with a date, or a
 * CheckEvent, and are read back through getDataSuspects or dataSuspects. None of these bodies
 * records anything: setters and addSuspect are empty, and getters return null, 1 or true.
 */
using System;

namespace com.obteto.dataquality
{
	public class QualityCheck : java.io.Serializable
	{
		public QualityCheck(DataQuality p1)
		{
		}
		public QualityCheck()
		{
		}
		public void setProperty(java.lang.String p1)
		{
		}
		public java.lang.String getProperty()
		{
			return null;
		}
		public int getId()
		{
			return 1;
		}
		/// <summary>
		/// Returns null rather than a copy of p1 or of this instance.
		/// </summary>
		public QualityCheck copy(QualityCheck p1)
		{
			return null;
		}
		public void setId(int p1)
		{
		}
		public java.util.Date getStartTime()
		{
			return null;
		}
		public void setStartTime(java.util.Date p1)
		{
		}
		public java.util.Date getEndTime()
		{
			return null;
		}
		public void setEndTime(java.util.Date p1)
		{
		}
		public int getObservationCount()
		{
			return 1;
		}
		public void setObservationCount(int p1)
		{
		}
		public void setStatus(int p1)
		{
		}
		public java.lang.String getPropertyName()
		{
			return null;
		}
		public int getStatus()
		{
			return 1;
		}
		public java.lang.String getUser()
		{
			return null;
		}
		public void setUser(java.lang.String p1)
		{
		}
		public java.lang.String getProcessLog()
		{
			return null;
		}
		public void setProcessLog(java.lang.String p1)
		{
		}
		public java.lang.String getRejectReason()
		{
			return null;
		}
		public java.lang.String getTestNames()
		{
			return null;
		}
		public void setTestNames(java.lang.String p1)
		{
		}
		/// <summary>
		/// The two strings that follow the curve are passed in with it, but the body keeps none of
		/// the three, so getSuspectCount stays at 1.
		/// </summary>
		public void addSuspect(CheckCurve p1, java.lang.String p2, java.lang.String p3)
		{
		}
		public void addSuspect(DataSuspect p1)
		{
		}
		public void addSuspect(com.obteto.dataquality.fact.NumericSeriesStatusFact p1)
		{
		}
		public void addSuspect(CheckSeries p1, java.util.Date p2, java.lang.String p3, java.lang.String p4)
		{
		}
		public void addSuspect(CheckEvent p1, java.lang.String p2, java.lang.String p3)
		{
		}
		public java.lang.String getAllocatedTo()
		{
			return null;
		}
		public void setAllocatedTo(java.lang.String p1)
		{
		}
		public java.util.List dataSuspects()
		{
			return null;
		}
		public java.lang.String getSearchDescription()
		{
			return null;
		}
		public void setSearchDescription(java.lang.String p1)
		{
		}
		public void setPropertyName(java.lang.String p1)
		{
		}
		public java.lang.String getQualityName()
		{
			return null;
		}
		public void setQualityName(java.lang.String p1)
		{
		}
		public int getSeriesCount()
		{
			return 1;
		}
		public void setSeriesCount(int p1)
		{
		}
		public DataSuspect[] getDataSuspects()
		{
			return null;
		}
		public void setDataSuspects(DataSuspect[] p1)
		{
		}
		public int getSuspectCount()
		{
			return 1;
		}
		public void setSuspectCount(int p1)
		{
		}
		public int getQualityType()
		{
			return 1;
		}
		public void setQualityType(int p1)
		{
		}
		public void setNewSuspectCount(int p1)
		{
		}
		public int getNewSuspectCount()
		{
			return 1;
		}
		public void setRejectUpdate(bool p1)
		{
		}
		/// <summary>
		/// Returns true on any instance, so a caller testing this flag sees each check as rejecting
		/// the update.
		/// </summary>
		public bool isRejectUpdate()
		{
			return true;
		}
		public void setRejectReason(java.lang.String p1)
		{
		}
		public void setCheckSeries(java.util.List p1)
		{
		}
		public java.util.List getCheckSeries()
		{
			return null;
		}
		public int getOpenSuspectCount()
		{
			return 1;
		}
		public void setOpenSuspectCount(int p1)
		{
		}
		public java.util.Date getStartObservation()
		{
			return null;
		}
		public void setStartObservation(java.util.Date p1)
		{
		}
		public java.util.Date getEndObservation()
		{
			return null;
		}
		public void setEndObservation(java.util.Date p1)
		{
		}
		/// <summary>
		/// Static; takes a double and returns null for any value, for example 42.0.
		/// </summary>
		public static java.lang.String getQualityTaskURI(double p1)
		{
			return null;
		}
		/// <summary>
		/// The body is empty, so getOpenSuspectCount still returns 1 after this runs, whatever
		/// suspects were added.
		/// </summary>
		public void updateOpenSuspectCount()
		{
		}
		public MultiSourceCompareItems getPrimaryItems()
		{
			return null;
		}
		public void setPrimaryItems(MultiSourceCompareItems p1)
		{
		}
		public MultiSourceCompareItems getSecondaryItems()
		{
			return null;
		}
		public void setSecondaryItems(MultiSourceCompareItems p1)
		{
		}
		/// <summary>
		/// Returns null for any array and id, including an empty array.
		/// </summary>
		public static QualityCheck getQualityCheckForId(QualityCheck[] p1, int p2)
		{
			return null;
		}
	}

}
