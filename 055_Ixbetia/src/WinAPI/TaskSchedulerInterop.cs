/*
 * Declares the Task Scheduler 1.0 COM classes, interfaces and structures through which the
 * scheduler wrappers create, enumerate and edit work items and their triggers. A CTaskScheduler
 * object used as ITaskScheduler yields ITask work items, either by NewWorkItem with CTask's class
 * id or by Activate with a name. Each ITask hands out ITaskTrigger objects whose schedule travels
 * in TASKTRIGGER. Through IProvideTaskPage it also hands out property pages that PropertySheet
 * shows from a PROPSHEETHEADER. Methods without PreserveSig turn a failing HRESULT into an
 * exception, so callers such as Task.AccountName catch.
 */
using System;
using System.Runtime.InteropServices;

namespace Ixbetia.WinAPI
{
	// Task Scheduler 1.0 (mstask.dll) COM declarations used by Ixbetia.WinAGL.Scheduler, Task,
	// Trigger and Triggers. Interface methods are listed in vtable order.

	[ComImport, Guid("148BD52A-A2AB-11CE-B11F-00AA00530503")]
	[ClassInterface(ClassInterfaceType.None)]
	public class CTaskScheduler
	{
	}

	/// <summary>
	/// Work item class; its GUID is what gets passed as the rclsid argument of NewWorkItem.
	/// </summary>
	[ComImport, Guid("148BD520-A2AB-11CE-B11F-00AA00530503")]
	[ClassInterface(ClassInterfaceType.None)]
	public class CTask
	{
	}

