/*
 * A DataQuality built from an AutomaticDataQuality, a ManualDataQuality or nothing, adding a range
 * URI, a URI array, check-missing and multi-source flags and an automatic quality reference. Each
 * constructor implicitly runs DataQuality's no-argument constructor and ignores its argument; the
 * boolean getters return true and the others return null.
 */
using System;

namespace com.obteto.dataquality
{
	/// <summary>
	/// RuntimeDataQuality which is runtime only.
	/// </summary>
	public class RuntimeDataQuality : DataQuality
	{
		public RuntimeDataQuality(AutomaticDataQuality p1)
		{
		}
		public RuntimeDataQuality(ManualDataQuality p1)
		{
		}
		public RuntimeDataQuality()
		{
		}
		public java.lang.String getRangeUri()
		{
			return null;
		}
		public void setRangeUri(java.lang.String p1)
		{
		}
		public void setUris(java.lang.String[] p1)
		{
		}
		public java.lang.String[] getUris()
		{
			return null;
		}
		public void setCheckMissing(bool p1)
		{
		}
		public bool isCheckMissing()
		{
			return true;
		}
		public bool isMultiSource()
		{
			return true;
		}
		public void setMultiSource(bool p1)
		{
		}
		public AutomaticDataQuality getAutoQuality()
		{
			return null;
		}
		public void setAutoQualityLocal(AutomaticDataQuality p1)
		{
		}
	}

}
