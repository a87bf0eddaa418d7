/*
 * Stands in for java.util.PropertyResourceBundle. Both constructors ignore their stream or reader
 * without reading or closing it, so getKeys and handleGetObject return null for every key.
 */
using System;

namespace java.util
{
	#region PropertyResourceBundle

	/// <summary>
	/// Wrapper class for java.util.PropertyResourceBundle
	/// </summary>
	public class PropertyResourceBundle : ResourceBundle
    {
		#region Constructors

		public PropertyResourceBundle(java.io.InputStream stream) { }

		public PropertyResourceBundle(java.io.Reader reader) { }

		#endregion Constructors

		#region Methods

		public Enumeration getKeys() { return null; }

		public java.lang.Object handleGetObject(java.lang.String key) { return null; }
		#endregion Methods
	}
	#endregion PropertyResourceBundle
}
