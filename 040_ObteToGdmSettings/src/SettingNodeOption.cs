using System;


namespace ObteTo.Gdm.Settings
{
	/// <summary>
	/// Bit values differ from SettingItemOption: Disabled is 8 here but 16 there, so never cast
	/// between them.
	/// </summary>
	[Flags]
	internal enum SettingNodeOption : int
	{
		None = 0,			// No option
		Visible = (1 << 0),	// This item can be shown
		Automatic = (1 << 1),	// Item will become visible or not automatically based on rules set in Value attribute
		CanReset = (1 << 2),	// Item can take Reset and will need if Value was set and Default false
		Disabled = (1 << 3),	// Item is disabled
		Changed = (1 << 4),	// The Value was changed
		NeedRestart = (1 << 5),	// True when Value changed on restart
		Hidden = (1 << 6),	// Node is kept out of view
	}
}
