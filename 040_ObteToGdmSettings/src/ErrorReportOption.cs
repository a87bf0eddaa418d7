/*
 * Combinable error-report flags; SaveErrors, LogErrors and SendErrors alias Enabled, Log and Send.
 */
using System;


namespace ObteTo.Gdm.Settings
{
	[Flags]
	internal enum ErrorReportOption
	{
		None = 0,
		Enabled = 1,
		Log = 2,
		Send = 4,
		SaveErrors = Enabled,
		LogErrors = Log,
		SendErrors = Send,
	}
}
