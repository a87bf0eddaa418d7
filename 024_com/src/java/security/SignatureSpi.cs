/*
 * Base class for Signature whose clone returns null. Signature declares its own clone, which also
 * returns null.
 */
using System;

namespace java.security
{
	#region SignatureSpi

	/// <summary>
	/// Wrapper class for java.security.SignatureSpi
	/// </summary>
	public abstract class SignatureSpi
    {
		#region Constructors

		public SignatureSpi() { }

		#endregion Constructors

		#region Methods

		public java.lang.Object clone() { return null; }
		#endregion Methods
	}
	#endregion SignatureSpi
}
