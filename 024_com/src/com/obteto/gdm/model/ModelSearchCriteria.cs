/*
 * Carries the filter settings handed to the service's searchModels and searchModelURIs methods.
 * The class has no fields, so each setter discards its value. Each string, array and date getter
 * returns null, each int getter returns 1 and each bool getter returns true. A value that is set
 * is therefore never read back.
 */
using System;

namespace com.obteto.gdm.model
{
	
	/// <summary>
	/// It carries both the .NET attribute and the java.io.Serializable marker, yet declares no
	/// fields, so a serialized instance carries no criteria.
	/// </summary>
	[Serializable()]
	public class ModelSearchCriteria : java.io.Serializable
	{
		/// <summary> Creates new ModelSearchCriteria</summary>
		public ModelSearchCriteria()
		{
		}
		/// <summary>
		/// A Java-style method, not an override of object.ToString. String formatting of an
		/// instance still uses the default type name, while this method itself returns null.
		/// </summary>
		public virtual java.lang.String toString()
		{
			return null;
		}
		public virtual java.lang.String getName()
		{
			return null;
		}
		public virtual void  setName(java.lang.String param)
		{
		}
		/// <summary>
		/// Fixed at 1: after setType(4), getType() still returns 1, because setType stores nothing.
		/// </summary>
		public virtual int getType()
		{
			return 1;
		}
		public virtual java.lang.String getTypeCode()
		{
			return null;
		}
		public virtual java.lang.String getTimeZone()
		{
			return null;
		}
		public virtual void  setTimeZone(java.lang.String param)
		{
		}
		public virtual java.lang.String getDataPackageCode()
		{
			return null;
		}
		public virtual java.lang.String getDatasetPackageCode()
		{
			return null;
		}
		public virtual java.lang.String getCode()
		{
			return null;
		}
		public virtual void  setCode(java.lang.String param)
		{
		}
		public virtual java.lang.String getDescription()
		{
			return null;
		}
		public virtual void  setDescription(java.lang.String param)
		{
		}
		
