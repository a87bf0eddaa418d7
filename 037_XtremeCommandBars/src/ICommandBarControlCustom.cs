/*
 * Declares the late-bound COM contract for a custom control on a command bar. It has the shared
 * control members under DispIds 16 to 37, plus one sizing call under DispId 51. Every call is
 * resolved through IDispatch by id, so the ids must match the native object exactly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeCommandBars
{
	/// <summary>
	/// The GUID is unique to this interface, even though its first members are the same as those of
	/// the other control interfaces.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("C0DE1910-CB1F-40FD-B073-4BC151A5205F")]
	public interface ICommandBarControlCustom
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(16)]
		void Delete();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(20)]
		CommandBarControl Copy([MarshalAs(UnmanagedType.Interface)] [In] CommandBar Bar, [MarshalAs(UnmanagedType.Struct)] [Optional] [In] object Before);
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
		[DispId(35)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CommandBarControl Clone([Optional] [MarshalAs(UnmanagedType.Struct)] [In] object Recursive);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(37)]
		void SetIconSize([In] int cx, [In] int cy);
		/// <summary>
		/// DispId 51 is also AddItem on the combo box interface. Ids are resolved per object, so
		/// the overlap does not clash. Unlike SetIconSize, the parameters carry no [In]. For ints
		/// passed by value, In is the default anyway, so the marshaling is the same.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(51)]
		void SetSize(int cx, int cy);
	}
}
