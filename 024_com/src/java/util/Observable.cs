/*
 * Offers only java.util.Observable's notifyObservers, which does nothing with or without an
 * argument, since no observers are held.
 */
using System;

namespace java.util
{
	#region Observable

	/// <summary>
	/// Wrapper class for java.util.Observable
	/// </summary>
	public class Observable
    {
		#region Constructors

		public Observable() { }

		#endregion Constructors

		#region Methods

		public void notifyObservers() { }

		public void notifyObservers(java.lang.Object arg) { }
		#endregion Methods
	}
	#endregion Observable
}
