/*
 * Holds one source's share of a multi-source comparison: a name, a data access path, a numeric
 * series, a version string and a count. The name-taking constructor ignores its argument, and
 * whatever was set, each getter returns null, except getCount, which returns 1.
 */
using System;

namespace com.obteto.dataquality
{

	public class MultiSourceCompareData
	{
		public MultiSourceCompareData(java.lang.String p1)
		{
		}
		public MultiSourceCompareData()
		{
		}
		public java.lang.String getName()
		{
			return null;
		}
		public void setName(java.lang.String p1)
		{
		}
		public com.obteto.data.accessor.DataAccessPath getPath()
		{
			return null;
		}
		public com.lorvidex.data.NumericSeries getSeries()
		{
			return null;
		}
		public java.lang.String getVersion()
		{
			return null;
		}
		public void setVersion(java.lang.String p1)
		{
		}
		public void setSeries(com.lorvidex.data.NumericSeries p1)
		{
		}
		public void setPath(com.obteto.data.accessor.DataAccessPath p1)
		{
		}
		public int getCount()
		{
			return 1;
		}
		public void setCount(int p1)
		{
		}
	}

}
