/*
 * Declares the structs, flag values and native function signatures the program hands to Windows,
 * with the functions collected in the partial WinDeclarations class. Sequential layout ties each
 * field's order and type to the native layout, so reordering, adding or retyping a field shifts
 * the offsets the native side reads. The namespace is split over several blocks, and the partial
 * types SIZE and WinDeclarations are each joined into one type from their parts. Several overloads
 * bind one native entry point and differ only in how the last argument is marshalled.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Ixbetia.WinAPI
{
	// Native structures passed to the WinDeclarations functions.

	[StructLayout(LayoutKind.Sequential)]
	public struct RECT
	{
		/// <summary>
		/// Right and Bottom lie one past the last column and row, which Width, Height and Contains
		/// rely on.
		/// </summary>
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;

		public RECT(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public int X { get { return Left; } }
		public int Y { get { return Top; } }
		/// <summary>
		/// For example, RECT(10, 20, 110, 70) gives Width 100 and Height 50, and a rect with Right
		/// below Left gives a negative width.
		/// </summary>
		public int Width { get { return Right - Left; } }
		public int Height { get { return Bottom - Top; } }

		public bool Contains(Point pt)
		{
			// This is a half-open test: for the rect above, (10, 20) is inside but (110, 20) and
			// (10, 70) are not.
			return pt.X >= Left && pt.X < Right && pt.Y >= Top && pt.Y < Bottom;
		}

		public Rectangle ToRectangle()
		{
			return Rectangle.FromLTRB(Left, Top, Right, Bottom);
		}
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct POINT
	{
		public int X;
		public int Y;

		public POINT(int x, int y)
		{
			X = x;
			Y = y;
		}
	}

	[StructLayout(LayoutKind.Sequential)]
	public partial struct SIZE
	{
		/// <summary>
		/// The constructor lives in the second part of this partial struct, further down.
		/// </summary>
		public int cX;
		public int cY;
	}

	/// <summary>
	/// Frame extension margins for DwmExtendFrameIntoClientArea.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct MARGINS
	{
		public int cxLeftWidth;
		public int cxRightWidth;
		public int cyTopHeight;
		public int cyBottomHeight;

		/// <summary>
		/// Parameters go left, right, top, bottom, following the field order and not RECT's left,
		/// top, right, bottom.
		/// </summary>
		public MARGINS(int left, int right, int top, int bottom)
		{
			cxLeftWidth = left;
			cxRightWidth = right;
			cyTopHeight = top;
			cyBottomHeight = bottom;
		}
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct DWM_BLURBEHIND
	{
		public int dwFlags;
		/// <summary>
		/// This is marshalled as a 4-byte Win32 BOOL rather than a 1-byte bool, so the IntPtr after
		/// it lands at the offset native code expects.
		/// </summary>
		[MarshalAs(UnmanagedType.Bool)] public bool fEnable;
		public IntPtr hRegionBlur;
		[MarshalAs(UnmanagedType.Bool)] public bool fTransitionOnMaximized;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct LVITEM
	{
		public int Mask;
		public int Item;
		public int SubItem;
		public int State;
		public int StateMask;
		/// <summary>
		/// This is marshalled as a pointer to a UTF-16 copy of the string, which lives only for the
		/// call.
		/// </summary>
		[MarshalAs(UnmanagedType.LPWStr)] public string Text;
		public int TextMax;
		public int Image;
		public IntPtr Param;
		public int Indent;
		public int GroupId;
		public int Columns;
		public IntPtr ColumnsPtr;
		public IntPtr ColFmt;
		public int Group;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct EDITBALLOONTIP
	{
		/// <summary>
		/// The caller sets cbStruct to the struct's marshalled size; its default is zero.
		/// </summary>
		public int cbStruct;
		[MarshalAs(UnmanagedType.LPWStr)] public string pszTitle;
		[MarshalAs(UnmanagedType.LPWStr)] public string pszText;
		public int ttiIcon;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct SHFILEOPSTRUCT
	{
		public IntPtr hWnd;
		public int wFunc;
		/// <summary>
		/// SHFileOperation reads pFrom and pTo as lists of paths, each ended by a null character,
		/// with one more null at the end. The marshaler adds only one terminator, so the string
		/// must carry the final one itself.
		/// </summary>
		[MarshalAs(UnmanagedType.LPWStr)] public string pFrom;
		[MarshalAs(UnmanagedType.LPWStr)] public string pTo;
		public ushort fFlags;
		public int fAnyOperationsAborted;
		public IntPtr hNameMappings;
		[MarshalAs(UnmanagedType.LPWStr)] public string lpszProgressTitle;
	}

	/// <summary>
	/// These flags combine with |; for example, MiniDumpWithDataSegs | MiniDumpWithHandleData is
	/// 0x5. MiniDumpNormal is zero, so it adds nothing to a combination.
	/// </summary>
	[Flags]
	public enum MINIDUMP_TYPE
	{
		MiniDumpNormal = 0x00000000,
		MiniDumpWithDataSegs = 0x00000001,
		MiniDumpWithFullMemory = 0x00000002,
		MiniDumpWithHandleData = 0x00000004,
		MiniDumpFilterMemory = 0x00000008,
		MiniDumpScanMemory = 0x00000010,
		MiniDumpWithUnloadedModules = 0x00000020,
		MiniDumpWithIndirectlyReferencedMemory = 0x00000040,
		MiniDumpFilterModulePaths = 0x00000080,
		MiniDumpWithProcessThreadData = 0x00000100,
		MiniDumpWithPrivateReadWriteMemory = 0x00000200,
		MiniDumpWithoutOptionalData = 0x00000400,
		MiniDumpWithFullMemoryInfo = 0x00000800,
		MiniDumpWithThreadInfo = 0x00001000,
		MiniDumpWithCodeSegs = 0x00002000,
	}
}

namespace Ixbetia.WinAPI
{
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct ACTCTX
	{
		/// <summary>
		/// The string fields have no MarshalAs, so CharSet.Unicode makes each a pointer to a UTF-16
		/// string. cbSize must hold the struct's marshalled size.
		/// </summary>
		public int cbSize;
		public int dwFlags;
		public string lpSource;
		public ushort wProcessorArchitecture;
		public ushort wLangId;
		public string lpAssemblyDirectory;
		public string lpResourceName;
		public string lpApplicationName;
		public IntPtr hModule;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct SHFILEINFO
	{
		public IntPtr hIcon;
		public int iIcon;
		public uint dwAttributes;
		/// <summary>
		/// ByValTStr fields are fixed character arrays inside the struct, not pointers, so their
		/// lengths are part of its size and longer text is cut to fit.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string szDisplayName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)] public string szTypeName;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct FLASHWINFO
	{
		public int cbSize;
		public IntPtr hwnd;
		public int dwFlags;
		public int uCount;
		public int dwTimeout;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct COMBOBOXINFO
	{
		/// <summary>
		/// The RECTs are laid out inline, four ints each, between cbSize and stateButton.
		/// </summary>
		public int cbSize;
		public RECT rcItem;
		public RECT rcButton;
		public int stateButton;
		public IntPtr hwndCombo;
		public IntPtr hwndItem;
		public IntPtr hwndList;
	}
}

namespace Ixbetia.WinAPI
{
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct LVGROUP
	{
		public int cbSize;
		public int mask;
		/// <summary>
		/// Header and footer are raw pointers here, so the caller allocates and frees that text.
		/// </summary>
		public IntPtr pszHeader;
		public int cchHeader;
		public IntPtr pszFooter;
		public int cchFooter;
		public int iGroupId;
		public int stateMask;
		public int state;
		public int uAlign;
	}
}

namespace Ixbetia.WinAPI
{
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct TOOLINFO
	{
		public int cbSize;
		public int uFlags;
		public IntPtr hWnd;
		/// <summary>
		/// uId is pointer-sized, so it can hold either a numeric id or a window handle.
		/// </summary>
		public IntPtr uId;
		public RECT rect;
		public IntPtr hInst;
		[MarshalAs(UnmanagedType.LPWStr)] public string lpszText;
		public IntPtr lParam;
	}

	/// <summary>
	/// APPLICATION_RECOVERY_CALLBACK.
	/// </summary>
	[CLSCompliant(false)]
	public delegate uint InternalRecoveryCallback(IntPtr parameter);

	public static partial class WinDeclarations
	{
		/// <summary>
		/// The callback delegate must stay referenced from managed code while it is registered,
		/// because native code keeps only a function pointer to it.
		/// </summary>
		[DllImport("kernel32.dll")]
		[CLSCompliant(false)]
		public static extern int RegisterApplicationRecoveryCallback(InternalRecoveryCallback pRecoveyCallback, IntPtr pvParameter, uint dwPingInterval, uint dwFlags);

		[DllImport("kernel32.dll")]
		public static extern int UnregisterApplicationRecoveryCallback();

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		public static extern int RegisterApplicationRestart(string pwzCommandline, int dwFlags);

		[DllImport("kernel32.dll")]
		public static extern int UnregisterApplicationRestart();

		[DllImport("kernel32.dll")]
		public static extern void ApplicationRecoveryFinished(bool bSuccess);

		[DllImport("kernel32.dll")]
		public static extern int ApplicationRecoveryInProgress(out bool pbCancelled);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr CreateWindowEx(int dwExStyle, string lpClassName, string lpWindowName, int dwStyle, int x, int y, int nWidth, int nHeight,
			IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, int lpParam);

		[DllImport("user32.dll")]
		public static extern bool DestroyWindow(IntPtr hWnd);

		/// <summary>
		/// The SendMessage overloads share the SendMessageW entry point. A ref struct goes as a
		/// pointer, so the control can write results back into it.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageW")]
		public static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, int lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageW")]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref TOOLINFO lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageW")]
		public static extern int SendMessageByStr(IntPtr hWnd, int msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)] string lParam);
	}
}

namespace Ixbetia.WinAPI
{
	/// <summary>
	/// A RECT passed by reference, so that null can stand for "the whole client area".
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public class COMRECT
	{
		/// <summary>
		/// A class with sequential layout is passed as a pointer to its fields, and a null
		/// reference as a null pointer. Its fields match RECT's.
		/// </summary>
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct SCROLLINFO
	{
		/// <summary>
		/// Set cbSize to the struct's marshalled size, and set fMask to the SIF_ flags naming the
		/// fields to read or write.
		/// </summary>
		public int cbSize;
		public int fMask;
		public int nMin;
		public int nMax;
		public int nPage;
		public int nPos;
		public int nTrackPos;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct BUTTON_SPLITINFO
	{
		public int mask;
		public IntPtr himlGlyph;
		public int uSplitStyle;
		public SIZE size;
	}

	public partial struct SIZE
	{
		public SIZE(int x, int y)
		{
			cX = x;
			cY = y;
		}
	}

	public static partial class WinDeclarations
	{
		public const int SIF_RANGE = 0x1;
		public const int SIF_PAGE = 0x2;
		public const int SIF_POS = 0x4;
		public const int SIF_DISABLENOSCROLL = 0x8;
		public const int SIF_TRACKPOS = 0x10;
		/// <summary>
		/// SIF_ALL is 0x1 | 0x2 | 0x4 | 0x10 = 0x17. SIF_DISABLENOSCROLL is left out and must be
		/// added on its own.
		/// </summary>
		public const int SIF_ALL = SIF_RANGE | SIF_PAGE | SIF_POS | SIF_TRACKPOS;

		[DllImport("user32.dll")]
		public static extern bool GetScrollInfo(IntPtr hwnd, int fnBar, ref SCROLLINFO lpsi);

		[DllImport("user32.dll")]
		public static extern int SetScrollInfo(IntPtr hwnd, int fnBar, ref SCROLLINFO lpsi, int fRedraw);

		[DllImport("user32.dll")]
		public static extern bool IsWindowVisible(IntPtr hWnd);

		/// <summary>
		/// The COMRECT overload accepts null, while the ref RECT overload always passes a
		/// rectangle.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern bool InvalidateRect(IntPtr hWnd, COMRECT lpRect, bool bErase);

		[DllImport("user32.dll")]
		public static extern bool InvalidateRect(IntPtr hWnd, ref RECT lpRect, bool bErase);

		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageW")]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref RECT lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageW")]
		public static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref BUTTON_SPLITINFO lParam);

		[DllImport("wininet.dll", CharSet = CharSet.Unicode)]
		public static extern bool InternetCheckConnection(string lpszUrl, int dwFlags, int dwReserved);
	}
}
