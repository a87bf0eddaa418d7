/*
 * Gathers Windows message constants and native declarations for the OLE automation, OLE, kernel,
 * user and visual-style libraries, plus a RECT struct that converts to and from
 * System.Drawing.Rectangle. The class holds no state; it only supplies values and call signatures.
 */
using System;
using System.Runtime.InteropServices;
using ComTypes = System.Runtime.InteropServices.ComTypes;
using System.Drawing;

namespace ObroVik.RTD
{
	internal class Win32
	{
		//Message
		public const int WM_MOUSEMOVE = 0x0200;
		public const int WM_LBUTTONDOWN = 0x0201;
		public const int WM_LBUTTONUP = 0x0202;
		public const int WM_RBUTTONDOWN = 0x0204;
		public const int WM_LBUTTONDBLCLK = 0x0203;
		public const int WM_MOUSELEAVE = 0x02A3;

		public const int WM_PAINT = 0x000F;
		public const int WM_ERASEBKGND = 0x0014;
		public const int WM_PRINT = 0x0317;
		public const int WM_HSCROLL = 0x0114;
		public const int WM_VSCROLL = 0x0115;

		/// <summary>
		/// These are edit-control messages, so they are sent to an edit window rather than handled
		/// as general window messages.
		/// </summary>
		public const int EM_GETSEL = 0xB0;
		public const int EM_LINEINDEX = 0xBB;
		public const int EM_LINEFROMCHAR = 0xC9;
		public const int EM_POSFROMCHAR = 0xD6;

		public const int WM_PRINTCLIENT = 0x0318;
		/// <summary>
		/// Bit flags that are combined with OR and passed as lParam with WM_PRINT or
		/// WM_PRINTCLIENT.
		/// </summary>
		public const long PRF_CHECKVISIBLE = 0x00000001L;
		public const long PRF_NONCLIENT = 0x00000002L;
		public const long PRF_CLIENT = 0x00000004L;
		public const long PRF_ERASEBKGND = 0x00000008L;
		public const long PRF_CHILDREN = 0x00000010L;
		public const long PRF_OWNED = 0x00000020L;

		/// <summary>
		/// The start of the range of message numbers free for private use.
		/// </summary>
		public const int WM_USER = 0x0400;
		/// <summary>
		/// Gives 0x0400 + 700 = 1724 (0x06BC); the started message below is 1824 (0x0720).
		/// </summary>
		public const int WM_UPDATER_ERROR_EVENT = WM_USER + 700;
		public const int WM_UPDATER_STARTED_EVENT = WM_UPDATER_ERROR_EVENT + 100;

		//oleaut32
		[DllImport("oleaut32.dll", CharSet=CharSet.Unicode, PreserveSig=false)]
		public static extern void RegisterTypeLib(ComTypes.ITypeLib ptlib, [MarshalAs(UnmanagedType.LPWStr)]String szFullPath, [MarshalAs(UnmanagedType.LPWStr)]String szHelpDir);

		/// <summary>
		/// With PreserveSig=false, a failing HRESULT is thrown as an exception and a success
		/// returns nothing. RegisterTypeLib above is declared the same way.
		/// </summary>
		[DllImport("oleaut32.dll", CharSet=CharSet.Unicode, PreserveSig=false)]
		public static extern void UnRegisterTypeLib(ref Guid g, ushort wVerMajor, ushort wVerMinor, int LCID, ComTypes.SYSKIND syskind);

		//ole32
		[DllImport("ole32.dll")]
		public static extern int GetRunningObjectTable(Int32 reserved, out ComTypes.IRunningObjectTable prot);

		/// <summary>
		/// These two return the HRESULT as an int, 0 on success, and do not throw, so the caller
		/// must check the result.
		/// </summary>
		[DllImport("ole32.dll")]
		public static extern int CreateBindCtx(Int32 reserved, out ComTypes.IBindCtx ppbc);

