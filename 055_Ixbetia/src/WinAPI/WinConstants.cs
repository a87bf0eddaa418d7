using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Ixbetia.WinAPI
{
	public static partial class WinConstants
	{
		/// <summary>
		/// Indicates the specified value is an invalid pointer address.
		/// </summary>
		public static readonly IntPtr INVALID_PTR = (IntPtr)(-1);

		/// <summary>
		/// <para>
		/// A language identifier. The default language of a user running the application.
		/// </para>
		/// </summary>
		/// <seealso cref="WinDeclarations.MakeLangId(int, int)"/>
		public static readonly Int32 LANG_USER_DEFAULT = Ixbetia.WinAPI.WinDeclarations.MakeLangId(0, 1);

		/// <summary>
		/// <para>
		/// Windows: A locale identifier. The default locale of a user running the application. The default
		/// locale corresponds to the default keyboard layout that controls which character glyph is produced
		/// when the user presses a key.
		/// </para>
		/// </summary>
		/// <remarks>
		/// <para>Docs:</para>
		/// <para>
		/// https://docs.microsoft.com/en-us/windows/desktop/intl/locale-user-default,
		/// https://docs.microsoft.com/en-us/windows/desktop/Intl/
		/// </para>
		/// </remarks>
		/// <seealso cref="LANG_USER_DEFAULT"/>
		/// <seealso cref="WinDeclarations.MakeLcid(int)"/>
		[SuppressMessage ("Spelling", "CA1704:Identifiers should be spelled correctly",
			Justification ="Any modification would throw off any documentation reference")]
		public static readonly Int32 LOCALE_USER_DEFAULT = WinDeclarations.MakeLcid (LANG_USER_DEFAULT);

		/// <summary>
		/// The value identifying the general start page.
		/// </summary>
		public static readonly Int32 START_PAGE_GENERAL = -1;

		public const int WM_KEYDOWN = 0x0100;
		public const int WM_KEYUP = 0x0101;
		public const int WM_CTLCOLORLISTBOX = 0x0134;
		/// <summary>The index of the list box item that has the focus rectangle.</summary>
		public const int LB_GETCARETINDEX = 0x019F;
		/// <summary>SetWindowPos: keeps the current size (cx and cy are ignored).</summary>
		public const int SWP_NOSIZE = 0x0001;
	}
}
