/*
 * Serializable holder for a data quality definition's summary fields: name, id, description, data
 * set and package, primary and secondary dataset package ids, group, version and version state,
 * trigger type, allocation, disabled flag and modification audit fields. The 16-argument
 * constructor and the no-argument one both have empty bodies, and no setter stores its argument.
 * Getters therefore return fixed values no matter what was set before: null for String and Date
 * fields, 1 for each int field and true for getIsDisabled.
 */
using System;

namespace com.obteto.dataquality
{
	/// <summary>
	/// DataQualityInfo summary class to store Data Quality information.
	/// </summary>
	public class DataQualityInfo : java.io.Serializable
	{
		public DataQualityInfo(int p1, java.lang.String p2, java.lang.String p3, java.lang.String p4, int p5, int p6, int p7, java.util.Date p8, java.lang.String p9, java.lang.String p10, bool p11, java.lang.String p12, java.lang.String p13, int p14, int p15, int p16)
		{
		}
		public DataQualityInfo()
		{
		}
		public java.lang.String getName()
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
		public void setId(int p1)
		{
		}
		/// <summary>
		/// Returns null and reads nothing from p1; DataQuality's copyFrom(DataQuality) is a
		/// separate overload, not an override of this method.
		/// </summary>
		public DataQualityInfo copyFrom(DataQualityInfo p1)
		{
			return null;
		}
		public java.lang.String getDescription()
		{
			return null;
		}
		public void setDescription(java.lang.String p1)
		{
		}
		public java.lang.String getDataPackage()
		{
			return null;
		}
		public java.lang.String getModifiedReason()
		{
			return null;
		}
		public void setModifiedReason(java.lang.String p1)
		{
		}
		public int getGroupId()
		{
			return 1;
		}
		public void setGroupId(int p1)
		{
		}
		public void setModifiedBy(java.lang.String p1)
		{
		}
		public java.lang.String getModifiedBy()
		{
			return null;
		}
		public int getVersion()
		{
			return 1;
		}
		public java.util.Date getModifiedDate()
		{
			return null;
		}
		public void setModifiedDate(java.util.Date p1)
		{
		}
		public void setTriggerType(int p1)
		{
		}
		public void setVersion(int p1)
		{
		}
		public java.lang.String getDataSet()
		{
			return null;
		}
		public int getTriggerType()
		{
			return 1;
		}
		public java.lang.String getAllocateTo()
		{
			return null;
		}
		public void setAllocateTo(java.lang.String p1)
		{
		}
		public int getVersionState()
		{
			return 1;
		}
		public void setVersionState(int p1)
		{
		}
		/// <summary>
		/// Returns true even on a freshly built instance, so code that reads this flag treats each
		/// DataQualityInfo as disabled.
		/// </summary>
		public bool getIsDisabled()
		{
			return true;
		}
		public void setIsDisabled(bool p1)
		{
		}
		public void setDataSet(java.lang.String p1)
		{
		}
		public void setDataPackage(java.lang.String p1)
		{
		}
		public int getPrimaryDatasetPackageId()
		{
			return 1;
		}
		public void setPrimaryDatasetPackageId(int p1)
		{
		}
		public int getSecondaryDatasetPackageId()
		{
			return 1;
		}
		public void setSecondaryDatasetPackageId(int p1)
		{
		}
	}

}
