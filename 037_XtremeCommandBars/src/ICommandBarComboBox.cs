/*
 * Declares the late-bound COM contract for a combo box control. It keeps the shared control
 * members under DispIds 16 to 37 and adds list members from 51 on. Items are added as BSTR text,
 * and FindItem turns text into an int index. RemoveItem and the ItemData accessors take that
 * index. ThemedItems and TextLimit are read and written as plain properties. Every call is
 * dispatched by DispId, so changing an id here breaks the binding to the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeCommandBars
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("C0DE1910-1A6F-478C-8C8D-38C067A2BC1F"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public partial interface ICommandBarComboBox
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(16)]
		void Delete();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(20)]
		[return: MarshalAs(UnmanagedType.Interface)]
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
		CommandBarControl Clone([Optional, MarshalAs(UnmanagedType.Struct)] [In] object Recursive);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(37)]
		void SetIconSize([In] int cx, [In] int cy);
		/// <summary>
		/// Text is marshaled as a BSTR. Index is an optional VARIANT: leaving it out in C# sends
		/// Type.Missing rather than a number, so no position is given.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(51)]
		void AddItem([MarshalAs(UnmanagedType.BStr)] [In] string Text, [Optional, MarshalAs(UnmanagedType.Struct)] [In] object Index);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(56)]
		void Clear();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(58)]
		void RemoveItem(int nIndex);
		/// <summary>
		/// The text goes out as a BSTR, and the int that comes back is the kind of index that
		/// RemoveItem, get_ItemData and set_ItemData take.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(61)]
		int FindItem([MarshalAs(UnmanagedType.BStr)] string Text);
		/// <summary>
		/// get_ItemData and set_ItemData form an accessor pair that binds to the same DispId, 62,
		/// and holds one int per item index. The setter passes the index first and the new value
		/// second, as p1. Both ids must stay equal for the pair to reach the same native member.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(62)]
		int get_ItemData(int Index);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(62)]
		void set_ItemData(int Index, int p1);
		/// <summary>
		/// The MethodImpl flags sit on each accessor rather than on the property, because that
		/// attribute can only target methods and constructors.
		/// </summary>
		[DispId(63)]
		bool ThemedItems { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
		[DispId(64)]
		int TextLimit { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
	}
}
