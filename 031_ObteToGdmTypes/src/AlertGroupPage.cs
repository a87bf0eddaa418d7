/*
 * Power-of-two flags combine freely; All sets all four bits.
 */
using System;

namespace ObteTo.Gdm.Types
{
	[Flags]
	public enum AlertGroupPage
	{
		Details  = 1,
		Events   = 2,
		Policies = 4,
		Users    = 8,
		All      = Details | Events | Policies | Users
	}
}