		//kernel32
		[DllImport("kernel32.dll")]
		public static extern uint GetCurrentProcessId();

		/// <summary>
		/// Returns the native thread id, which is not the managed thread id.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern int GetCurrentThreadId();

		//user32
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public static extern int RegisterWindowMessage(string str);

		[DllImport("user32.dll")]
		public static extern uint GetCaretBlinkTime();

		/// <summary>
		/// SendMessage waits until the target window has processed the message and returns its
		/// result. PostMessage only queues the message and returns nonzero on success.
		/// </summary>
		[DllImport("User32.dll", CharSet=CharSet.Auto)]
		public static extern int SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		[DllImport("User32.dll", CharSet=CharSet.Auto)]
		public static extern int PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		//uxtheme
		[DllImport("uxtheme.dll")]
		public static extern int IsThemeActive();

		/// <summary>
		/// Each handle from OpenThemeData is released with CloseThemeData.
		/// </summary>
		[DllImport("uxtheme.dll")]
		public static extern IntPtr OpenThemeData(IntPtr hWnd, [MarshalAs(UnmanagedType.LPTStr)]string classList);

		[DllImport("uxtheme.dll")]
		public static extern void CloseThemeData(IntPtr hTheme);

		[DllImport("uxtheme.dll")]
		public static extern void DrawThemeBackground(IntPtr hTheme, IntPtr hDC, int partId, int stateId, ref RECT rect, ref RECT clipRect);

		[DllImport("uxtheme.dll")]
		public static extern void DrawThemeEdge(IntPtr hTheme, IntPtr hDC, int partId, int stateId, ref RECT destRect, uint edge, uint flags, ref RECT contentRect);

		[DllImport("uxtheme.dll")]
		public static extern void DrawThemeIcon(IntPtr hTheme, IntPtr hDC, int partId, int stateId, ref RECT rect, IntPtr hIml, int imageIndex);

		[DllImport("uxtheme.dll")]
		public static extern void DrawThemeText(IntPtr hTheme, IntPtr hDC, int partId, int stateId, [MarshalAs(UnmanagedType.LPTStr)]string text, int charCount, uint textFlags, uint textFlags2, ref RECT rect);

		[DllImport("uxtheme.dll")]
		public static extern void DrawThemeParentBackground(IntPtr hWnd, IntPtr hDC, ref RECT rect);
		
		[DllImport("uxtheme.dll", CharSet=CharSet.Unicode)]
		public static extern void SetWindowTheme(IntPtr hWnd, string subAppName, string subIdList);

		/// <summary>
		/// Explicit offsets 0, 4, 8 and 12 give the same 16-byte layout as the native RECT of four
		/// 32-bit edges, so it can be passed by ref.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		internal struct RECT
		{
			[FieldOffset(0)] public  int Left;
			[FieldOffset(4)] public int Top;
			[FieldOffset(8)] public int Right;
			[FieldOffset(12)] public int Bottom;

			public RECT(int left, int top, int right, int bottom)
			{
				this.Left = left;
				this.Top = top;
				this.Right = right;
				this.Bottom = bottom;
			}

			/// <summary>
			/// Converts width and height into edges, for example Rectangle(10, 20, 30, 40) gives
			/// Left 10, Top 20, Right 40, Bottom 60.
			/// </summary>
			public RECT(Rectangle rect)
			{
				this.Left = rect.Left;
				this.Top = rect.Top;
				this.Right = rect.Right;
				this.Bottom = rect.Bottom;
			}

			/// <summary>
			/// Converts the edges back to a position with width and height, so the result equals
			/// the original rectangle.
			/// </summary>
			public Rectangle ToRectangle()
			{
				// Continuing that example, width is 40 − 10 = 30 and height is 60 − 20 = 40.
				return new Rectangle(this.Left, this.Top, this.Right - this.Left, this.Bottom - this.Top);
			}
		}
	}
}
