/*
 * Extends the shared base URI type with accessors for matrix parts and with static helpers over
 * arrays of matrix URIs. The string constructor passes its text unchanged to the base class. Every
 * accessor and static helper here returns null without reading its input, so callers must treat a
 * null result as the normal outcome.
 */
using System;

namespace com.obteto.gdm.model
{
	public class MatrixURI:com.lorvidex.util.BaseURI
	{
		public MatrixURI(java.lang.String uriStr):base(uriStr)
		{
		}
		public MatrixURI()
		{
		}
		
		public static MatrixURI[] toURI(java.lang.String[] uris)
		{
			return null;
		}
		
		public static bool[] isValid(MatrixURI[] curves)
		{
			return null;
		}
		public virtual java.lang.String getCode()
		{
			return null;
		}
		public static java.lang.String[] getCategories(MatrixURI[] curves)
		{
			return null;
		}
		public virtual java.lang.String getModel()
		{
			return null;
		}
		public virtual java.lang.String getCategory()
		{
			return null;
		}
		public virtual java.lang.String getMatrixDate()
		{
			return null;
		}
		public static java.lang.String[] getVersions(MatrixURI[] curves)
		{
			return null;
		}
		public virtual java.lang.String getVersion()
		{
			return null;
		}
		public virtual java.lang.String getMatrix()
		{
			return null;
		}
		public static java.lang.String[] getCodes(MatrixURI[] curves)
		{
			return null;
		}
		public static java.lang.String[] getMatrices(MatrixURI[] curves)
		{
			return null;
		}
	}
}
