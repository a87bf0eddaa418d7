/*
 * Two setting key names, each string equal to its constant's name.
 */
using System;

namespace ObteTo.Gcb.Extensibility
{
	public sealed class GcbSettingKeys
	{
		public const String HistoryDays = "HistoryDays";
		public const String MaxDebugSessions = "MaxDebugSessions";
	}
}
