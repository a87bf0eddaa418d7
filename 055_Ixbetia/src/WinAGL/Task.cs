using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using Ixbetia.WinAPI;

namespace Ixbetia.WinAGL
{
	/// <summary>
	/// Work item flags (TASK_FLAG_*); TF_DISABLED is the same bit as Disabled.
	/// </summary>
	[Flags]
	public enum TaskFlags
	{
		None = 0,
		Interactive = 0x1,
		DeleteWhenDone = 0x2,
		Disabled = 0x4,
		StartOnlyIfIdle = 0x10,
		KillOnIdleEnd = 0x20,
		DontStartIfOnBatteries = 0x40,
		KillIfGoingOnBatteries = 0x80,
		RunOnlyIfDocked = 0x100,
		Hidden = 0x200,
		RunIfConnectedToInternet = 0x400,
		RestartOnIdleResume = 0x800,
		SystemRequired = 0x1000,
		RunOnlyIfLoggedOn = 0x2000,
		TF_DISABLED = Disabled,
	}

	/// <summary>
	/// Work item status (SCHED_S_TASK_*); the TS_ names are the same values.
	/// </summary>
	public enum TaskStatus
	{
		TaskReady = 0x00041300,
		TaskRunning = 0x00041301,
		TaskDisabled = 0x00041302,
		TaskHasNotRun = 0x00041303,
		TaskNoMoreRuns = 0x00041304,
		TaskNotScheduled = 0x00041305,
		TaskTerminated = 0x00041306,
		TaskNoValidTriggers = 0x00041307,
		TaskEventTrigger = 0x00041308,
		/// <summary>
		/// SCHED_E_SERVICE_NOT_INSTALLED: the Task Scheduler service is not installed.
		/// </summary>
		TaskNotInstalled = unchecked((int)0x80041310),
		TS_READY = TaskReady,
		TS_RUNNING = TaskRunning,
		TS_DISABLED = TaskDisabled,
		TS_NOTSCHEDULED = TaskNotScheduled,
		TS_NOTINSTALLED = TaskNotInstalled,
	}

	public enum TriggerType
	{
		RunOnce = 0,
		RunDaily = 1,
		RunWeekly = 2,
		RunMonthly = 3,
		RunMonthlyDOW = 4,
		OnIdle = 5,
		OnSystemStart = 6,
		OnLogon = 7,
	}

	[Flags]
	public enum TriggerFlags
	{
		None = 0,
		HasEndDate = 0x1,
		KillAtDurationEnd = 0x2,
		Disabled = 0x4,
	}

	[Flags]
	public enum DaysOfWeek
	{
		None = 0,
		Sunday = 0x1,
		Monday = 0x2,
		Tuesday = 0x4,
		Wednesday = 0x8,
		Thursday = 0x10,
		Friday = 0x20,
		Saturday = 0x40,
	}

	public enum WeekOfMonth
	{
		FirstWeek = 1,
		SecondWeek = 2,
		ThirdWeek = 3,
		FourthWeek = 4,
		LastWeek = 5,
	}

	[Flags]
	public enum MonthsOfYear
	{
		None = 0,
		January = 0x1,
		February = 0x2,
		March = 0x4,
		April = 0x8,
		May = 0x10,
		June = 0x20,
		July = 0x40,
		August = 0x80,
		September = 0x100,
		October = 0x200,
		November = 0x400,
		December = 0x800,
		AllMonths = 0xFFF,
	}

	/// <summary>
	/// Property pages shown by Task.ShowSettings.
	/// </summary>
	[Flags]
	public enum TaskPages
	{
		CmdLine = 0x1,
		TaskSchedule = 0x2,
		TaskSettings = 0x4,
		All = CmdLine | TaskSchedule | TaskSettings,
	}

	/// <summary>
	/// A scheduled task (Task Scheduler 1.0 work item) opened or created through a Scheduler.
	/// Setters write to the work item at once; Save stores it.
	/// </summary>
	[DebuggerStepThrough]
	[CLSCompliant(false)]
	public class Task : IDisposable
	{
		readonly Scheduler _Scheduler;
		ITask _ITask;
		string _Name;
		Triggers _Triggers;

		public string Name { get { return _Name; } }
		public Scheduler Scheduler { get { return _Scheduler; } }

		public string Program
		{
			get { string s; _ITask.GetApplicationName(out s); return s; }
			set { _ITask.SetApplicationName(value ?? string.Empty); }
		}

		public string Parameters
		{
			get { string s; _ITask.GetParameters(out s); return s; }
			set { _ITask.SetParameters(value ?? string.Empty); }
		}

		public string WorkingDirectory
		{
			get { string s; _ITask.GetWorkingDirectory(out s); return s; }
			set { _ITask.SetWorkingDirectory(value ?? string.Empty); }
		}

		public string Comment
		{
			get { string s; _ITask.GetComment(out s); return s; }
			set { _ITask.SetComment(value ?? string.Empty); }
		}

		/// <summary>
		/// Empty when no account has been set.
		/// </summary>
		public string AccountName
		{
			get
			{
				try
				{
					string s;
					_ITask.GetAccountInformation(out s);
					return s;
				}
				catch (Exception)
				{
					return string.Empty;
				}
			}
		}

		public ProcessPriorityClass Priority
		{
			get { uint p; _ITask.GetPriority(out p); return (ProcessPriorityClass)p; }
			set { _ITask.SetPriority((uint)value); }
		}

