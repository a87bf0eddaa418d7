/*
 * Declares the late-bound COM contract for a check box on a command bar. Each call goes through
 * IDispatch and is matched to the native member by its DispId, not by its position in the
 * interface, so the ids must stay in step with the native object. The members and ids are the same
 * as in the other control interfaces in this folder.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeCommandBars
{
	[ComImport, Guid("C0DE1910-5C60-475B-A774-4B22FAC0B9EC"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface ICommandBarCheckBox
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(16)]
		void Delete();
		/// <summary>
		/// Bar is passed as a COM interface pointer. Before is an optional VARIANT, so a C# caller
		/// may leave it out, and Type.Missing is then sent as an absent argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(20)]
		CommandBarControl Copy([MarshalAs(UnmanagedType.Interface)] [In] CommandBar Bar, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] object Before);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21)]
		void SetFocus();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22)]
		void Execute();
		/// <summary>
		/// The four edges come back through out parameters rather than a return value, so the
		/// caller needs a variable for each of the four.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(25)]
		void GetRect(out int Left, out int Top, out int Right, out int Bottom);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(27)]
		void Reset();
		/// <summary>
		/// Recursive is an optional VARIANT like Before in Copy. The result is a CommandBarControl,
		/// not a check box interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(35)]
		CommandBarControl Clone([MarshalAs(UnmanagedType.Struct)] [Optional] [In] object Recursive);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(37)]
		void SetIconSize([In] int cx, [In] int cy);
	}
}
