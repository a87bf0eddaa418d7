/*
 * Names the two sides, sale or purchase, of an aggregated curve.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.DataLibrary;

/// <summary>
/// Sale is 0 and Purchase is 1 because they are implicit, so their order must stay fixed.
/// </summary>
[Serializable]
[Guid("88CA42BA-8FB3-4683-A129-68EF3F33AB4C")]
public enum AggregatedCurveSideKind
{
	Sale,
	Purchase
}
