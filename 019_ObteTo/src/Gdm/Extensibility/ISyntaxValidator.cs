using System.Collections.Generic;
using System.Drawing;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// Represents an interface used for validating a syntax editor's content.
	/// </summary>
	public interface ISyntaxValidator
	{
		/// <summary>
		/// Gets an indication of whether the validator supports syntax checks.
		/// </summary>
		bool SupportsSyntaxChecks { get; }
		/// <summary>
		/// Each entry pairs an error location, as a Point, with its message. An empty list means no
		/// errors were reported.
		/// </summary>
		List<KeyValuePair<Point, string>> GetSyntaxErrors();
		bool HasSyntaxErrors();
	}
}
