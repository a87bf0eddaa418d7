/*
 * Serializable dataset package linking a package id and a content set id with name, code, details,
 * URI strings and PropertyItem properties. Static helpers find a package in an array by match, id
 * or code and diff two arrays. Constructors, setters and copyFrom keep nothing, getters return
 * null or 1, and every static helper returns null.
 */
using System;
using com.obteto.types.type;
namespace com.obteto.datacontent
{
    public class DatasetPackage : java.io.Serializable
	{
		public DatasetPackage(DatasetPackage p1)
		{
		}
		/// <summary>
		/// Takes four strings and an int but assigns none of them, so the result reads like a
		/// default instance.
		/// </summary>
		public DatasetPackage(java.lang.String p1, java.lang.String p2, java.lang.String p3, java.lang.String p4, int p5)
		{
		}
		public DatasetPackage()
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
		public DatasetPackage copyFrom(DatasetPackage p1)
		{
			return null;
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
		public int getPackageId()
		{
			return 1;
		}
		public void setPackageId(int p1)
		{
		}
		public int getContentSetId()
		{
			return 1;
		}
		public void setContentSetId(int p1)
		{
		}
		public java.lang.String getURI()
		{
			return null;
		}
		/// <summary>
		/// Discards p1, so getURI and getPackageURI both still return null.
		/// </summary>
		public void setDatasetPackageURI(java.lang.String p1)
		{
		}
		public static DatasetPackage getDatasetPackage(DatasetPackage[] p1, DatasetPackage p2)
		{
			return null;
		}
		public static DatasetPackage getDatasetPackageById(DatasetPackage[] p1, int p2)
		{
			return null;
		}
		public static DatasetPackage getDatasetPackageByCode(DatasetPackage[] p1, java.lang.String p2)
		{
			return null;
		}
		public static java.util.Collection getDeletedDatasetPackages(DatasetPackage[] p1, DatasetPackage[] p2)
		{
            return null;
		}
		public java.lang.String getPackageURI()
		{
			return null;
		}
	}
}