		public TaskFlags Flags
		{
			get { uint f; _ITask.GetFlags(out f); return (TaskFlags)f; }
			set { _ITask.SetFlags((uint)value); }
		}

		public bool Hidden
		{
			get { return Flags.HasFlag(TaskFlags.Hidden); }
			set { Flags = value ? Flags | TaskFlags.Hidden : Flags & ~TaskFlags.Hidden; }
		}

		public TaskStatus Status
		{
			get { int s; _ITask.GetStatus(out s); return (TaskStatus)s; }
		}

		public int ExitCode
		{
			get
			{
				try
				{
					uint code;
					_ITask.GetExitCode(out code);
					return unchecked((int)code);
				}
				catch (Exception)
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Default when the task has no next run.
		/// </summary>
		public DateTime NextRunTime
		{
			get
			{
				var st = new SYSTEMTIME();
				_ITask.GetNextRunTime(ref st);
				return ToDateTime(st);
			}
		}

		/// <summary>
		/// Default when the task has never run.
		/// </summary>
		public DateTime MostRecentTime
		{
			get
			{
				var st = new SYSTEMTIME();
				_ITask.GetMostRecentRunTime(ref st);
				return ToDateTime(st);
			}
		}

		public Triggers Triggers
		{
			get { return _Triggers ?? (_Triggers = new Triggers(_Scheduler, _ITask)); }
		}

		public void SetAccountInformation(string accountName, SecureString password)
		{
			IntPtr pwd = password == null ? IntPtr.Zero : Marshal.SecureStringToCoTaskMemUnicode(password);
			try
			{
				_ITask.SetAccountInformation(accountName, pwd);
			}
			finally
			{
				if (pwd != IntPtr.Zero)
					Marshal.ZeroFreeCoTaskMemUnicode(pwd);
			}
		}

		public void Run()
		{
			_ITask.Run();
		}

		public void Terminate()
		{
			_ITask.Terminate();
		}

		/// <summary>
		/// Stores the work item in the scheduler's folder.
		/// </summary>
		public void Save()
		{
			((IPersistFile)_ITask).Save(null, true);
		}

		/// <summary>
		/// Sets the account the task runs as (the password only with an account, as CreateTask
		/// does) and stores the work item.
		/// </summary>
		public void Save(string accountName, string password)
		{
			SecureString securepassword = null;
			if ((accountName != null) && (password != null))
			{
				securepassword = new SecureString();
				WinGlobals.SetPassword(securepassword, password);
			}
			SetAccountInformation(accountName, securepassword);
			Save();
		}

		/// <summary>
		/// Drops the current work item object and reads the task again from the scheduler, so
		/// changes made elsewhere are seen.
		/// </summary>
		public void Reopen()
		{
			var iTask = _Scheduler.GetTask(_Name);
			if (iTask == null)
				return;
			Release();
			_ITask = iTask;
		}

		/// <summary>
		/// Shows the chosen property pages of the task in a property sheet with the given title;
		/// changes are saved when the sheet is confirmed. Returns true when confirmed.
		/// </summary>
		public bool ShowSettings(string title, TaskPages pages)
		{
			var provider = (IProvideTaskPage)_ITask;
			var handles = new System.Collections.Generic.List<IntPtr>(3);
			if (pages.HasFlag(TaskPages.CmdLine))
				handles.Add(GetPage(provider, TASKPAGE.TASKPAGE_TASK));
			if (pages.HasFlag(TaskPages.TaskSchedule))
				handles.Add(GetPage(provider, TASKPAGE.TASKPAGE_SCHEDULE));
			if (pages.HasFlag(TaskPages.TaskSettings))
				handles.Add(GetPage(provider, TASKPAGE.TASKPAGE_SETTINGS));
			if (handles.Count == 0)
				return false;
			var pageArray = handles.ToArray();
			var hPages = GCHandle.Alloc(pageArray, GCHandleType.Pinned);
			try
			{
				var psh = new PROPSHEETHEADER
				{
					dwSize = Marshal.SizeOf(typeof(PROPSHEETHEADER)),
					dwFlags = WinDeclarations.PSH_NOAPPLYNOW,
					hwndParent = WinDeclarations.GetActiveWindow(),
					pszCaption = title,
					nPages = pageArray.Length,
					phpage = hPages.AddrOfPinnedObject()
				};
				return WinDeclarations.PropertySheet(ref psh).ToInt64() > 0;
			}
			finally
			{
				hPages.Free();
			}
		}

		static IntPtr GetPage(IProvideTaskPage provider, TASKPAGE page)
		{
			IntPtr hPage;
			provider.GetPage(page, true, out hPage);
			return hPage;
		}

		static DateTime ToDateTime(SYSTEMTIME st)
		{
			return st.Year == 0 ? default(DateTime) :
				new DateTime(st.Year, st.Month, st.Day, st.Hour, st.Minute, st.Second, st.Milliseconds);
		}

		void Release()
		{
			if (_Triggers != null)
			{
				_Triggers.Dispose();
				_Triggers = null;
			}
			if (_ITask != null)
			{
				try
				{
					Marshal.ReleaseComObject(_ITask);
				}
				catch (Exception)
				{
				}
				_ITask = null;
			}
		}

		public void Dispose()
		{
			Release();
			GC.SuppressFinalize(this);
		}

		public override string ToString()
		{
			return _Name;
		}

		[CLSCompliant(false)]
		protected internal Task(Scheduler scheduler, ITask iTask, string name)
		{
			_Scheduler = scheduler;
			_ITask = iTask;
			_Name = name;
		}
	}
}
