/*
 * Holds bit flags that select which views of curve data to show.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.DataLibrary;

/// <summary>
/// Each member is a separate bit, so views combine: Dates | Absolutes is 5, and None (0) selects
/// nothing.
/// </summary>
[Serializable]
[Flags]
[Guid("A17124A8-6569-4012-A6D8-29CE79DB9811")]
public enum CurveDataViewType
{
	None = 0,
	Dates = 1,
	Tenors = 2,
	Absolutes = 4,
	Relatives = 8
}
