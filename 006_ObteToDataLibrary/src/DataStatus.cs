/*
 * Lists the statuses of data values, with explicit numbers for each.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.DataLibrary;

/// <summary>
/// Unchecked is int.MinValue, so it sorts below every other status, Ignored (-1) included.
/// </summary>
[Serializable]
[Guid("4EE7B353-AC08-4CE3-B3FE-6F60E7B2FC3A")]
public enum DataStatus
{
	Unchecked = int.MinValue,
	Valid = 0,
	Failed = 1,
	Ignored = -1,
	Plausible = 2,
	Locked = 3
}
