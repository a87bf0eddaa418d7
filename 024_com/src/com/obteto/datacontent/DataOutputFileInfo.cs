/*
 * Serializable base for output file records, extended by DataOutputFile. It holds name, code,
 * details, DeliveryCal, an enabled flag, an as-of date, content, transformer and range URI
 * strings, file type and PropertyItem properties. Both constructors and all setters discard their
 * arguments, getters return null, 1 or true, and properties() returns null rather than a
 * collection.
 */
using System;
using com.obteto.types.type;
namespace com.obteto.datacontent
{
    public class DataOutputFileInfo : java.io.Serializable
	{
		/// <summary>
		/// Takes eleven positional values but assigns none of them, so the instance matches one
		/// built by the parameterless constructor.
		/// </summary>
		public DataOutputFileInfo(int p1, java.lang.String p2, java.lang.String p3, java.lang.String p4, java.lang.String p5, bool p6, java.util.Date p7, java.lang.String p8, java.lang.String p9, java.lang.String p10, java.lang.String p11)
		{
		}
		public DataOutputFileInfo()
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
		public java.lang.String getDeliveryCal()
		{
			return null;
		}
		public void setDeliveryCal(java.lang.String p1)
		{
		}
		/// <summary>
		/// Returns true even after setIsEnabled(false).
		/// </summary>
		public bool getIsEnabled()
		{
			return true;
		}
		public void setIsEnabled(bool p1)
		{
		}
		public java.util.Date getAsOfDate()
		{
			return null;
		}
		public void setAsOfDate(java.util.Date p1)
		{
		}
		/// <summary>
		/// Returns null whatever setContentUri was given.
		/// </summary>
		public java.lang.String getContentUri()
		{
			return null;
		}
		public void setContentUri(java.lang.String p1)
		{
		}
		public java.lang.String getTransformerUri()
		{
			return null;
		}
		public void setTransformerUri(java.lang.String p1)
		{
		}
		public java.lang.String getRangeUri()
		{
			return null;
		}
		public void setRangeUri(java.lang.String p1)
		{
		}
		public java.lang.String getFileType()
		{
			return null;
		}
		public void setFileType(java.lang.String p1)
		{
		}
	}
}
