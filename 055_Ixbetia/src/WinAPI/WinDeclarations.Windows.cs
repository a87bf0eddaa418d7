using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Ixbetia.WinAPI
{
	/// <summary>
	/// Window, focus, menu and message declarations (user32, kernel32) with the Win32 values
	/// the callers pass to them.
	/// </summary>
	public static partial class WinDeclarations
	{
		#region Messages and flags

		public const int WM_GETTEXT = 0x000D;
		public const int WM_GETTEXTLENGTH = 0x000E;
		public const int WM_COPYDATA = 0x004A;

		/// <summary>SendMessageTimeout: SMTO_BLOCK keeps the caller from handling other messages.</summary>
		public const int SMTO_BLOCK = 0x0001;
		/// <summary>SendMessageTimeout: returns at once when the receiving thread is hung.</summary>
		public const int SMTO_ABORTIFHUNG = 0x0002;

		/// <summary>
		/// Messages sent by number with SendMessageByVal.
		/// </summary>
		public static class WindowMessages
		{
			/// <summary>Selects a range of characters in an edit control (0, 0 puts the caret at the start).</summary>
			public const int EM_SETSEL = 0x00B1;
		}

		#endregion

		#region Windows and focus

		[DllImport("user32.dll")]
		public static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);

		[DllImport("user32.dll")]
		public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int uFlags);

		[DllImport("user32.dll")]
		public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

		[DllImport("user32.dll")]
		public static extern bool IsIconic(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern bool ShowScrollBar(IntPtr hWnd, int wBar, int bShow);

		/// <summary>
		/// The window with the keyboard focus, as the int handle the ActiveX controls report their
		/// edit windows by.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern int GetFocus();

		[DllImport("user32.dll")]
		public static extern IntPtr SetFocus(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern IntPtr GetSystemMenu(IntPtr hWnd, int bRevert);

		[DllImport("user32.dll")]
		public static extern int EnableMenuItem(IntPtr hMenu, int uIDEnableItem, int uEnable);

		[DllImport("kernel32.dll")]
		public static extern void GetSystemInfo(ref SYSTEM_INFO lpSystemInfo);

		[DllImport("user32.dll")]
		public static extern bool EnumWindows(EnumChildProc lpEnumFunc, int lParam);

		[DllImport("user32.dll")]
		public static extern int GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

		#endregion

		#region SendMessage forms

		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageTimeoutW")]
		public static extern IntPtr SendMessageTimeoutByVal(IntPtr hWnd, int msg, int wParam, int lParam, int fuFlags, int uTimeout, out int lpdwResult);

		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageTimeoutW")]
		public static extern IntPtr SendMessageTimeout(IntPtr hWnd, int msg, int wParam, StringBuilder lParam, int fuFlags, int uTimeout, out int lpdwResult);

		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageW")]
		public static extern int SendMessage(IntPtr hWnd, uint msg, int wParam, ref TVITEM lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageW")]
		public static extern int SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageW")]
		public static extern int SendMessage(IntPtr hWnd, uint msg, int wParam, IntPtr lParam);

		[DllImport("user32.dll", EntryPoint = "SendMessageA")]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref COPYDATASTRUCT lParam);

		#endregion
	}

	/// <summary>
	/// The same window calls as extensions of a window handle.
	/// </summary>
	public static class WindowHandleExtensions
	{
		public static bool IsIconic(this IntPtr hWnd) => WinDeclarations.IsIconic(hWnd);

		public static bool ShowWindow(this IntPtr hWnd, WindowStyle style) => WinDeclarations.ShowWindow(hWnd, (int)style);

		public static bool SetForegroundWindow(this IntPtr hWnd) => WinDeclarations.SetForegroundWindow(hWnd);

		public static int SendMessage(this IntPtr hWnd, int msg, int wParam, ref COPYDATASTRUCT lParam) => WinDeclarations.SendMessage(hWnd, msg, wParam, ref lParam);
	}

	/// <summary>
	/// Questions about other processes: whose session they run in, and their top-level windows.
	/// </summary>
	public static class ProcessExtensions
	{
		/// <summary>
		/// True when the process runs in the current process's session, i.e. for this signed-in user.
		/// </summary>
		public static bool IsCurrentUserProcess(this int processId)
		{
			using (var process = System.Diagnostics.Process.GetProcessById(processId))
			using (var current = System.Diagnostics.Process.GetCurrentProcess())
				return process.SessionId == current.SessionId;
		}

		/// <summary>
		/// The first top-level window of the process for which the callback returns true, or
		/// IntPtr.Zero when none does.
		/// </summary>
		public static IntPtr FindWindowHandle(this System.Diagnostics.Process process, Func<IntPtr, bool> callback)
		{
			var found = IntPtr.Zero;
			WinDeclarations.EnumWindows((hWnd, lParam) =>
			{
				WinDeclarations.GetWindowThreadProcessId(hWnd, out int processId);
				if (processId != process.Id || !callback(hWnd)) return true;
				found = hWnd;
				return false;
			}, 0);
			return found;
		}
	}
}
