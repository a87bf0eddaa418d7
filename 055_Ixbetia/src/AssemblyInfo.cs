using System;
using System.Reflection;

[assembly: AssemblyTitle("Ixbetia.WinACL")]
[assembly: AssemblyDescription("Ixbetia Technology's Windows Active Control Library (WinACL) uses shell and system message functions, Interop COM/CLSID objects, native IntPtr structures, IEnumerable handle objects, non-CLS compliance logic, and AppContainer usage with extensive and legacy Windows Shell, Kernel, User, RestartManager, COMDLG32, Direct2D1, & other native functions to accommodate access and control over the OS in .NET.")]
[assembly: AssemblyCompany("Ixbetia Technology")]
[assembly: AssemblyProduct("Ixbetia.WinAGL.WinACL")]
[assembly: AssemblyCopyright("Copyright © 2003-2025, Ixbetia & Northwind Associates")]
[assembly: AssemblyTrademark("Ixbetia™ Technology")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyFileVersion("5.3.1.20251")]
