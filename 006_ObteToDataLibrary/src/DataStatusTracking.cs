/*
 * Lists which statuses are tracked: none, valid, or valid and plausible.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.DataLibrary;

/// <summary>
/// The members are implicit from 0 and grow wider in scope, so keep this order.
/// </summary>
[Serializable]
[Guid("CF59CE4B-CF02-445D-BF72-6DA05D432630")]
public enum DataStatusTracking
{
	None,
	Valid,
	ValidAndPlausible
}
