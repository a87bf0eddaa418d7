/*
 * Declares the hidden dispatch interface of the month calendar control, which exposes only
 * AboutBox in this declaration.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;

namespace XtremeSuiteControls
{
	[Guid("C0DE1910-DFF0-4E26-AA07-8E6A8A2FBC68")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[DefaultMember("Value")]
	[ComImport]
    public interface _DMonthCalendar
	{
		/// <summary>
		/// DispId -552 is also used for AboutBox on the popup, progress bar and push button
		/// interfaces.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-552)]
		void AboutBox();

	}

}
