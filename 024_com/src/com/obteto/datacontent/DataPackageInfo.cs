/*
 * Serializable package summary with id, name, code, details, an int type, commodity, market and
 * PropertyItem properties, built empty, from a DataPackage, or from seven positional values. None
 * of the constructors, setters or copy store anything, getters return null or 1, and getUri has no
 * setter.
 */
using System;
using com.obteto.types.type;
namespace com.obteto.datacontent
{
    public class DataPackageInfo : java.io.Serializable
	{
		public DataPackageInfo(DataPackage p1)
		{
		}
		public DataPackageInfo(int p1, java.lang.String p2, java.lang.String p3, java.lang.String p4, int p5, java.lang.String p6, java.lang.String p7)
		{
		}
		public DataPackageInfo()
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
		public void copy(DataPackageInfo p1)
		{
		}
		/// <summary>
		/// Returns 1 whatever setType was given, so every package reports the same type.
		/// </summary>
		public int getType()
		{
			return 1;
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
		public java.lang.String getUri()
		{
			return null;
		}
		public void setType(int p1)
		{
		}
		public java.lang.String getCommodity()
		{
			return null;
		}
		public void setCommodity(java.lang.String p1)
		{
		}
		public java.lang.String getMarket()
		{
			return null;
		}
		public void setMarket(java.lang.String p1)
		{
		}
	}
}
