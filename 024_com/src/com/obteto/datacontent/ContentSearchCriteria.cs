/*
 * Serializable bag of search filters passed to searchDataFiles on the content actions service:
 * supplier, content, set and file names and codes, a custom flag, custom PropertyItem criteria, an
 * expression and a SortColumn order. Every setter discards its argument and every getter returns a
 * fixed value, so a criteria object read back reports null for each field and true for getCustom.
 */
using System;
using com.obteto.types.type;
using com.obteto.gdm;

namespace com.obteto.datacontent
{
    public class ContentSearchCriteria : java.io.Serializable
	{
		public ContentSearchCriteria()
		{
		}
		public java.lang.String getSupplierName()
		{
			return null;
		}
		public void setSupplierName(java.lang.String p1)
		{
		}
		public java.lang.String getContentName()
		{
			return null;
		}
		public void setContentName(java.lang.String p1)
		{
		}
		/// <summary>
		/// Returns true even after setCustom(false), since the setter keeps no state.
		/// </summary>
		public bool getCustom()
		{
			return true;
		}
		public void setCustom(bool p1)
		{
		}
		public java.lang.String getContentCode()
		{
			return null;
		}
		public void setContentCode(java.lang.String p1)
		{
		}
		public java.lang.String getContentDetails()
		{
			return null;
		}
		public void setContentDetails(java.lang.String p1)
		{
		}
		public java.lang.String getContentFileName()
		{
			return null;
		}
		public void setContentFileName(java.lang.String p1)
		{
		}
		public java.lang.String getContentSetName()
		{
			return null;
		}
		public void setContentSetName(java.lang.String p1)
		{
		}
		public java.lang.String getContentSetCode()
		{
			return null;
		}
		public void setContentSetCode(java.lang.String p1)
		{
		}
		public PropertyItem[] getCustomCriteria()
		{
			return null;
		}
		public void setCustomCriteria(PropertyItem[] p1)
		{
		}
		public java.lang.String getExpression()
		{
			return null;
		}
		public void setExpression(java.lang.String p1)
		{
		}
		/// <summary>
		/// Returns null rather than an empty array, so callers iterating the sort order must check
		/// for null first.
		/// </summary>
		public SortColumn[] getSortOrder()
		{
			return null;
		}
		public void setSortOrder(SortColumn[] p1)
		{
		}
		public java.lang.String getSupplierCode()
		{
			return null;
		}
		public void setSupplierCode(java.lang.String p1)
		{
		}
		public java.lang.String getContentFileCode()
		{
			return null;
		}
		public void setContentFileCode(java.lang.String p1)
		{
		}
	}
}
