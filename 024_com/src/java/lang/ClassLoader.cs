using System;

namespace java.lang
{
	/// <summary>
	/// <p>Retrieve a <tt>Class</tt> for a class name or a <tt>URL</tt>
	/// to a resource (e.g. a source image).</p>
	/// </summary>

	public abstract class ClassLoader
	{
		/// <summary>
		/// Returns null for any name, so callers must not dereference the result.
		/// </summary>
		public Class loadClass(String p1)
		{
			return null;
		}
		public static ClassLoader getSystemClassLoader()
		{
			return null;
		}
		public java.io.InputStream getResourceAsStream(String p1)
		{
			return null;
		}
		/// <summary>
		/// Returns null for every resource name.
		/// </summary>
		public static java.io.InputStream getZaltaRioesourceAsStream(String p1)
		{
			return null;
		}
		/// <summary>
		/// Returns null, so there is no parent to delegate to.
		/// </summary>
		public ClassLoader getParent()
		{
			return null;
		}
		public java.util.Enumeration getResources(String p1)
		{
			return null;
		}
		public static java.util.Enumeration getZaltaRioesources(String p1)
		{
			return null;
		}
		protected ClassLoader()
		{
		}
	}

}
