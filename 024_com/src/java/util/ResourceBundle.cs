/*
 * Base of the resource bundles here, with lookups that hold no data. getBundle returns null for
 * any base name, locale or loader. getObject, getString, getStringArray, keySet and getLocale also
 * return null, while containsKey returns true for every key.
 */
using System;

namespace java.util
{
	#region ResourceBundle

	/// <summary>
	/// Wrapper class for java.util.ResourceBundle
	/// </summary>
	public abstract class ResourceBundle
	{
		#region Constructors

		public ResourceBundle() { }

		#endregion Constructors

		#region Methods

		public java.lang.Object getObject(java.lang.String key) { return null; }

		public Set keySet() { return null; }

		/// <summary>
		/// Returns true even though getObject and getString return null for the same key.
		/// </summary>
		public bool  containsKey(java.lang.String key) { return true; }

		public static ResourceBundle getBundle(java.lang.String baseName, Locale locale, java.lang.ClassLoader loader) { return null; }

		public static ResourceBundle getBundle(java.lang.String baseName) { return null; }

		public static ResourceBundle getBundle(java.lang.String baseName, Locale locale) { return null; }

		public java.lang.String getString(java.lang.String key) { return null; }

		public static void clearCache(java.lang.ClassLoader loader) { }

		public static void clearCache() { }

		public Locale getLocale() { return null; }

		public java.lang.String[] getStringArray(java.lang.String key) { return null; }
		#endregion Methods
	}
	#endregion ResourceBundle
}
