/*
 * Declares the native functions the library calls in user32, kernel32, advapi32, secur32, dbghelp,
 * gdi32, uxtheme, dwmapi, shell32, shlwapi, winmm and hhctrl, and wraps some of them in small
 * managed helpers. The word helpers pack and unpack the 16-bit halves of message parameters.
 * SetWindowLong and SetExtendedStyle change style bits by reading the current value, changing it
 * and writing it back. The path and byte-size wrappers size their native buffers from the
 * StringBuilder's capacity. Private externs such as SendMessageByRef and the ones ending in Native
 * are called through the public wrappers, which give them simpler signatures. The SendMessage
 * overloads here share one overload set with those declared next to GetFocus and
 * SendMessageTimeout, so the argument types pick the form.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Ixbetia.WinAPI
{
	/// <summary>
	/// Native declarations (user32, kernel32, shell32, shlwapi, uxtheme, dwmapi ...) and the
	/// small word/language helpers used across the library. A call into a Windows DLL fails only
	/// when it runs on a system without that DLL.
	/// </summary>
	public static partial class WinDeclarations
	{
		[DllImport("shlwapi.dll")]
		public static extern int ColorAdjustLuma(int clrRGB, int n, bool fScale);

		#region Word and language helpers

		/// <summary>
		/// Packs two 16-bit halves into one int, as message parameters expect: MakeLong(0x5678,
		/// 0x1234) is 0x12345678.
		/// </summary>
		public static int MakeLong(short low, short high)
		{
			// The mask stops a negative low half from filling the high bits with ones:
			// MakeLong(-1, 0) is 0x0000FFFF, not -1.
			return (high << 16) | (low & 0xFFFF);
		}

		public static int MakeLong(int low, int high)
		{
			// The shift drops every bit of high above bit 15, so high 0x1FFFF gives the same high
			// half as 0xFFFF, and the result is negative.
			return (high << 16) | (low & 0xFFFF);
		}

		public static int LoWord(int value)
		{
			return value & 0xFFFF;
		}

		public static int LoWord(IntPtr value)
		{
			// Only the low 32 bits of the pointer are kept, and unchecked stops the cast from
			// throwing for values outside int range; LoWord then uses only bits 0 to 15 of those.
			return LoWord(unchecked((int)value.ToInt64()));
		}

		public static int HiWord(int value)
		{
			// Shifting a negative value fills with sign bits, and the mask removes them:
			// HiWord(0x12345678) is 0x1234, and HiWord(-1) is 0xFFFF, not -1.
			return (value >> 16) & 0xFFFF;
		}

		public static int HiWord(IntPtr value)
		{
			return HiWord(unchecked((int)value.ToInt64()));
		}

		/// <summary>
		/// MAKELANGID: sub-language in the upper six bits, primary language in the lower ten.
		/// </summary>
		public static int MakeLangId(int primaryLanguage, int subLanguage)
		{
			// primaryLanguage is not masked, so it must fit in ten bits or its upper bits mix with
			// the sub-language. Example: primary 0x09 and sub 0x01 give (1 << 10) | 9 = 0x409.
			return (subLanguage << 10) | primaryLanguage;
		}

		/// <summary>
		/// MAKELCID with the default sort order.
		/// </summary>
		public static int MakeLcid(int languageId)
		{
			// Clearing bits 16 and up leaves the sort identifier at zero, which is the default
			// order; 0x409 stays 0x409.
			return languageId & 0xFFFF;
		}

		/// <summary>
		/// Reads a COM-allocated wide string and frees it; a zero pointer gives null.
		/// </summary>
		public static string LPWStrToString(IntPtr value)
		{
			// With a zero pointer nothing is read and nothing is freed.
			if (value == IntPtr.Zero)
				return null;
			var s = Marshal.PtrToStringUni(value);
			// The string must be copied before the memory is freed, because reading after the free
			// would touch released memory. Once this runs the caller owns no memory and must not
			// use the pointer again.
			Marshal.FreeCoTaskMem(value);
			return s;
		}

		#endregion

		#region Window helpers

		/// <summary>
		/// Sets or clears the given bits of a window long (GWL_STYLE -16, GWL_EXSTYLE -20 ...).
		/// </summary>
		public static int SetWindowLong(IntPtr hWnd, int nIndex, int flags, bool state)
		{
			// This is a read-change-write of the whole long, so bits outside flags are kept.
			// Example: style 0x50010000 with flags 0x00800000 and state true is written back as
			// 0x50810000.
			int style = GetWindowLong(hWnd, nIndex);
			style = state ? style | flags : style & ~flags;
			// Resolves to the three-argument extern and returns its result.
			return SetWindowLong(hWnd, nIndex, style);
		}

		/// <summary>
		/// Sets or clears an extended style bit of a common control through its set/get message
		/// pair (wParam is the mask, lParam the new style).
		/// </summary>
		public static int SetExtendedStyle(IntPtr hWnd, int setMessage, int getMessage, int flags, bool state)
		{
			// The two-argument SendMessage sends the get message with zero wParam and lParam.
			int style = SendMessage(hWnd, getMessage);
			style = state ? style | flags : style & ~flags;
			// wParam is flags, used as the mask, so only those bits change. Example: current style
			// 0x25, flags 0x20, state false sends mask 0x20 with style 0x05. The return value is
			// whatever the set message returns.
			return SendMessageByVal(hWnd, setMessage, flags, style);
		}

		/// <summary>
		/// For messages that fill an int array (LB_GETSELITEMS): wParam gives the array length and
		/// lParam is the first element of the array.
		/// </summary>
		public static int SendMessage(IntPtr hWnd, int msg, ref int wParam, ref int lParam)
		{
			// wParam goes to the native call by value, so it is not written back. lParam is passed
			// as an address: with ref array[0] and the array length in wParam, the message fills
			// the array in place.
			return SendMessageByRef(hWnd, msg, wParam, ref lParam);
		}

		/// <summary>
		/// A blittable int passed by ref is pinned and its address passed, which is what lets the
		/// wrapper above receive an array.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageW")]
		static extern int SendMessageByRef(IntPtr hWnd, int msg, int wParam, ref int lParam);

		public static int SendMessage(IntPtr hWnd, int msg)
		{
			return SendMessageByVal(hWnd, msg, 0, 0);
		}

		public static string GetClassName(IntPtr hWnd)
		{
			var name = new StringBuilder(256);
			// The StringBuilder's capacity, 256, is the limit passed as nMaxCount. A return of 0
			// means the call failed, and the caller then gets an empty string rather than null.
			return GetClassName(hWnd, name, name.Capacity) == 0 ? string.Empty : name.ToString();
		}

		public static int SetWindowTheme(IntPtr hWnd, string subAppName)
		{
			// A null id list means only the application name is applied to the window's theme.
			return SetWindowTheme(hWnd, subAppName, null);
		}

		public static int GetFullPathName(string lpFileName, int nBufferLength, StringBuilder lpBuffer, ref int lpFilePart)
		{
			IntPtr filePart;
			// Returns the native length: the characters written without the terminator, the size
			// needed when nBufferLength is too small, or 0 on failure. The native file-part
			// pointer is dropped.
			return GetFullPathNameNative(lpFileName, nBufferLength, lpBuffer, out filePart);
		}

		public static int SearchPath(string lpPath, string lpFileName, string lpExtension, int nBufferLength, StringBuilder lpBuffer, ref int lpFilePart)
		{
			IntPtr filePart;
			// Gives the same kind of length result as GetFullPathName. The buffer size comes from
			// nBufferLength, not from the builder's capacity.
			return SearchPathNative(lpPath, lpFileName, lpExtension, nBufferLength, lpBuffer, out filePart);
		}

		/// <summary>
		/// Returns the path length written, 0 on failure; size receives the same value.
		/// </summary>
		public static int GetLongPathName(string lpszShortPath, StringBuilder lpszLongPath, ref int size)
		{
			// The buffer size is the builder's capacity, so callers set the capacity before the
			// call. A result larger than the capacity means the buffer was too small and nothing
			// usable was written.
			return size = GetLongPathNameNative(lpszShortPath, lpszLongPath, lpszLongPath.Capacity);
		}

		public static int GetShortPathName(string lpszLongPath, StringBuilder lpszShortPath, ref int size)
		{
			// Follows the same capacity and size rule as GetLongPathName, with the short form of
			// the path.
			return size = GetShortPathNameNative(lpszLongPath, lpszShortPath, lpszShortPath.Capacity);
		}

		/// <summary>
		/// 0 on failure, else 1.
		/// </summary>
		public static int StrFormatByteSize64(long qdw, StringBuilder pszBuf, int cchBuf)
		{
			// The native call returns a pointer to the filled buffer, or zero on failure; here
			// that becomes 1 or 0.
			return StrFormatByteSize64Native(qdw, pszBuf, cchBuf) == IntPtr.Zero ? 0 : 1;
		}

		#endregion

		#region user32

		/// <summary>
		/// The callback type used for both EnumChildWindows and EnumWindows. Returning false stops
		/// the enumeration, which is how FindWindowHandle ends at the first match.
		/// </summary>
		public delegate bool EnumChildProc(IntPtr hWnd, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern bool EnumChildWindows(IntPtr hWndParent, EnumChildProc lpEnumFunc, int lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

		[DllImport("user32.dll")]
		public static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

		[DllImport("user32.dll")]
		public static extern IntPtr GetActiveWindow();

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

		[DllImport("user32.dll")]
		public static extern bool GetClientRect(IntPtr hWnd, ref RECT lpRect);

		[DllImport("user32.dll")]
		public static extern bool GetComboBoxInfo(IntPtr hWnd, ref COMBOBOXINFO pcbi);

		[DllImport("user32.dll")]
		public static extern bool GetCursorPos(ref POINT lpPoint);

		[DllImport("user32.dll")]
		public static extern IntPtr GetDC(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		/// <summary>
		/// SetProp, GetProp and RemoveProp share one string key per window. RemoveProp returns the
		/// stored handle, which the caller must release if it owns one.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr GetProp(IntPtr hWnd, string lpString);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern bool SetProp(IntPtr hWnd, string lpString, IntPtr hData);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr RemoveProp(IntPtr hWnd, string lpString);

		[DllImport("user32.dll")]
		public static extern int GetSysColor(int nIndex);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

		[DllImport("user32.dll")]
		public static extern bool ScreenToClient(IntPtr hWnd, ref POINT lpPoint);

		[DllImport("user32.dll")]
		public static extern bool ClientToScreen(IntPtr hWnd, ref POINT lpPoint);

		/// <summary>
		/// This has the same signature and entry point as the int SendMessage below it; the two
		/// names only tell callers apart.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageW")]
		public static extern int SendMessageByVal(IntPtr hWnd, int msg, int wParam, int lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageW")]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageW")]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageW")]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref LVITEM lParam);

		/// <summary>
		/// Here the marshaler passes the address of wParam, and lParam as a wide string.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageW")]
		public static extern int SendMessage(IntPtr hWnd, int msg, ref int wParam, string lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageW")]
		public static extern int SendMessageByLPWStr(IntPtr hWnd, int msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)] string lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern int RegisterWindowMessage(string lpString);

		[DllImport("user32.dll")]
		public static extern bool InvalidateRect(IntPtr hWnd, IntPtr lpRect, bool bErase);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

		#endregion

		#region kernel32

		/// <summary>
		/// The activation context calls go in this order: CreateActCtx, ActivateActCtx, which
		/// yields a cookie, DeactivateActCtx with that cookie, then ReleaseActCtx. SetLastError
		/// lets Marshal.GetLastWin32Error report a failure.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool ActivateActCtx(IntPtr hActCtx, out IntPtr lpCookie);

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "CreateActCtxW")]
		public static extern IntPtr CreateActCtx(ref ACTCTX actctx);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool DeactivateActCtx(int dwFlags, IntPtr lpCookie);

		[DllImport("kernel32.dll")]
		public static extern void ReleaseActCtx(IntPtr hActCtx);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool CloseHandle(IntPtr hObject);

		/// <summary>
		/// lpnSize goes in as the buffer length in characters and comes back as the length written.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		public static extern int GetComputerName(StringBuilder lpBuffer, ref int lpnSize);

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, EntryPoint = "GetFullPathNameW")]
		static extern int GetFullPathNameNative(string lpFileName, int nBufferLength, StringBuilder lpBuffer, out IntPtr lpFilePart);

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, EntryPoint = "GetLongPathNameW")]
		static extern int GetLongPathNameNative(string lpszShortPath, StringBuilder lpszLongPath, int cchBuffer);

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, EntryPoint = "GetShortPathNameW")]
		static extern int GetShortPathNameNative(string lpszLongPath, StringBuilder lpszShortPath, int cchBuffer);

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, EntryPoint = "SearchPathW")]
		static extern int SearchPathNative(string lpPath, string lpFileName, string lpExtension, int nBufferLength, StringBuilder lpBuffer, out IntPtr lpFilePart);

		/// <summary>
		/// These profile calls use ANSI strings. The IntPtr buffers are allocated by the caller,
		/// and the section results are names separated by null characters and ended by two of them.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
		public static extern int GetPrivateProfileSection(string lpAppName, IntPtr lpReturnedString, int nSize, string lpFileName);

		[DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
		public static extern int GetPrivateProfileSectionNames(IntPtr lpszReturnBuffer, int nSize, string lpFileName);

		[DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
		public static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, IntPtr lpReturnedString, int nSize, string lpFileName);

		[DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
		public static extern bool WritePrivateProfileSection(string lpAppName, string lpString, string lpFileName);

		[DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
		public static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		public static extern int GetSystemDirectory(StringBuilder lpBuffer, int uSize);

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		public static extern int GetWindowsDirectory(StringBuilder lpBuffer, int uSize);

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		public static extern int GetTempPath(int nBufferLength, StringBuilder lpBuffer);

		/// <summary>
		/// A return of 0 means no atom was added. GlobalDeleteAtom and GlobalGetAtomName take the
		/// atom widened to int.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		public static extern ushort GlobalAddAtom(string lpString);

		[DllImport("kernel32.dll")]
		public static extern ushort GlobalDeleteAtom(int nAtom);

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		public static extern int GlobalGetAtomName(int nAtom, StringBuilder lpBuffer, int nSize);

		#endregion

		#region advapi32, secur32, dbghelp

		[DllImport("advapi32.dll", SetLastError = true)]
		public static extern bool DuplicateToken(IntPtr existingTokenHandle, int impersonationLevel, ref IntPtr duplicateTokenHandle);

		/// <summary>
		/// A token returned here, and one from DuplicateToken, is a handle that must be closed with
		/// CloseHandle.
		/// </summary>
		[DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

		[DllImport("advapi32.dll", SetLastError = true)]
		public static extern bool RevertToSelf();

		[DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
		public static extern int RegOpenKeyEx(IntPtr hKey, string subKey, int ulOptions, int samDesired, ref IntPtr phkResult);

		[DllImport("advapi32.dll")]
		public static extern int RegCloseKey(IntPtr hKey);

		/// <summary>
		/// nameFormat takes an ExtendedNameFormat value cast to int. lpnSize goes in as the buffer
		/// length and comes back as the characters needed or written.
		/// </summary>
		[DllImport("secur32.dll", CharSet = CharSet.Unicode)]
		public static extern bool GetUserNameEx(int nameFormat, StringBuilder lpNameBuffer, ref int lpnSize);

		[DllImport("dbghelp.dll", SetLastError = true)]
		public static extern bool MiniDumpWriteDump(IntPtr hProcess, int processId, IntPtr hFile, MINIDUMP_TYPE dumpType,
			IntPtr exceptionParam, IntPtr userStreamParam, IntPtr callbackParam);

		#endregion

		#region gdi32, uxtheme, dwmapi

		[DllImport("gdi32.dll", CharSet = CharSet.Unicode, EntryPoint = "GetTextExtentPoint32W")]
		public static extern bool GetTextExtentPoint32(IntPtr hdc, string lpString, int c, ref SIZE lpSize);

		[DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
		public static extern int SetWindowTheme(IntPtr hWnd, string pszSubAppName, string pszSubIdList);

		[DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr OpenThemeData(IntPtr hWnd, string pszClassList);

		[DllImport("uxtheme.dll")]
		public static extern int CloseThemeData(IntPtr hTheme);

		[DllImport("uxtheme.dll")]
		public static extern int GetThemeColor(IntPtr hTheme, int iPartId, int iStateId, int iPropId, ref int pColor);

		[DllImport("uxtheme.dll")]
		public static extern int IsThemeActive();

		[DllImport("uxtheme.dll")]
		public static extern int IsAppThemed();

		[DllImport("dwmapi.dll")]
		public static extern int DwmEnableBlurBehindWindow(IntPtr hWnd, ref DWM_BLURBEHIND pBlurBehind);

		[DllImport("dwmapi.dll")]
		public static extern int DwmExtendFrameIntoClientArea(IntPtr hWnd, ref MARGINS pMarInset);

		/// <summary>
		/// The bool is marshalled as a four-byte Win32 BOOL; the int result is an HRESULT, with 0
		/// meaning success.
		/// </summary>
		[DllImport("dwmapi.dll")]
		public static extern int DwmIsCompositionEnabled(ref bool pfEnabled);

		#endregion

		#region shell32, shlwapi, winmm, hhctrl

		[DllImport("shell32.dll", CharSet = CharSet.Unicode)]
		public static extern int FindExecutable(string lpFile, string lpDirectory, StringBuilder lpResult);

		/// <summary>
		/// uFlags 2 (SHARD_PATHA) takes an ANSI path.
		/// </summary>
		[DllImport("shell32.dll", CharSet = CharSet.Ansi)]
		public static extern void SHAddToRecentDocs(int uFlags, string pv);

		[DllImport("shell32.dll", CharSet = CharSet.Unicode)]
		public static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);

		[DllImport("shell32.dll", CharSet = CharSet.Unicode)]
		public static extern int SHGetFileInfo(string pszPath, int dwFileAttributes, ref SHFILEINFO psfi, int cbFileInfo, int uFlags);

		[DllImport("shell32.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

		[DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr PathAddBackslash(StringBuilder pszPath);

		[DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
		public static extern bool PathAddExtension(StringBuilder pszPath, string pszExt);

		[DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
		public static extern bool PathAppend(StringBuilder pszPath, string pszMore);

		[DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
		public static extern void PathStripPath(StringBuilder pszPath);

		[DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
		public static extern bool PathStripToRoot(StringBuilder pszPath);

		[DllImport("shlwapi.dll", CharSet = CharSet.Unicode, EntryPoint = "StrFormatByteSize64W")]
		static extern IntPtr StrFormatByteSize64Native(long qdw, StringBuilder pszBuf, int cchBuf);

		[DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
		public static extern int StrFromTimeInterval(StringBuilder pszOut, int cchMax, int dwTimeMS, int digits);

		[DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
		public static extern bool StrTrim(StringBuilder psz, string pszTrimChars);

		/// <summary>
		/// fdwSound takes PlaySoundFlags cast to int, and hmod matters only with the Resource flag.
		/// </summary>
		[DllImport("winmm.dll", CharSet = CharSet.Unicode)]
		public static extern bool PlaySound(string pszSound, IntPtr hmod, int fdwSound);

		[DllImport("hhctrl.ocx", CharSet = CharSet.Unicode, EntryPoint = "HtmlHelpW")]
		public static extern IntPtr HtmlHelp(IntPtr hwndCaller, string pszFile, int uCommand, ref int dwData);

		#endregion
	}
}
