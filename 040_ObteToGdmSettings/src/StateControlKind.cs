/*
 * Bit flags naming control kinds and form items; members combine with bitwise OR.
 */
using System;


namespace ObteTo.Gdm.Settings
{
	[Flags]
	public enum StateControlKind
	{
		None = 0,
		CheckBoxes = 0x1,
		RadioButtons = 0x2,
		ListBoxes = 0x4,
		ComboBoxes = 0x8,
		DateTimePickers = 0x10,
		TextBoxes = 0x20,
		IntrinsicControls = CheckBoxes | RadioButtons | ListBoxes | ComboBoxes,
		/// <summary>
		/// All is 0x3F, the six control bits, so FormWinBounds, FormWinState, MsgForm and
		/// NewSearchDialog fall outside it.
		/// </summary>
		All = IntrinsicControls | DateTimePickers | TextBoxes,
		FormWinBounds = 0x40,
		FormWinState = 0x80,
		MsgForm = 0x100,
		NewSearchDialog = 0x200
	}
}
