/*
 * A flags enum naming IDE areas (menus, panes, task manager, folders), with combined masks.
 */
using System;
using System.ComponentModel;

namespace ObteTo.Gdm.Extensibility
{
	[Flags]
	public enum IdeComMsg
	{
		[Description( "None" )] None = 0x0000,
		[Description( "Menus" )] Menus = 0x0001,
		[Description( "Panes" )] Panes = 0x0002,
		[Description( "Task Manager" )] TaskManager = 0x0004,
		[Description( "Folders" )] Folders = 0x0008,
		[Description( "Custom action handler" )] OnExtCustomActionHandler = 0x0010,
		/// <summary>
		/// All is 0x000F and leaves out OnExtCustomActionHandler, 0x0010; Commands below is 0x0005.
		/// </summary>
		[Description( "All" )] All = ( Menus | Panes | TaskManager | Folders ),
		[Description( "Commands Bars (menu, command bars, tools and task manager)" )]
		Commands = ( Menus | TaskManager )
	}
}
