/*
 * Result holder for content searches, with list views and Integer-array accessors for suppliers,
 * contents, files and sets. The list methods and getters return null, and the setters keep
 * nothing.
 */
using System;

namespace com.obteto.datacontent
{
    public class ContentSearchResult : java.io.Serializable
	{
		public ContentSearchResult()
		{
		}
		/// <summary>
		/// Returns null, not an empty list.
		/// </summary>
		public java.util.List contents()
		{
			return null;
		}
		public java.util.List files()
		{
			return null;
		}
		public java.util.List sets()
		{
			return null;
		}
		public java.util.List suppliers()
		{
			return null;
		}
		public java.lang.Integer[] getSuppliers()
		{
			return null;
		}
		public void setSuppliers(java.lang.Integer[] p1)
		{
		}
		public java.lang.Integer[] getContents()
		{
			return null;
		}
		public void setContents(java.lang.Integer[] p1)
		{
		}
		public java.lang.Integer[] getFiles()
		{
			return null;
		}
		public void setFiles(java.lang.Integer[] p1)
		{
		}
		public java.lang.Integer[] getSets()
		{
			return null;
		}
		public void setSets(java.lang.Integer[] p1)
		{
		}
	}
}
