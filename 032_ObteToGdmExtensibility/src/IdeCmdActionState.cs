/*
 * A flags enum of command state bits. It covers what a menu or toolbar command can be, such as
 * enabled, checked or visible, and the conditions tied to it, plus named combinations of those
 * bits.
 */
using System;
using System.ComponentModel;

namespace ObteTo.Gdm.Extensibility
{
	[Flags]
	public enum IdeCmdActionState
	{
		/// <summary>
		/// None is 0, so state.HasFlag(None) is true for every value; compare with == to test for
		/// it.
		/// </summary>
		[Description( "None" )] None,
		[Description( "Enabled" )] Enabled = 0x0001,
		[Description( "Checked" )] Checked = 0x0002,
		[Description( "Visible" )] Visible = 0x0004,
		[Description( "Server connected" )] Server = 0x0008,
		[Description( "Active form" )] Active = 0x0010,
		[Description( "VBA" )] Vba = 0x0020,
		[Description( "IDE" )] Ide = 0x0040,
		[Description( "Plugin" )] Plugin = 0x0080,
		[Description( "Parent form" )] Parent = 0x0100,
		/// <summary>
		/// Default is 0x0005, Enabled | Visible, and does not include Checked.
		/// </summary>
		[Description( "Default" )] Default = ( Enabled | Visible ),
		[Description( "Server connected and active form" )] ServerAndActive = ( Server | Active ),
		[Description( "Server Connected and IDE" )] ServerAndIde = ( Server | Ide ),
		[Description( "Server connected and plugin" )] ServerAndPlugin = ( Server | Plugin ),
		[Description( "IDE and active form" )] IdeAndActive = ( Ide | Active ),
		[Description( "IDE and plugin" )] IdeAndPlugin = ( Ide | Plugin ),
		[Description( "Server connected, IDE and active form" )] IdeServerAndActive = ( Server | Ide | Active ),
		[Description( "Server connected, IDE and plugin" )] IdeServerAndPlugin = ( Server | Ide | Plugin ),
		[Description( "Server connectedm plugin and active form" )] PluginServerAndActive = ( Plugin | Active | Server ),
		/// <summary>
		/// Every single bit; a state with none of them set leaves a command as it is.
		/// </summary>
		[Description( "All states" )] AllStates = ( Enabled | Checked | Visible | Server | Active | Vba | Ide | Plugin | Parent ),
		/// <summary>
		/// AllDelimiters is another name for the same value, 0x01FF, the nine low bits from Enabled
		/// to Parent.
		/// </summary>
		[Description( "All states" )] AllDelimiters = AllStates,
		/// <summary>
		/// Bits from Always upward lie outside AllStates, so state &amp; AllStates strips them; for
		/// example, Enabled | Menu, 0x400001, masks to 0x0001.
		/// </summary>
		[Description( "Always" )] Always = 0x0200,
		[Description( "Idle" )] Idle = 0x0400,
		[Description( "Document" )] Document = 0x0800,
		[Description( "Application active" )] AppActive = 0x1000,
		[Description( "No selection" )] NoSelect = 0x2000,
		[Description( "No project" )] NoProject = 0x4000,
		[Description( "Not always enabled" )] NoAlwaysEnabled = 0x8000,
		[Description( "Read-only" )] ReadOnly = 0x10000,
		[Description( "Administrator only" )] AdminOnly = 0x20000,
		[Description( "Security denied" )] SecurityDenied = 0x40000,
		[Description( "Dynamic" )] Dynamic = 0x80000,
		[Description( "Sub-group" )] SubGroup = 0x100000,
		[Description( "Registered" )] Registered = 0x200000,
		[Description( "Menu" )] Menu = 0x400000,
		[Description( "Toolbar" )] Toolbar = 0x800000,
		/// <summary>
		/// AllUi is 0xC00000. A test of (state &amp; AllUi) != 0 finds commands on either bar, and
		/// == AllUi finds commands on both.
		/// </summary>
		[Description( "Menu and toolbar" )] AllUi = ( Menu | Toolbar ),
		[Description( "Instance" )] Instance = 0x1000000,
		[Description( "Applicable" )] Applicable = 0x2000000,
		[Description( "Valid" )] Valid = 0x4000000,
		/// <summary>
		/// Supported, 0x8000000, is bit 27, well inside the int range of the enum.
		/// </summary>
		[Description( "Supported" )] Supported = 0x8000000,
	}
}
