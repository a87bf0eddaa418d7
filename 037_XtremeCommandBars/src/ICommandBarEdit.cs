/*
 * Declares the late-bound COM contract for an edit control on a command bar. Its members and
 * DispIds are exactly those of ICommandBarControl. Each call goes through IDispatch by id, and
 * results that are controls come back as CommandBarControl.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeCommandBars
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("C0DE1910-7A03-46D9-B095-9FB1F825530D"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public partial interface ICommandBarEdit
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(16)]
		void Delete();
		/// <summary>
		/// The bar is marshaled as an interface pointer. Before can be left out, in which case
		/// Type.Missing is sent.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(20)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CommandBarControl Copy([In] [MarshalAs(UnmanagedType.Interface)] CommandBar Bar, [MarshalAs(UnmanagedType.Struct)] [In] [Optional] object Before);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21)]
		void SetFocus();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22)]
		void Execute();
		/// <summary>
		/// The rectangle is returned through four out ints in left, top, right, bottom order.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(25)]
		void GetRect(out int Left, out int Top, out int Right, out int Bottom);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(27)]
		void Reset();
		/// <summary>
		/// Recursive is an optional VARIANT that C# callers may leave out.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(35)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CommandBarControl Clone([MarshalAs(UnmanagedType.Struct)] [Optional] [In] object Recursive);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(37)]
		void SetIconSize([In] int cx, [In] int cy);
	}
}
