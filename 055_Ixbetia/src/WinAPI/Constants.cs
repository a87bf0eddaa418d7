/*
 * Holds the Win32 window-message, list box, combo box and scroll-bar numbers that message-sending
 * code passes by value; the class is partial, so these sit beside any other constants declared in
 * it.
 */
namespace Ixbetia.WinAPI
{
	/// <summary>
	/// Window message, list box and style constants.
	/// </summary>
	public static partial class Constants
	{
		public const int WM_DESTROY = 0x0002;
		public const int WM_KILLFOCUS = 0x0008;
		public const int WM_CLOSE = 0x0010;
		public const int WM_SETFONT = 0x0030;
		public const int WM_KEYDOWN = 0x0100;
		public const int WM_KEYUP = 0x0101;
		public const int WM_CHAR = 0x0102;
		public const int WM_VSCROLL = 0x0115;
		public const int WM_LBUTTONDOWN = 0x0201;
		public const int WM_LBUTTONUP = 0x0202;
		public const int WM_LBUTTONDBLCLK = 0x0203;
		public const int WM_PASTE = 0x0302;
		public const int WM_REFLECT = 0x2000;
		public const int WM_VKEYTOITEM = 0x002E;
		public const int WM_CHARTOITEM = 0x002F;
		/// <summary>
		/// Reflected codes are the message number plus WM_REFLECT, so WM_VKEYTOITEM 0x002E becomes
		/// 0x2000 + 0x002E = 0x202E and WM_CHARTOITEM becomes 0x202F.
		/// </summary>
		public const int WM_REFLECT_VKEYTOITEM = WM_REFLECT + WM_VKEYTOITEM;
		public const int WM_REFLECT_CHARTOITEM = WM_REFLECT + WM_CHARTOITEM;

		public const int EM_REPLACESEL = 0x00C2;

		/// <summary>
		/// LB_ERR is the -1 that list box messages return on failure, for example LB_GETCURSEL when
		/// nothing is selected.
		/// </summary>
		public const int LB_ERR = -1;
		public const int LB_SETSEL = 0x0185;
		public const int LB_SETCURSEL = 0x0186;
		public const int LB_GETSEL = 0x0187;
		public const int LB_GETCURSEL = 0x0188;
		public const int LB_GETCOUNT = 0x018B;
		public const int LB_SETTOPINDEX = 0x0197;
		/// <summary>
		/// LB_GETSELCOUNT and LB_GETSELITEMS work on multiple-selection list boxes and return
		/// LB_ERR for single-selection ones.
		/// </summary>
		public const int LB_GETSELCOUNT = 0x0190;
		public const int LB_GETSELITEMS = 0x0191;
		public const int LB_GETITEMRECT = 0x0198;
		public const int LB_SELITEMRANGEEX = 0x0183;
		public const int LB_SETCARETINDEX = 0x019E;
		public const int LB_GETCARETINDEX = 0x019F;
		public const int LB_SETITEMHEIGHT = 0x01A0;
		public const int LB_INITSTORAGE = 0x01A8;
		public const int LB_SETCOUNT = 0x01A7;

		public const int CB_INITSTORAGE = 0x0161;
		public const int CB_SETMINVISIBLE = 0x1701;
		public const int CB_GETMINVISIBLE = 0x1702;

		/// <summary>
		/// LBS_ values are window style bits combined with OR; LBS_NODATA goes with
		/// LBS_OWNERDRAWFIXED, and the item count then comes from LB_SETCOUNT.
		/// </summary>
		public const int LBS_SORT = 0x0002;
		public const int LBS_OWNERDRAWFIXED = 0x0010;
		public const int LBS_HASSTRINGS = 0x0040;
		public const int LBS_WANTKEYBOARDINPUT = 0x0400;
		public const int LBS_NODATA = 0x2000;

		/// <summary>
		/// SB_THUMBPOSITION and SB_THUMBTRACK travel in the low word of WM_VSCROLL's wParam, with
		/// the thumb position in the high word.
		/// </summary>
		public const int SB_VERT = 1;
		public const int SB_THUMBPOSITION = 4;
		public const int SB_THUMBTRACK = 5;
	}
}
