/*
 * Output file record that extends DataOutputFileInfo with subscription accessors. Both copyFrom
 * overloads, for output or content files, and the subscription getters return null, and
 * setSubscriptions discards its argument.
 */
using System;

namespace com.obteto.datacontent
{
    public class DataOutputFile : DataOutputFileInfo, java.io.Serializable
	{
		public DataOutputFile()
		{
		}
		public java.util.Collection subscriptions()
		{
			return null;
		}
		public DataOutputFile copyFrom(DataOutputFile p1)
		{
			return null;
		}
		public DataOutputFile copyFrom(DataContentFile p1)
		{
			return null;
		}
		public DataSubscription[] getSubscriptions()
		{
			return null;
		}
		public void setSubscriptions(DataSubscription[] p1)
		{
		}
	}
}
