/*
 * Declares the hidden dispatch interface of the push button control, which exposes only AboutBox
 * in this declaration.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;

namespace XtremeSuiteControls
{
	[Guid("C0DE1910-BCC5-4968-831B-8107FB93DAF8")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[DefaultMember("Value")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
    public interface _DPushButton
	{
		/// <summary>
		/// AboutBox uses DispId -552, the same id as on the month calendar, popup and progress bar
		/// interfaces.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-552)]
		void AboutBox();
	}
}
