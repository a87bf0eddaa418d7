using System;


namespace ObteTo.Gdm.Settings
{
	/// <summary>
	/// Bit flags; an item can carry several at once, for example Visible | Changed is 5.
	/// </summary>
	[Flags]
	internal enum SettingItemOption : int
	{
		None = 0,				// No option
		Visible = (1 << 0),		// This item can be shown
		ReadOnly = (1 << 1),	// Cannot be edited
		Changed = (1 << 2),		// The Value property has changed
		NeedRestart = (1 << 3),	// True when Value changed on restart
		Disabled = (1 << 4),	// Item is disabled
		Virtual = (1 << 5),		// Item value is virtual stored in Gdm
		Hidden = (1 << 6),		// Item is kept out of view
	}
}
