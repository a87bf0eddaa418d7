/*
 * Serializable summary of one content file: name, code, details, DeliveryCal string, enabled and
 * multiple-load flags, as-of and index dates, start and end times, file size and model and profile
 * count bounds, owning content id, supplier name and PropertyItem properties. Neither constructor
 * stores anything, including the seventeen-argument one, and every setter discards its value.
 * Reads therefore return null, 1, 1L or true regardless of what was supplied.
 */
using System;
using com.obteto.types.type;
namespace com.obteto.datacontent
{
    public class DataContentFileInfo : java.io.Serializable
	{
		/// <summary>
		/// Takes p1 through p17 positionally but assigns none of them, so an instance built here
		/// reads the same as one from the parameterless constructor.
		/// </summary>
		public DataContentFileInfo(int p1, java.lang.String p2, java.lang.String p3, java.lang.String p4, java.lang.String p5, int p6, int p7, long p8, long p9, int p10, int p11, int p12, int p13, bool p14, bool p15, java.lang.String p16, java.util.Date p17)
		{
		}
		public DataContentFileInfo()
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
		public int getId()
		{
			return 1;
		}
		public void setName(java.lang.String p1)
		{
		}
		public java.util.Collection properties()
		{
			return null;
		}
		public void setId(int p1)
		{
		}
		public java.lang.String getCode()
		{
			return null;
		}
		public void setCode(java.lang.String p1)
		{
		}
		public java.lang.String getDetails()
		{
			return null;
		}
		public void setDetails(java.lang.String p1)
		{
		}
		public java.lang.String getDeliveryCal()
		{
			return null;
		}
		public void setDeliveryCal(java.lang.String p1)
		{
		}
		public bool getIsEnabled()
		{
			return true;
		}
		public void setIsEnabled(bool p1)
		{
		}
		public java.util.Date getAsOfDate()
		{
			return null;
		}
		public void setAsOfDate(java.util.Date p1)
		{
		}
		/// <summary>
		/// Returns null and has no matching setter.
		/// </summary>
		public java.lang.String getUri()
		{
			return null;
		}
		public int getStartTime()
		{
			return 1;
		}
		public void setStartTime(int p1)
		{
		}
		public int getEndTime()
		{
			return 1;
		}
		public void setEndTime(int p1)
		{
		}
		/// <summary>
		/// Returns 1L, the same as getMaxFileSize, so a min/max range check here always sees equal
		/// bounds.
		/// </summary>
		public long getMinFileSize()
		{
			return 1L;
		}
		public void setMinFileSize(long p1)
		{
		}
		public long getMaxFileSize()
		{
			return 1L;
		}
		public void setMaxFileSize(long p1)
		{
		}
		public int getMinModelCount()
		{
			return 1;
		}
		public void setMinModelCount(int p1)
		{
		}
		public int getMaxModelCount()
		{
			return 1;
		}
		public void setMaxModelCount(int p1)
		{
		}
		public int getMinProfileCount()
		{
			return 1;
		}
		public void setMinProfileCount(int p1)
		{
		}
		public int getMaxProfileCount()
		{
			return 1;
		}
		public void setMaxProfileCount(int p1)
		{
		}
		public bool getIsMultipleLoad()
		{
			return true;
		}
		public void setIsMultipleLoad(bool p1)
		{
		}
		public java.lang.String getIndexDate()
		{
			return null;
		}
		public void setIndexDate(java.lang.String p1)
		{
		}
		public int getContentId()
		{
			return 1;
		}
		public void setContentId(int p1)
		{
		}
		public java.lang.String getSupplierName()
		{
			return null;
		}
		public void setSupplierName(java.lang.String p1)
		{
		}
	}
}
