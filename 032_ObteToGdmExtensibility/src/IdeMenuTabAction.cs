/*
 * The tab actions New, Changing, Selected and RightClick, numbered 1 to 4; a plain enum with no
 * zero member.
 */
using System.ComponentModel;

namespace ObteTo.Gdm.Extensibility
{
	public enum IdeMenuTabAction
	{
		[Description( "New" )] New = 0x0001,
		[Description( "Changing" )] Changing = 0x0002,
		[Description( "Selected" )] Selected = 0x0003,
		[Description( "Right-click" )] RightClick = 0x0004,
	}
}
