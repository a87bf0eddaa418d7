/*
 * Names the three kinds of order that an aggregated curve can hold.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.DataLibrary;

/// <summary>
/// Values are implicit from zero, so reordering members changes any serialized or COM-stored
/// numbers.
/// </summary>
[Serializable]
[Guid("7EEA016D-B275-4A5E-9E92-848F97C5F356")]
public enum AggregatedCurveOrderType
{
	Limit,
	Block,
	CrossBorderFlow
}
