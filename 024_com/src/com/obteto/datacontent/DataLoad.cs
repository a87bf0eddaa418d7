/*
 * Serializable record of one data load: supplier, content and set names, start and end times of
 * the load and of the file load, counts of models, profiles, observations and tenors, file size,
 * timing aggregates as strings, exception text and PropertyItem properties. It also has static
 * helpers to build messages and properties and a method to merge several loads. No member stores
 * anything: getters return null, 1, 1L or true, and copy, the merge and the static helpers return
 * null.
 */
using System;
using com.obteto.types.type;
namespace com.obteto.datacontent
{
    public class DataLoad : java.io.Serializable
	{
		public DataLoad()
		{
		}
		public java.lang.String getName()
		{
			return null;
		}
		public PropertyItem[] getProperties()
		{
			return null;
		}
		public void setProperties(PropertyItem[] p1)
		{
		}
		/// <summary>
		/// Returns null even after setExceptionLocal, which discards its argument.
		/// </summary>
		public java.lang.String getException()
		{
			return null;
		}
		public int getId()
		{
			return 1;
		}
		public void setName(java.lang.String p1)
		{
		}
		/// <summary>
		/// Returns null instead of a copy, and leaves this instance as it was.
		/// </summary>
		public DataLoad copy(DataLoad p1)
		{
			return null;
		}
		public java.lang.String getContent()
		{
			return null;
		}
		public java.util.Collection properties()
		{
			return null;
		}
		public void setId(int p1)
		{
		}
		public java.lang.String getSupplierName()
		{
			return null;
		}
		public void setSupplierName(java.lang.String p1)
		{
		}
		public java.util.Date getStartLoad()
		{
			return null;
		}
		public void setStartLoad(java.util.Date p1)
		{
		}
		public java.util.Date getEndLoad()
		{
			return null;
		}
		public void setEndLoad(java.util.Date p1)
		{
		}
		/// <summary>
		/// Returns 1 whatever setLoadtime stored, so summing it over three loads gives 3.
		/// </summary>
		public int getLoadtime()
		{
			return 1;
		}
		public void setLoadtime(int p1)
		{
		}
		public int getModelCount()
		{
			return 1;
		}
		public void setModelCount(int p1)
		{
		}
		public int getProfileCount()
		{
			return 1;
		}
		public void setProfileCount(int p1)
		{
		}
		public int getObservationCount()
		{
			return 1;
		}
		public void setObservationCount(int p1)
		{
		}
		public int getDataContentFileId()
		{
			return 1;
		}
		public void setDataContentFileId(int p1)
		{
		}
		public long getFileSize()
		{
			return 1L;
		}
		public void setFileSize(long p1)
		{
		}
		public bool getIsUpdateStatus()
		{
			return true;
		}
		public void setIsUpdateStatus(bool p1)
		{
		}
		/// <summary>
		/// Discards p1, and getContent still returns null afterwards.
		/// </summary>
		public void setFileContent(java.lang.String p1)
		{
		}
		public java.util.Date getFileLoadStart()
		{
			return null;
		}
		public void setFileLoadStart(java.util.Date p1)
		{
		}
		public java.util.Date getFileLoadEnd()
		{
			return null;
		}
		public void setFileLoadEnd(java.util.Date p1)
		{
		}
		public java.lang.String getSetName()
		{
			return null;
		}
		public void setSetName(java.lang.String p1)
		{
		}
		public java.lang.String getContentName()
		{
			return null;
		}
		public void setContentName(java.lang.String p1)
		{
		}
		/// <summary>
		/// Returns 1 and has no setter of its own; setDataContentFileId does not affect it.
		/// </summary>
		public int getDataFileId()
		{
			return 1;
		}
		public long getAverageLoadTime()
		{
			return 1L;
		}
		public void setAverageLoadTime(long p1)
		{
		}
		public java.lang.String getEarliestStartTime()
		{
			return null;
		}
		public void setEarliestStartTime(java.lang.String p1)
		{
		}
		public java.lang.String getEarliestEndTime()
		{
			return null;
		}
		public void setEarliestEndTime(java.lang.String p1)
		{
		}
		public java.lang.String getLatestStartTime()
		{
			return null;
		}
		public void setLatestStartTime(java.lang.String p1)
		{
		}
		public java.lang.String getLatestEndTime()
		{
			return null;
		}
		public void setLatestEndTime(java.lang.String p1)
		{
		}
		public java.lang.String getAverageStartTime()
		{
			return null;
		}
		public void setAverageStartTime(java.lang.String p1)
		{
		}
		public java.lang.String getAverageEndTime()
		{
			return null;
		}
		public void setAverageEndTime(java.lang.String p1)
		{
		}
		public void setExceptionLocal(java.lang.String p1)
		{
		}
		public int getTenorCount()
		{
			return 1;
		}
		public void setTenorCount(int p1)
		{
		}
		/// <summary>
		/// Returns null for any int and two strings, and builds no message text.
		/// </summary>
		public static java.lang.String toMessage(int p1, java.lang.String p2, java.lang.String p3)
		{
			return null;
		}
		public static PropertyItem addProperty(java.lang.String p1, java.lang.String p2)
		{
			return null;
		}
		/// <summary>
		/// Returns null rather than a combined load, so a caller merging an empty or non-empty
		/// array gets null either way.
		/// </summary>
		public DataLoad addMutilpleDataLoads(DataLoad[] p1)
		{
			return null;
		}
	}
}
