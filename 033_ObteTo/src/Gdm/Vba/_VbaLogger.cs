using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ObteTo.Gdm.Vba
{
	/// <summary>
	///  VbaLogger interface definition.
	/// </summary>
	[Guid("CD69FC1B-4035-44AD-AE9D-2F4083FC325F")]
	[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
	public interface _VbaLogger
	{
		/// <summary>
		///  Adds the specified message and level.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="level">The logging level.</param>
		/// <param name="flush">Flush action.</param>
		void Add(string message, VbaLoggingLevel level = VbaLoggingLevel.Verbose, bool flush = false);
		
		/// <summary>
		///  Flushes the log.
		/// </summary>
		void Flush();
	}
}
