/*
 * Serializable supplier summary with id, name, code, details and URI, built empty, from a
 * DataSupplier, or from an id and three strings. Nothing passed in is kept, getters return null or
 * 1, and getUri has no setter.
 */
using System;

namespace com.obteto.datacontent
{
    public class DataSupplierInfo : java.io.Serializable
	{
		public DataSupplierInfo(DataSupplier p1)
		{
		}
		public DataSupplierInfo(int p1, java.lang.String p2, java.lang.String p3, java.lang.String p4)
		{
		}
		public DataSupplierInfo()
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
	}
}
