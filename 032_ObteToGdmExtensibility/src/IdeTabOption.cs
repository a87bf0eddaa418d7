/*
 * Flags for tab kinds; None is 0 and the others are single bits up to Mdi, 0x0010.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
	[Flags]
	public enum IdeTabOption
	{
		None=0,
		External = 0x0001,
		Owned = 0x0002,
		Explorer = 0x0004,
		Form = 0x0008,
		Mdi = 0x0010,
	}
}
