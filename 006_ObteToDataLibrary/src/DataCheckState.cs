/*
 * Lists the results of a check run on data values.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.DataLibrary;

/// <summary>
/// Unchecked is the default 0, so a new field reads as unchecked until it is set.
/// </summary>
[Serializable]
[Guid("202EBBC4-C91A-4AF4-8904-5556E84D6688")]
public enum DataCheckState
{
	Unchecked,
	Valid,
	Plausible,
	Failed,
	Ignored
}
