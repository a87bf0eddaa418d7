/*
 * Declares the late-bound COM contract for a gallery control. It has the shared control members
 * under DispIds 16 to 37, plus two gallery calls: one sets the margin around the items and one
 * scrolls to an item by index. Each call is bound through IDispatch by DispId, so the ids here
 * must match the native gallery object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeCommandBars
{
	/// <summary>
	/// The GUID identifies this interface on its own, even though it shares most of its members
	/// with the other control interfaces.
	/// </summary>
	[ComImport, Guid("C0DE1910-55CC-4D4C-A6CF-260F62044127"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface ICommandBarGallery
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(16)]
		void Delete();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(20)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CommandBarControl Copy([In, MarshalAs(UnmanagedType.Interface)] CommandBar Bar, [Optional, MarshalAs(UnmanagedType.Struct)] [In] object Before);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21)]
		void SetFocus();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22)]
		void Execute();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(25)]
		void GetRect(out int Left, out int Top, out int Right, out int Bottom);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(27)]
		void Reset();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(35)]
		CommandBarControl Clone([Optional, MarshalAs(UnmanagedType.Struct)] [In] object Recursive);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(37)]
		void SetIconSize([In] int cx, [In] int cy);
		/// <summary>
		/// The four margins are passed by value in the same left, top, right, bottom order in which
		/// GetRect returns a rectangle's edges.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(59)]
		void SetItemsMargin(int Left, int Top, int Right, int Bottom);
		/// <summary>
		/// The index is a plain int. It is not checked on the managed side and goes straight into
		/// the dispatch call.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(61)]
		void EnsureVisible(int Index);
	}
}
