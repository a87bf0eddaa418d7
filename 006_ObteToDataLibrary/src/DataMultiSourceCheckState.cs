/*
 * Lists the outcomes of a check made across several sources.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.DataLibrary;

/// <summary>
/// Unchecked is 0, the default for an unset field.
/// </summary>
[Serializable]
[Guid("4A31A984-3B02-4227-85E9-A3987B003C33")]
public enum DataMultiSourceCheckState
{
	Unchecked,
	Valid,
	Failed
}
