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
	}
}
