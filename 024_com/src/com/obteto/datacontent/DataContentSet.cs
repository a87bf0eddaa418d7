/*
 * Serializable content set with name, id, code, details, owning content id and a DatasetPackage
 * array. The constructors, setters and copyFrom keep no state, getters return null or 1, and the
 * static lookup by code returns null.
 */
using System;

namespace com.obteto.datacontent
{
    public class DataContentSet : java.io.Serializable
	{
		/// <summary>
		/// The copy constructor copies nothing from p1.
		/// </summary>
		public DataContentSet(DataContentSet p1)
		{
		}
		public DataContentSet()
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
		public DataContentSet copyFrom(DataContentSet p1)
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
		public int getContentId()
		{
			return 1;
		}
		public void setContentId(int p1)
		{
		}
		/// <summary>
		/// Despite the set prefix, this takes no argument and returns null.
		/// </summary>
		public java.util.Collection setPackages()
		{
			return null;
		}
		public static DataContentSet getDataContentSetByCode(DataContentSet[] p1, java.lang.String p2)
		{
			return null;
		}
		public DatasetPackage[] getSetPackages()
		{
			return null;
		}
		public void setSetPackages(DatasetPackage[] p1)
		{
		}
	}
}
