/*
 * Lists the stages of a data delivery, from unavailable through collected to corrected.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.DataLibrary;

/// <summary>
/// The numbers are explicit from 0 to 4, so stored values keep their meaning even if members are
/// reordered.
/// </summary>
[Serializable]
[Guid("808BE263-E631-4DAA-9CCF-703E46538395")]
public enum DataDeliveryState
{
	None = 0,
	Unavailable = 1,
	Collected = 2,
	VendorCorrected = 3,
	UserCorrected = 4
}
