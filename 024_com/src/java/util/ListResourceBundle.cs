/*
 * Extends ResourceBundle as java.util.ListResourceBundle. getKeys and handleGetObject return null
 * for any key, so no bundle contents are ever looked up.
 */
using System;

namespace java.util
{
	#region ListResourceBundle

	/// <summary>
	/// Wrapper class for java.util.ListResourceBundle
	/// </summary>
	public abstract class ListResourceBundle : ResourceBundle
    {
		#region Constructors

		public ListResourceBundle() { }

		#endregion Constructors

		#region Methods

		public Enumeration getKeys() { return null; }

		public java.lang.Object handleGetObject(java.lang.String key) { return null; }
		#endregion Methods
	}
	#endregion ListResourceBundle
}
