/*
 * Declares the hidden dispatch interface of the progress bar control, exposing AboutBox and
 * RefreshBar, both called by DispId.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;

namespace XtremeSuiteControls
{
	[Guid("C0DE1910-73D8-4ADF-8EFA-CB2757CA1C22")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[DefaultMember("Value")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
    public interface _DProgressBar
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-552)]
		void AboutBox();

		/// <summary>
		/// RefreshBar takes no arguments and returns nothing; DispId 11 identifies it to IDispatch.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(11)]
		void RefreshBar();
	}
}
