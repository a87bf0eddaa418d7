/*
 * Serializable carrier of one document's id, filename, server path and string content, with a flag
 * for whether that content is Base64 encoded. The copy constructor ignores its source.
 * getIsBase64Encoded returns true and the other getters return null.
 */
using System;

namespace com.obteto.document
{
	/// <summary>
	/// The DocumentInfo class is used to transfer the document byte arrays from the client to
	/// the server.
	/// </summary>
	public class DocumentInfo : java.io.Serializable
	{
		public DocumentInfo(DocumentInfo p1)
		{
		}
		public DocumentInfo()
		{
		}
		public java.lang.String getId()
		{
			return null;
		}
		public java.lang.String getContent()
		{
			return null;
		}
		public void setId(java.lang.String p1)
		{
		}
		public java.lang.String getFilename()
		{
			return null;
		}
		public void setContent(java.lang.String p1)
		{
		}
		public void setFilename(java.lang.String p1)
		{
		}
		public java.lang.String getServerPath()
		{
			return null;
		}
		public void setServerPath(java.lang.String p1)
		{
		}
		public bool getIsBase64Encoded()
		{
			return true;
		}
		public void setIsBase64Encoded(bool p1)
		{
		}
		/// <summary>
		/// Takes one string for both id and filename; the body sets neither.
		/// </summary>
		public void setIdAndFilename(java.lang.String p1)
		{
		}
		public void createId(java.lang.String p1)
		{
		}
		public java.lang.String getFilenameAndID()
		{
			return null;
		}
	}

}
