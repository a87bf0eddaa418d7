/*
 * Flags for three recipient groups plus further option bits.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
	[Flags]
	public enum IdeMsgOption
	{
		None = 0x0000,
		MdiChildren = 0x0001,
		OwnedForms = 0x0002,
		ExternalForms = 0x0004,
		Direct = 0x0008,
		ForceSend = 0x0010,
		CloseDialogs = 0x0020,
		Delete = 0x0040,
		Message = 0x0080,
		Post = 0x0100,
		/// <summary>
		/// AllRecipients is 0x0007, the three group bits; the option bits from Direct upward are
		/// not in it.
		/// </summary>
		AllRecipients = ( MdiChildren | OwnedForms | ExternalForms )
	}
}
