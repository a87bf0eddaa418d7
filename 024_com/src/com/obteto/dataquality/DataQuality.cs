/*
 * Extends DataQualityInfo with property items, test names, a transition status, a failed type and
 * a string-status flag, and adds a 20-argument constructor next to the no-argument one. Both
 * constructors implicitly run DataQualityInfo's no-argument constructor and ignore their own
 * arguments. The setters here store nothing, so getters answer with fixed values: null for
 * objects, 1 for ints and true for getIsStringStatusEnabled.
 */
using System;

namespace com.obteto.dataquality
{
	/// <summary>
	/// DataQuality object used at runtime.
	/// </summary>
	public class DataQuality : DataQualityInfo, java.io.Serializable
	{
		public DataQuality(int p1, java.lang.String p2, java.lang.String p3, java.lang.String p4, java.lang.String p5, java.lang.String p6, int p7, int p8, int p9, java.util.Date p10, java.lang.String p11, java.lang.String p12, bool p13, java.lang.String p14, java.lang.String p15, int p16, int p17, int p18, int p19, int p20)
		{
		}
		public DataQuality()
		{
		}
		public void setProperty(java.lang.String p1)
		{
		}
		public java.lang.String getProperty()
		{
			return null;
		}
		public com.obteto.types.type.PropertyItem[] getProperties()
		{
			return null;
		}
		public void setProperties(com.obteto.types.type.PropertyItem[] p1)
		{
		}
		public java.util.Collection properties()
		{
			return null;
		}
		/// <summary>
		/// Returns null whatever p1 is, not the receiver or a copy, and changes nothing on the
		/// receiver.
		/// </summary>
		public DataQuality copyFrom(DataQuality p1)
		{
			return null;
		}
		public int getStatus()
		{
			return 1;
		}
		public int getTransitionStatus()
		{
			return 1;
		}
		public void setTransitionStatus(int p1)
		{
		}
		public java.lang.String getTestNames()
		{
			return null;
		}
		public void setTestNames(java.lang.String p1)
		{
		}
		public bool getIsStringStatusEnabled()
		{
			return true;
		}
		public void setIsStringStatusEnabled(bool p1)
		{
		}
		public void setStatusLocal(int p1)
		{
		}
		public int getFailedType()
		{
			return 1;
		}
		public void setFailedType(int p1)
		{
		}
	}

}
