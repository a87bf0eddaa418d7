/*
 * Flags choosing template pages; All covers the three page bits, not ReadOnly.
 */
using System;

namespace ObteTo.Gdm.Types
{
	[Flags]
	public enum TemplatePropertyPage
	{
		Details			= 0x00000001,
		VersionControl	= 0x00000002,
		Structure		= 0x00000004,
		ReadOnly		= 0x10000000,
		All				= 0x00000007,
	}
}