	[ComImport, Guid("148BD527-A2AB-11CE-B11F-00AA00530503")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[CLSCompliant(false)]
	public interface ITaskScheduler
	{
		void SetTargetComputer([MarshalAs(UnmanagedType.LPWStr)] string pwszComputer);
		void GetTargetComputer([MarshalAs(UnmanagedType.LPWStr)] out string ppwszComputer);
		/// <summary>
		/// Enum fills an enumerator reference; Activate and NewWorkItem return an IUnknown in
		/// ppUnk, to be cast to the interface named by riid.
		/// </summary>
		void Enum([MarshalAs(UnmanagedType.Interface)] ref IEnumWorkItems ppEnumWorkItems);
		void Activate([MarshalAs(UnmanagedType.LPWStr)] string pwszName, ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] ref object ppUnk);
		void Delete([MarshalAs(UnmanagedType.LPWStr)] string pwszName);
		void NewWorkItem([MarshalAs(UnmanagedType.LPWStr)] string pwszTaskName, ref Guid rclsid, ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] ref object ppUnk);
		void AddWorkItem([MarshalAs(UnmanagedType.LPWStr)] string pwszTaskName, [MarshalAs(UnmanagedType.Interface)] ITask pWorkItem);
		void IsOfType([MarshalAs(UnmanagedType.LPWStr)] string pwszName, ref Guid riid);
	}

	/// <summary>
	/// Next keeps its HRESULT: S_OK (0) when celt names came back and S_FALSE (1) when fewer did,
	/// with pceltFetched giving the count, so an enumeration loop ends on a non-zero result instead
	/// of an exception.
	/// </summary>
	[ComImport, Guid("148BD528-A2AB-11CE-B11F-00AA00530503")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[CLSCompliant(false)]
	public interface IEnumWorkItems
	{
		/// <summary>
		/// rgpwszNames receives a CoTaskMem array of CoTaskMem wide strings; the caller frees both.
		/// </summary>
		[PreserveSig]
		int Next(uint celt, out IntPtr rgpwszNames, out uint pceltFetched);
		void Skip(uint celt);
		void Reset();
		void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumWorkItems ppEnumWorkItems);
	}

	/// <summary>
	/// IScheduledWorkItem methods come first, then ITask's, in vtable order; calls go by slot, so
	/// inserting, removing or moving a member shifts every later call onto the wrong native method.
	/// </summary>
	[ComImport, Guid("148BD524-A2AB-11CE-B11F-00AA00530503")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[CLSCompliant(false)]
	public interface ITask
	{
		// IScheduledWorkItem
		void CreateTrigger(out ushort piNewTrigger, [MarshalAs(UnmanagedType.Interface)] ref ITaskTrigger ppTrigger);
		/// <summary>
		/// Trigger indexes are zero-based; CreateTrigger reports the new trigger's index in
		/// piNewTrigger.
		/// </summary>
		void DeleteTrigger(ushort iTrigger);
		void GetTriggerCount(out ushort pwCount);
		void GetTrigger(ushort iTrigger, [MarshalAs(UnmanagedType.Interface)] ref ITaskTrigger ppTrigger);
		/// <summary>
		/// ppwszTrigger and rgstTaskTimes come back as CoTaskMem buffers that the caller reads
		/// through Marshal and frees with Marshal.FreeCoTaskMem.
		/// </summary>
		void GetTriggerString(ushort iTrigger, out IntPtr ppwszTrigger);
		void GetRunTimes(ref SYSTEMTIME pstBegin, ref SYSTEMTIME pstEnd, ref ushort pCount, out IntPtr rgstTaskTimes);
		/// <summary>
		/// Task.NextRunTime treats a Year of 0 in the filled structure as having no next run.
		/// </summary>
		void GetNextRunTime(ref SYSTEMTIME pstNextRun);
		void SetIdleWait(ushort wIdleMinutes, ushort wDeadlineMinutes);
		void GetIdleWait(out ushort pwIdleMinutes, out ushort pwDeadlineMinutes);
		void Run();
		void Terminate();
		void EditWorkItem(IntPtr hParent, uint dwReserved);
		void GetMostRecentRunTime(ref SYSTEMTIME pstLastRun);
		/// <summary>
		/// The status is an HRESULT-style code whose values match TaskStatus, such as 0x00041301
		/// while the task runs.
		/// </summary>
		void GetStatus(out int phrStatus);
		void GetExitCode(out uint pdwExitCode);
		void SetComment([MarshalAs(UnmanagedType.LPWStr)] string pwszComment);
		void GetComment([MarshalAs(UnmanagedType.LPWStr)] out string ppwszComment);
		void SetCreator([MarshalAs(UnmanagedType.LPWStr)] string pwszCreator);
		void GetCreator([MarshalAs(UnmanagedType.LPWStr)] out string ppwszCreator);
		void SetWorkItemData(ushort cbData, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] byte[] rgbData);
		void GetWorkItemData(out ushort pcbData, out IntPtr prgbData);
		void SetErrorRetryCount(ushort wRetryCount);
		void GetErrorRetryCount(out ushort pwRetryCount);
		void SetErrorRetryInterval(ushort wRetryInterval);
		void GetErrorRetryInterval(out ushort pwRetryInterval);
		/// <summary>
		/// SetFlags and GetFlags carry the TaskFlags bits used by Task.Flags; SetTaskFlags and
		/// GetTaskFlags further down are a separate ITask-level set.
		/// </summary>
		void SetFlags(uint dwFlags);
		void GetFlags(out uint pdwFlags);
		/// <summary>
		/// The password is a raw pointer, so Task.SetAccountInformation can pass an unmanaged copy
		/// of a SecureString and zero it afterwards; it passes IntPtr.Zero when there is no
		/// password.
		/// </summary>
		void SetAccountInformation([MarshalAs(UnmanagedType.LPWStr)] string pwszAccountName, IntPtr pwszPassword);
		void GetAccountInformation([MarshalAs(UnmanagedType.LPWStr)] out string ppwszAccountName);
		// ITask
		void SetApplicationName([MarshalAs(UnmanagedType.LPWStr)] string pwszApplicationName);
		void GetApplicationName([MarshalAs(UnmanagedType.LPWStr)] out string ppwszApplicationName);
		void SetParameters([MarshalAs(UnmanagedType.LPWStr)] string pwszParameters);
		void GetParameters([MarshalAs(UnmanagedType.LPWStr)] out string ppwszParameters);
		void SetWorkingDirectory([MarshalAs(UnmanagedType.LPWStr)] string pwszWorkingDirectory);
		void GetWorkingDirectory([MarshalAs(UnmanagedType.LPWStr)] out string ppwszWorkingDirectory);
		/// <summary>
		/// Task casts ProcessPriorityClass values to and from this priority number.
		/// </summary>
		void SetPriority(uint dwPriority);
		void GetPriority(out uint pdwPriority);
		void SetTaskFlags(uint dwFlags);
		void GetTaskFlags(out uint pdwFlags);
		void SetMaxRunTime(uint dwMaxRunTimeMS);
		void GetMaxRunTime(out uint pdwMaxRunTimeMS);
	}

	[ComImport, Guid("148BD52B-A2AB-11CE-B11F-00AA00530503")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[CLSCompliant(false)]
	public interface ITaskTrigger
	{
		/// <summary>
		/// The TASKTRIGGER passed to SetTrigger or GetTrigger must have Size set to 48 before the
		/// call.
		/// </summary>
		void SetTrigger(ref TASKTRIGGER pTrigger);
		void GetTrigger(ref TASKTRIGGER pTrigger);
		void GetTriggerString(ref IntPtr ppwszTrigger);
	}

	/// <summary>
	/// Property pages of a work item (mstask TASKPAGE).
	/// </summary>
	public enum TASKPAGE
	{
		/// <summary>
		/// Task.ShowSettings maps its TaskPages bits to these values when it asks for pages.
		/// </summary>
		TASKPAGE_TASK = 0,
		TASKPAGE_SCHEDULE = 1,
		TASKPAGE_SETTINGS = 2,
	}

	[ComImport, Guid("4086658A-CBBB-11CF-B604-00C04FD8D565")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IProvideTaskPage
	{
		/// <summary>
		/// With fPersistChanges true the page stores its changes when they are applied; phPage is a
		/// page handle meant for the PROPSHEETHEADER.phpage array.
		/// </summary>
		void GetPage(TASKPAGE tpType, [MarshalAs(UnmanagedType.Bool)] bool fPersistChanges, out IntPtr phPage);
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct SYSTEMTIME
	{
		/// <summary>
		/// Eight shorts make 16 bytes; DayOfWeek counts from Sunday = 0 and Task.ToDateTime ignores
		/// it.
		/// </summary>
		public short Year;
		public short Month;
		public short DayOfWeek;
		public short Day;
		public short Hour;
		public short Minute;
		public short Second;
		public short Milliseconds;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct DAILY
	{
		public short DaysInterval;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct WEEKLY
	{
		public short WeeksInterval;
		public short DaysOfTheWeek;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct MONTHLYDATE
	{
		/// <summary>
		/// Days has one bit per day of the month, bit 0 for the 1st; Months uses the MonthsOfYear
		/// bits, 0x1 for January.
		/// </summary>
		public int Days;
		public short Months;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct MONTHLYDOW
	{
		/// <summary>
		/// WhichWeek takes WeekOfMonth values 1 to 5, with 5 meaning the last week; DaysOfTheWeek
		/// uses the DaysOfWeek bits, Sunday = 0x1.
		/// </summary>
		public short WhichWeek;
		public short DaysOfTheWeek;
		public short Months;
	}

	/// <summary>
	/// TRIGGER_TYPE_UNION: the schedule data read according to the trigger type.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct TRIGGERTYPEUNION
	{
		/// <summary>
		/// All four members share offset 0, so only the one matching TASKTRIGGER.Type holds
		/// meaningful data; the union takes 8 bytes, MONTHLYDATE's int and short after padding.
		/// </summary>
		[FieldOffset(0)] public DAILY Daily;
		[FieldOffset(0)] public WEEKLY Weekly;
		[FieldOffset(0)] public MONTHLYDATE MonthlyDate;
		[FieldOffset(0)] public MONTHLYDOW MonthlyDOW;
	}

	/// <summary>
	/// TASK_TRIGGER (48 bytes); Size must hold the structure size before any call.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TASKTRIGGER
	{
		/// <summary>
		/// Ten shorts fill 20 bytes, four ints reach 36, Data adds 8 to reach 44 and the last two
		/// shorts make 48, the value Size must carry.
		/// </summary>
		public short Size;
		public short Reserved1;
		public short BeginYear;
		public short BeginMonth;
		public short BeginDay;
		public short EndYear;
		public short EndMonth;
		public short EndDay;
		public short StartHour;
		public short StartMinute;
		public int MinutesDuration;
		public int MinutesInterval;
		public int Flags;
		/// <summary>
		/// Holds a TaskTriggerType number and decides which Data member is read.
		/// </summary>
		public int Type;
		public TRIGGERTYPEUNION Data;
		public short Reserved2;
		public short RandomMinutesInterval;
	}

	[Flags]
	public enum TASK_TRIGGER_FLAGS
	{
		/// <summary>
		/// These bits have the same values as TriggerFlags, so the two types convert by cast.
		/// </summary>
		HasEndDate = 0x1,
		KillAtDurationEnd = 0x2,
		Disabled = 0x4,
	}

	public enum TaskTriggerType
	{
		/// <summary>
		/// The numbers 0 to 7 match TriggerType one for one.
		/// </summary>
		TRIGGER_TYPE_ONCE = 0,
		TRIGGER_TYPE_DAILY = 1,
		TRIGGER_TYPE_WEEKLY = 2,
		TRIGGER_TYPE_MONTHLYDATE = 3,
		TRIGGER_TYPE_MONTHLYDOW = 4,
		TRIGGER_TYPE_ON_IDLE = 5,
		TRIGGER_TYPE_ON_SYSTEM_START = 6,
		TRIGGER_TYPE_ON_LOGON = 7,
	}

	public static class FlagExtensions
	{
		/// <summary>
		/// True when every bit of flag is set in value.
		/// </summary>
		public static bool HasFlag(this int value, int flag)
		{
			// Every bit of flag must be set: with value 0x5, flag 0x4 gives true, while flag 0x6
			// gives 0x4 != 0x6, so false; a flag of 0 is always true.
			return (value & flag) == flag;
		}

		/// <summary>
		/// Returns value with the bits of flag set (state true) or cleared.
		/// </summary>
		public static int SetFlag(this int value, int flag, bool state)
		{
			// For example, value 0x5 with flag 0x4 gives 0x1 when state is false and stays 0x5
			// when state is true.
			return state ? value | flag : value & ~flag;
		}
	}
}

namespace Ixbetia.WinAPI
{
	/// <summary>
	/// PROPSHEETHEADER (Unicode) for a sheet built from page handles.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct PROPSHEETHEADER
	{
		/// <summary>
		/// Task.ShowSettings sets dwSize to Marshal.SizeOf of this structure before the call.
		/// </summary>
		public int dwSize;
		public int dwFlags;
		public IntPtr hwndParent;
		public IntPtr hInstance;
		public IntPtr hIcon;
		[MarshalAs(UnmanagedType.LPWStr)] public string pszCaption;
		public int nPages;
		/// <summary>
		/// Pointer-sized slot for the starting page; left at zero, the sheet opens on its first
		/// page.
		/// </summary>
		public IntPtr nStartPage;
		/// <summary>
		/// Points to an array of nPages page handles that must not move during the call; Task pins
		/// its array with a GCHandle and frees it afterwards.
		/// </summary>
		public IntPtr phpage;
		public IntPtr pfnCallback;
	}

	public static partial class WinDeclarations
	{
		/// <summary>
		/// Removes the Apply button, so changes are applied only when the sheet is confirmed.
		/// </summary>
		public const int PSH_NOAPPLYNOW = 0x80;

		/// <summary>
		/// Shows a modal sheet and returns when it closes; Task.ShowSettings counts a positive
		/// result as confirmed.
		/// </summary>
		[DllImport("comctl32.dll", CharSet = CharSet.Unicode, EntryPoint = "PropertySheetW")]
		public static extern IntPtr PropertySheet(ref PROPSHEETHEADER lppsph);
	}
}
