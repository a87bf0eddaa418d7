/*
 * Distinct-bit flags that combine with OR, e.g. Overwrite | Settings = 5; None is 0.
 */
using System;

namespace ObteTo.Gdm.Dialogs
{
	[Flags]
	internal enum ServerImpExpOption
	{
		None         = 0,
		Overwrite    = (1 << 0),
		SkipPassword = (1 << 1),
		Settings     = (1 << 2),
	}
}
