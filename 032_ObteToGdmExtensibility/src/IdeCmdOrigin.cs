using System.ComponentModel;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// Not marked Flags and has no zero member, so a default(IdeCmdOrigin) value matches no origin.
	/// </summary>
	public enum IdeCmdOrigin
	{
		[Description( "Menus" )] Menus = 0x0001,
		[Description( "Task manager" )] TaskManager = 0x0002,
	}
}
