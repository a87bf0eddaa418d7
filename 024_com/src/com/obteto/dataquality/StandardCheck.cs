/*
 * Describes one standard check by name, description, category, applicable property names and the
 * TimeSeriesCheck it refers to. The five-argument constructor and the setters store nothing, so
 * getName, getDescription, getCategory, getProperties and getCheckClass each return null.
 */
using System;

namespace com.obteto.dataquality
{
	/// <summary>
	/// Standard check definition for a TimeSeriesCheck
	/// </summary>
	public class StandardCheck : java.io.Serializable
	{
		public StandardCheck(java.lang.String p1, java.lang.String p2, java.lang.String p3, java.lang.String[] p4, com.lorvidex.checks.TimeSeriesCheck p5)
		{
		}
		public StandardCheck()
		{
		}
		public java.lang.String getName()
		{
			return null;
		}
		public java.lang.String[] getProperties()
		{
			return null;
		}
		public void setProperties(java.lang.String[] p1)
		{
		}
		public void setName(java.lang.String p1)
		{
		}
		public java.lang.String getDescription()
		{
			return null;
		}
		public void setDescription(java.lang.String p1)
		{
		}
		public void setCategory(java.lang.String p1)
		{
		}
		public java.lang.String getCategory()
		{
			return null;
		}
		public com.lorvidex.checks.TimeSeriesCheck getCheckClass()
		{
			return null;
		}
		public void setCheckClass(com.lorvidex.checks.TimeSeriesCheck p1)
		{
		}
	}

}
