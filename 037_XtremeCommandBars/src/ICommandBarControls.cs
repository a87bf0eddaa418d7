/*
 * Declares the late-bound contract for the collection of controls on a command bar. Managed code
 * enumerates it with foreach through a marshaled COM enumerator. It creates controls from a type,
 * id and caption, searches them with criteria that are all optional, inserts an existing control,
 * and can clear or rebuild the set. Calls are bound by DispId through IDispatch, and Add, Find and
 * AddControl return or take CommandBarControl references.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeCommandBars
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("C0DE1910-27BF-4CB1-9ABF-1788D9835223"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public partial interface ICommandBarControls : IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the returned
		/// IEnumVARIANT as a managed IEnumerator, and "new" hides IEnumerable.GetEnumerator so that
		/// foreach binds here. TypeLibFunc(1) marks the member as restricted.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType=
            "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [TypeLibFunc(1)]
        [DispId(-4)]
		new IEnumerator GetEnumerator();
		/// <summary>
		/// Type, Id and Caption are required. Before and Temporary are optional VARIANTs, so a call
		/// such as Add(type, 5, "Open") sends Type.Missing for both.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(2)]
		CommandBarControl Add([In] XTPControlType Type, [In] int Id, [MarshalAs(UnmanagedType.BStr)] [In] string Caption, [In, MarshalAs(UnmanagedType.Struct), Optional] object Before, [In, MarshalAs(UnmanagedType.Struct), Optional] object Temporary);
		/// <summary>
		/// All four criteria are optional VARIANTs, so a caller can name any subset, for example
		/// Find(Id: 5). The omitted ones are sent as Type.Missing.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(4)]
		CommandBarControl Find([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Type, [MarshalAs(UnmanagedType.Struct)] [Optional] [In] object Id, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] object Visible, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] object Recursive);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		void DeleteAll();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(6)]
		void CreateOriginalControls();
		/// <summary>
		/// Unlike Add, this takes a control that already exists instead of building one from a type
		/// and caption. Before is again an optional VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(8)]
		void AddControl([MarshalAs(UnmanagedType.Interface)] [In] CommandBarControl Control, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] object Before);
	}
}
