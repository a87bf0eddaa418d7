/*
 * Declares what comctl32's TaskDialogIndirect needs: the configuration structure, the custom
 * button record, the notification callback, and the flag, message, element and icon numbers that
 * go into the structure or are sent to a shown dialog. A caller fills TASKDIALOGCONFIG and calls
 * TaskDialogIndirect; while the dialog is up, TDM_ messages can be sent to its window through
 * SendMessageByVal. GetWindowText reads a window's text into a buffer sized from the caller's
 * limit.
 */
using System;
using System.Runtime.InteropServices;

namespace Ixbetia.WinAPI
{
	/// <summary>
	/// The delegate placed in pfCallback must stay reachable until TaskDialogIndirect returns,
	/// because the runtime may collect a delegate that native code still calls.
	/// </summary>
	public delegate int TaskDialogCallback(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, IntPtr lpRefData);

	/// <summary>
	/// TASKDIALOGCONFIG (packed on 1 byte as in commctrl.h).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
	public struct TASKDIALOGCONFIG
	{
		/// <summary>
		/// cbSize must hold Marshal.SizeOf of this structure before the call; with Pack = 1 no
		/// padding is inserted between fields.
		/// </summary>
		public int cbSize;
		public IntPtr hwndParent;
		public IntPtr hInstance;
		public int dwFlags;
		public int dwCommonButtons;
		[MarshalAs(UnmanagedType.LPWStr)] public string pszWindowTitle;
		public IntPtr MainIcon;
		[MarshalAs(UnmanagedType.LPWStr)] public string pszMainInstruction;
		[MarshalAs(UnmanagedType.LPWStr)] public string pszContent;
		public int cButtons;
		/// <summary>
		/// pButtons points to unmanaged memory holding cButtons TASKDIALOGCUSTOMBUTTON records one
		/// after another; pRadioButtons and cRadioButtons follow the same rule.
		/// </summary>
		public IntPtr pButtons;
		public int nDefaultButton;
		public int cRadioButtons;
		public IntPtr pRadioButtons;
		public int nDefaultRadioButton;
		[MarshalAs(UnmanagedType.LPWStr)] public string pszVerificationText;
		[MarshalAs(UnmanagedType.LPWStr)] public string pszExpandedInformation;
		[MarshalAs(UnmanagedType.LPWStr)] public string pszExpandedControlText;
		[MarshalAs(UnmanagedType.LPWStr)] public string pszCollapsedControlText;
		public IntPtr FooterIcon;
		[MarshalAs(UnmanagedType.LPWStr)] public string pszFooter;
		public TaskDialogCallback pfCallback;
		public IntPtr lpCallbackData;
		public int cxWidth;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
	public struct TASKDIALOGCUSTOMBUTTON
	{
		/// <summary>
		/// This id is what pnButton reports when the button is chosen.
		/// </summary>
		public int nButtonID;
		[MarshalAs(UnmanagedType.LPWStr)] public string pszButtonText;

		public TASKDIALOGCUSTOMBUTTON(int id, string text)
		{
			nButtonID = id;
			pszButtonText = text;
		}
	}

	public static partial class WinDeclarations
	{
		// Task dialog flags
		public const int TDF_ENABLE_HYPERLINKS = 0x0001;
		public const int TDF_USE_HICON_MAIN = 0x0002;
		public const int TDF_USE_HICON_FOOTER = 0x0004;
		public const int TDF_ALLOW_DIALOG_CANCELLATION = 0x0008;
		public const int TDF_USE_COMMAND_LINKS = 0x0010;
		public const int TDF_USE_COMMAND_LINK_ICONS = 0x0020;
		public const int TDF_EXPAND_FOOTER_AREA = 0x0040;
		public const int TDF_EXPANDED_BY_DEFAULT = 0x0080;
		public const int TDF_VERIFICATION_FLAG_CHECKED = 0x0100;
		public const int TDF_SHOW_PROGRESS_BAR = 0x0200;
		public const int TDF_SHOW_MARQUEE_PROGRESS_BAR = 0x0400;
		public const int TDF_CALLBACK_TIMER = 0x0800;
		public const int TDF_POSITION_RELATIVE_TO_WINDOW = 0x1000;
		public const int TDF_RTL_LAYOUT = 0x2000;
		public const int TDF_NO_DEFAULT_RADIO_BUTTON = 0x4000;
		public const int TDF_CAN_BE_MINIMIZED = 0x8000;
		/// <summary>
		/// Flags are OR'ed into dwFlags; TDF_SIZE_TO_CONTENT is bit 24, well above the rest.
		/// </summary>
		public const int TDF_SIZE_TO_CONTENT = 0x01000000;

