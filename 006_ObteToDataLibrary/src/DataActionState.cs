/*
 * Lists the approval states that an action on data can reach.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.DataLibrary;

/// <summary>
/// The order fixes the numbers: Unapproved is 0 and Rejected is 3, so keep it when adding states.
/// </summary>
[Serializable]
[Guid("647ECFAE-4353-4185-A19E-51D13BF3F83B")]
public enum DataActionState
{
	Unapproved,
	Approved,
	Rereleased,
	Rejected
}
