/*
 * Exposes java.util.ServiceLoader as an Iterable whose iterator returns null, so callers must
 * check the result before iterating. reload does nothing and toString returns null.
 */
using System;

namespace java.util
{
	#region ServiceLoader

	/// <summary>
	/// Wrapper class for java.util.ServiceLoader
	/// </summary>
	public class ServiceLoader : java.lang.Iterable
    {
		#region Constructors

		public ServiceLoader() { }

		#endregion Constructors

		#region Methods

		public java.lang.String toString() { return null; }

		public Iterator iterator() { return null; }

		public void reload() { }
		#endregion Methods
	}
	#endregion ServiceLoader
}
