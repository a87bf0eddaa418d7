/*
 * Names where a command came from, numbered 1 to 7. It is not a flags enum, so values do not
 * combine, and 0 has no name.
 */
using System.ComponentModel;

namespace ObteTo.Gdm.Extensibility
{
	public enum IdeCmdOrigin
	{
		[Description( "Menus" )] Menus = 0x0001,
		[Description( "Task manager" )] TaskManager = 0x0002,
		[Description( "Action" )] Action = 0x0003,
		[Description( "Consolidated task panel" )] ConsolidatedTaskPanel = 0x0004,
		[Description( "Context menu" )] ContextMenu = 0x0005,
		[Description( "Task panel" )] TaskPanel = 0x0006,
		[Description( "Toolbar" )] Toolbar = 0x0007,
	}
}
