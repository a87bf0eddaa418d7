/*
 * BaseURI subtype whose constructor ignores p1. Both code getters return null, and isValid returns
 * null rather than a bool array.
 */
using System;
using com.lorvidex.util;
namespace com.obteto.datacontent
{
    public class DataPackageURI : BaseURI
	{
		public DataPackageURI(java.lang.String p1)
		{
		}
		public DataPackageURI()
		{
		}
		public static bool[] isValid(DataPackageURI[] p1)
		{
			return null;
		}
		public java.lang.String getDataPackageCode()
		{
			return null;
		}
		public java.lang.String getDatasetPackageCode()
		{
			return null;
		}
	}
}
