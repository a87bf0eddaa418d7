/*
 * Kinds of menu-control notification, from spin buttons to list selection, numbered 1 to 0x0A. It
 * is not a flags enum, so a value names one notice, and 0 is unnamed.
 */
using System.ComponentModel;

namespace ObteTo.Gdm.Extensibility
{
	public enum IdeMenuNotifyMsg
	{
		[Description( "Spin up" )] SpinUp = 0x0001,
		[Description( "Spin down" )] SpinDown = 0x0002,
		[Description( "Change" )] Change = 0x0003,
		[Description( "Drop down" )] DropDown = 0x0004,
		[Description( "Drop down closed" )] DropDownClosed = 0x0005,
		[Description( "Gain focus" )] GotFocus = 0x0006,
		[Description( "Lose focus" )] LostFocus = 0x0007,
		[Description( "Button click" )] BuddyButtonClick = 0x0008,
		[Description( "Execute command" )] ExecuteCmd = 0x0009,
		[Description( "Selected from list" )] SelectedFromList = 0x000A,
	}
}
