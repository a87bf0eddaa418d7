/*
 * Declares the base late-bound contract for a command bar control: delete, copy, focus, execute,
 * bounds, reset, clone and icon size, under DispIds 16 to 37. The check box, combo box, custom,
 * edit and gallery interfaces repeat these members with the same ids but do not inherit from this
 * one. A change to a shared member here therefore has to be repeated in each of them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeCommandBars
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("C0DE1910-9E07-4079-924A-4CB1C11FC700"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public partial interface ICommandBarControl
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(16)]
		void Delete();
		/// <summary>
		/// The target bar goes across as an interface pointer and the new control comes back as
		/// one. When Before is left out in C#, it is sent as Type.Missing.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(20)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CommandBarControl Copy([MarshalAs(UnmanagedType.Interface)] [In] CommandBar Bar, [Optional, MarshalAs(UnmanagedType.Struct)] [In] object Before);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21)]
		void SetFocus();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22)]
		void Execute();
		/// <summary>
		/// All four edges are returned through out parameters, so nothing is returned directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(25)]
		void GetRect(out int Left, out int Top, out int Right, out int Bottom);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(27)]
		void Reset();
		/// <summary>
		/// Recursive is an optional VARIANT. If it is left out, Type.Missing is sent, and the
		/// native object interprets it.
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