		// Task dialog messages
		public const int TDM_NAVIGATE_PAGE = 0x0465;
		/// <summary>
		/// Message numbers start at WM_USER + 101, that is 0x0400 + 0x65 = 0x0465, and go to the
		/// dialog's window, such as the hwnd handed to the callback.
		/// </summary>
		public const int TDM_CLICK_BUTTON = 0x0466;
		public const int TDM_SET_MARQUEE_PROGRESS_BAR = 0x0467;
		public const int TDM_SET_PROGRESS_BAR_STATE = 0x0468;
		public const int TDM_SET_PROGRESS_BAR_RANGE = 0x0469;
		public const int TDM_SET_PROGRESS_BAR_POS = 0x046A;
		public const int TDM_SET_PROGRESS_BAR_MARQUEE = 0x046B;
		public const int TDM_SET_ELEMENT_TEXT = 0x046C;
		public const int TDM_CLICK_RADIO_BUTTON = 0x046E;
		public const int TDM_ENABLE_BUTTON = 0x046F;
		public const int TDM_ENABLE_RADIO_BUTTON = 0x0470;
		public const int TDM_CLICK_VERIFICATION = 0x0471;
		public const int TDM_UPDATE_ELEMENT_TEXT = 0x0472;
		public const int TDM_SET_BUTTON_ELEVATION_REQUIRED_STATE = 0x0473;
		public const int TDM_UPDATE_ICON = 0x0474;

		// Task dialog elements and icons
		public const int TDE_CONTENT = 0;
		public const int TDE_EXPANDED_INFORMATION = 1;
		public const int TDE_FOOTER = 2;
		public const int TDE_MAIN_INSTRUCTION = 3;
		public const int TDIE_ICON_MAIN = 0;
		public const int TDIE_ICON_FOOTER = 1;

		/// <summary>
		/// BM_SETIMAGE with IMAGE_ICON in wParam sets an icon handle, given in lParam, on a button
		/// control.
		/// </summary>
		public const int BM_SETIMAGE = 0x00F7;
		public const int IMAGE_ICON = 1;

		/// <summary>
		/// Returns an HRESULT instead of throwing; the bool out parameter uses default marshaling
		/// as a four-byte BOOL.
		/// </summary>
		[DllImport("comctl32.dll", CharSet = CharSet.Unicode)]
		public static extern int TaskDialogIndirect(ref TASKDIALOGCONFIG pTaskConfig, out int pnButton, out int pnRadioButton, out bool pfVerificationFlagChecked);

		/// <summary>
		/// lParam goes across as a raw pointer-sized value, so handles and packed numbers pass
		/// unchanged.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageW")]
		public static extern int SendMessageByVal(IntPtr hWnd, int msg, int wParam, IntPtr lParam);

		public static string GetWindowText(IntPtr hWnd, int maxLength)
		{
			// One extra character leaves room for the terminating null: maxLength 10 gives a
			// capacity of 11, so up to 10 characters come back.
			var text = new System.Text.StringBuilder(maxLength + 1);
			GetWindowText(hWnd, text, text.Capacity);
			return text.ToString();
		}
	}
}