		public virtual void  setType(int param)
		{
		}
		public virtual java.lang.String getCurrency()
		{
			return null;
		}
		public virtual void  setCurrency(java.lang.String param)
		{
		}
		/// <summary>
		/// Returns true for every instance, so setCustom(false) has no visible effect on this
		/// getter.
		/// </summary>
		public virtual bool getCustom()
		{
			return true;
		}
		public virtual void  setCustom(bool param)
		{
		}
		public virtual java.lang.String getContentCode()
		{
			return null;
		}
		public virtual void  setContentCode(java.lang.String param)
		{
		}
		public virtual com.obteto.types.type.PropertyItem[] getCustomCriteria()
		{
			return null;
		}
		public virtual void  setCustomCriteria(com.obteto.types.type.PropertyItem[] param)
		{
		}
		public virtual java.lang.String getExpression()
		{
			return null;
		}
		public virtual void  setExpression(java.lang.String param)
		{
		}
		/// <summary>
		/// Returns null rather than an empty sort list, so a caller reading sort columns must test
		/// for null.
		/// </summary>
		public virtual SortColumn[] getSortOrder()
		{
			return null;
		}
		public virtual void  setSortOrder(SortColumn[] param)
		{
		}
		public virtual java.lang.String getSupplierCode()
		{
			return null;
		}
		public virtual void  setSupplierCode(java.lang.String param)
		{
		}
		public virtual java.lang.String getUnit()
		{
			return null;
		}
		public virtual int getIdentityType()
		{
			return 1;
		}
		public virtual int getVersionTypeId()
		{
			return 1;
		}
		public virtual void  setVersionTypeId(int versionTypeId)
		{
		}
		public virtual java.lang.String getVersionName()
		{
			return null;
		}
		public virtual void  setVersionName(java.lang.String versionName)
		{
		}
		public virtual java.lang.String getModifiedReason()
		{
			return null;
		}
		public virtual void  setModifiedReason(java.lang.String param)
		{
		}
		/// <summary>
		/// Fixed at 1 like the other int getters, so setGroupId(0) is not reflected.
		/// </summary>
		public virtual int getGroupId()
		{
			return 1;
		}
		public virtual void  setModifiedRange(java.lang.String param)
		{
		}
		public virtual void  setCategory(java.lang.String category)
		{
		}
		public virtual void  setIdentityType(int param)
		{
		}
		public virtual void  setSampleOf(int param)
		{
		}
		public virtual void  setGroupId(int param)
		{
		}
		public virtual void  setTemplate(int templateId)
		{
		}
		public virtual void  setProfileType(int profileType)
		{
		}
		public virtual void  setProfileName(java.lang.String profileName)
		{
		}
		public virtual void  setModifiedBy(java.lang.String param)
		{
		}
		public virtual void  setModifiedFrom(java.util.Date param)
		{
		}
		public virtual void  setModifiedTo(java.util.Date param)
		{
		}
		public virtual void  setVersionSource(java.lang.String param)
		{
		}
		public virtual void  setVersionResource(java.lang.String param)
		{
		}
		public virtual void  setIncludeTemplates(bool param)
		{
		}
		public virtual void  setOnlyDuplicates(bool param)
		{
		}
		public virtual void  setIncludeArchived(bool param)
		{
		}
		/// <summary>
		/// Returns null rather than an empty filter array, whatever setNotFilters received.
		/// </summary>
		public virtual java.lang.String[] getNotFilters()
		{
			return null;
		}
		public virtual java.lang.String getModifiedRange()
		{
			return null;
		}
		/// <summary>
		/// Both date bounds return null, so values given to setModifiedFrom and setModifiedTo read
		/// back as null at each end.
		/// </summary>
		public virtual java.util.Date getModifiedFrom()
		{
			return null;
		}
		public virtual java.util.Date getModifiedTo()
		{
			return null;
		}
		public virtual java.lang.String getProfileName()
		{
			return null;
		}
		public virtual java.lang.String getCurveName()
		{
			return null;
		}
		public virtual void  setCurveName(java.lang.String curveName)
		{
		}
		public virtual int getProfileType()
		{
			return 1;
		}
		public virtual java.lang.String[] getIdentities()
		{
			return null;
		}
		public virtual void  setIdentities(java.lang.String[] param)
		{
		}
		public virtual java.lang.String getCategory()
		{
			return null;
		}
		public virtual java.lang.String getModifiedBy()
		{
			return null;
		}
		public virtual java.lang.String getVersionSource()
		{
			return null;
		}
		public virtual int getSampleOf()
		{
			return 1;
		}
		public virtual int getVolume()
		{
			return 1;
		}
		public virtual void  setVolume(int param)
		{
		}
		public virtual void  setNotFilters(java.lang.String[] param)
		{
		}
		public virtual bool getIncludeTemplates()
		{
			return true;
		}
		public virtual bool getOnlyDuplicates()
		{
			return true;
		}
		public virtual bool getIncludeArchived()
		{
			return true;
		}
		public virtual int getTemplate()
		{
			return 1;
		}
		public virtual java.lang.String getVersionResource()
		{
			return null;
		}
		public virtual java.lang.String getIdentityTypeCode()
		{
			return null;
		}
		public virtual void  setIdentityTypeCode(java.lang.String identityTypeCode)
		{
		}
		public virtual void  setTypeCode(java.lang.String typeCode)
		{
		}
		public virtual java.lang.String getGroupCode()
		{
			return null;
		}
		public virtual void  setGroupCode(java.lang.String groupCode)
		{
		}
		public virtual java.lang.String getTemplateCode()
		{
			return null;
		}
		public virtual void  setTemplateCode(java.lang.String templateCode)
		{
		}
		public virtual java.lang.String getProfileTypeCode()
		{
			return null;
		}
		public virtual void  setProfileTypeCode(java.lang.String profileTypeCode)
		{
		}
		
		public virtual java.lang.String getCurrencyProvider()
		{
			return null;
		}
		public virtual void  setCurrencyProvider(java.lang.String currencyProvider)
		{
		}
		public virtual void  setUnit(java.lang.String param)
		{
		}
		/// <summary>
		/// Returns true even after setStrictMatch(false), so code that branches on it always takes
		/// its true branch.
		/// </summary>
		public virtual bool getStrictMatch()
		{
			return true;
		}
		public virtual void  setStrictMatch(bool param)
		{
		}
		public virtual void  setDataPackageCode(java.lang.String param)
		{
		}
		public virtual void  setDatasetPackageCode(java.lang.String param)
		{
		}
		public virtual java.lang.String getDatasetCode()
		{
			return null;
		}
		public virtual void  setDatasetCode(java.lang.String param)
		{
		}
		public virtual java.lang.String getLinkTypeCode()
		{
			return null;
		}
		public virtual void  setLinkTypeCode(java.lang.String param)
		{
		}
		public virtual java.lang.String getQuotingCalendarCode()
		{
			return null;
		}
		public virtual void  setQuotingCalendarCode(java.lang.String param)
		{
		}
		public virtual java.lang.String getRolloverCalendarCode()
		{
			return null;
		}
		public virtual void  setRolloverCalendarCode(java.lang.String param)
		{
		}
		
		/// <summary>
		/// Has an empty body. Calling it changes no getter result, and the order of calls between
		/// it and setStrictMatch does not matter.
		/// </summary>
		public virtual void  applyStrictMatch()
		{
		}
	}
}
