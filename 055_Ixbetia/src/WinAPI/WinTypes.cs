using System;
using System.Runtime.InteropServices;

namespace Ixbetia.WinAPI
{
	/// <summary>ShowWindow commands (SW_*).</summary>
	public enum WindowStyle
	{
		RESTORE = 9
	}

	/// <summary>Window messages (WM_*) sent by number.</summary>
	public static class WindowsMessageConst
	{
		public const int WM_CUT = 0x0300;
		public const int WM_COPY = 0x0301;
		public const int WM_PASTE = 0x0302;
		public const int WM_UNDO = 0x0304;
		public const int WM_USER = 0x0400;
	}

	/// <summary>Edit control messages (EM_*).</summary>
	public enum EditMessages
	{
		EM_CANUNDO = 0x00C6
	}

	/// <summary>Tree view messages (TVM_*, the Unicode forms).</summary>
	public enum TreeViewMessages : uint
	{
		TVM_SETIMAGELIST = 0x1100 + 9,
		TVM_SETEXTENDEDSTYLE = 0x1100 + 44,
		TVM_GETITEM = 0x1100 + 62,
		TVM_SETITEM = 0x1100 + 63
	}

	/// <summary>TVITEM mask flags (TVIF_*) and state masks (TVIS_*).</summary>
	public enum TreeViewNodeSettings : uint
	{
		TVIF_STATE = 0x0008,
		TVIF_HANDLE = 0x0010,
		/// <summary>Bits 12 to 15 of the item state: the 1-based state image index.</summary>
		TVIS_STATEIMAGEMASK = 0xF000
	}

	/// <summary>Tree view extended styles (TVS_EX_*).</summary>
	public enum TreeViewStylesExtended
	{
		TVS_EX_PARTIALCHECKBOXES = 0x0080
	}

	public static class WinEnums
	{
		/// <summary>GetSysColor indexes (COLOR_*).</summary>
		public enum SystemColorIndex
		{
			COLOR_BTNFACE = 15,
			COLOR_BTNHIGHLIGHT = 20
		}
	}

	/// <summary>A tree view item (TVITEM) read or written with TVM_GETITEM / TVM_SETITEM.</summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct TVITEM
	{
		public uint mask;
		public IntPtr hItem;
		public int state;
		public uint stateMask;
		public IntPtr pszText;
		public int cchTextMax;
		public int iImage;
		public int iSelectedImage;
		public int cChildren;
		public IntPtr lParam;
	}

	/// <summary>The data WM_COPYDATA carries to another process: an ANSI string here.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct COPYDATASTRUCT
	{
		public IntPtr dwData;
		public int cbData;
		[MarshalAs(UnmanagedType.LPStr)]
		public string lpData;
	}

	/// <summary>GetSystemInfo's result.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct SYSTEM_INFO
	{
		public ushort wProcessorArchitecture;
		public ushort wReserved;
		public uint dwPageSize;
		public IntPtr lpMinimumApplicationAddress;
		public IntPtr lpMaximumApplicationAddress;
		public UIntPtr dwActiveProcessorMask;
		public uint dwNumberOfProcessors;
		public uint dwProcessorType;
		public uint dwAllocationGranularity;
		public ushort wProcessorLevel;
		public ushort wProcessorRevision;
	}
}
