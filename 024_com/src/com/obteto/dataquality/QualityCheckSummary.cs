/*
 * Serializable result of a set of quality checks with a reject flag and reason; it exposes the
 * checks both as an array and as a collection, and autoQualities as a collection. Getters return
 * null, except isReject, which returns true.
 */
using System;

namespace com.obteto.dataquality
{
	public class QualityCheckSummary : java.io.Serializable
	{
		public QualityCheckSummary(java.lang.String p1)
		{
		}
		public QualityCheckSummary()
		{
		}
		public QualityCheck[] getQualityChecks()
		{
			return null;
		}
		public bool isReject()
		{
			return true;
		}
		public java.lang.String getRejectReason()
		{
			return null;
		}
		public java.util.Collection qualityChecks()
		{
			return null;
		}
		public void setRejectReason(java.lang.String p1)
		{
		}
		public java.util.Collection autoQualities()
		{
			return null;
		}
		public void setReject(bool p1)
		{
		}
		public void setQualityChecks(QualityCheck[] p1)
		{
		}
	}

}
