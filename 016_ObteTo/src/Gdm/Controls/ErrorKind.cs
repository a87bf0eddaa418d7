/*
 * Bit-flag kinds, one bit each from 1 << 0 to 1 << 12, plus group masks that OR those bits so one
 * value can select several kinds.
 */
using System;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;

using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Controls
{
	[Flags]
	public enum ErrorKind
	{
		None = 0,

		Information = 1 << 0,
		Error = 1 << 1,
		Warning = 1 << 2,
		Success = 1 << 3,

		Restricted = 1 << 4,
		Shield = 1 << 5,

		Running = 1 << 6,
		Stopped = 1 << 7,
		Paused = 1 << 8,
		Failed = 1 << 9,

		Log = 1 << 10,
		Debug = 1 << 11,
		Exception = 1 << 12,

		AllErrors = Error | Stopped | Failed | Exception,
		AllMessages = Information | Success | Running | Paused,
		AllWarnings = Warning | Restricted | Shield,
		AllLogs = Log | Debug,
		/// <summary>
		/// The four groups together cover all thirteen single bits.
		/// </summary>
		All = AllErrors | AllMessages | AllWarnings | AllLogs,
	}
}
