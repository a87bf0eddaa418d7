/*
 * Declares the dispatch interface for a single cell of a record. It carries a VARIANT value and
 * display settings such as caption, icon, tooltip, colours, bold, grouping and sort priorities. It
 * also links back to its record and forward to edit options and item controls, and every get and
 * set goes to the COM side through IDispatch by DispId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeReportControl
{
	[Guid("C0DE1910-E015-4F87-885D-DE3326A63BEA")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(4096)]
	[ComImport()]
	public interface IReportRecordItem
	{
		/// <summary>
		/// CreateEditOptions is a separate call from the read-only EditOptions property below under
		/// DispId 14; the interface gives no way to assign edit options directly.
		/// </summary>
		[DispId(18)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void CreateEditOptions();
		/// <summary>
		/// Value is a VARIANT; ForeColor and BackColor are OLE_COLOR values (0x00BBGGRR).
		/// </summary>
		[DispId(1)]
		object Value { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
		/// <summary>
		/// Caption and Value are separate members, DispId 2 and DispId 1, so setting one does not
		/// assign the other from the .NET side.
		/// </summary>
		[DispId(2)]
		string Caption { [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(3)]
		int Icon { [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
		[DispId(4)]
		object Tag { [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
		[DispId(5)]
		string Tooltip { [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// GroupPriority and SortPriority, under DispId 16, are plain ints passed through
		/// unchanged; nothing on the .NET side checks their range.
		/// </summary>
		[DispId(6)]
		int GroupPriority { [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
		[DispId(7)]
		string GroupCaption { [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(8)]
		bool Editable { [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// Declared as uint, so a colour from ColorTranslator.ToOle, which returns int, needs a
		/// cast: ToOle(Color.Red) gives 255, or 0x000000FF, and is stored as (uint)255.
		/// ComAliasName only records the type-library alias and does not change marshalling.
		/// </summary>
		[DispId(9)] [ComAliasName("stdole.OLE_COLOR")]
		uint ForeColor { [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
		[DispId(10)] [ComAliasName("stdole.OLE_COLOR")]
		uint BackColor { [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
		[DispId(11)]
		bool Bold { [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// Index is read-only, so code cannot move an item by assigning it.
		/// </summary>
		[DispId(12)]
		int Index { [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// Record is read-only and returns the owning record as an interface pointer, giving a path
		/// from an item back up to its record.
		/// </summary>
		[DispId(13)]
		ReportRecord Record { [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// EditOptions is read-only; CreateEditOptions, DispId 18 above, is the only member here
		/// that makes the object rather than reading it.
		/// </summary>
		[DispId(14)]
		ReportRecordItemEditOptions EditOptions { [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// ItemControls returns the collection to which AddButton adds buttons inside the cell.
		/// </summary>
		[DispId(15)]
		ReportItemControls ItemControls { [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(16)]
		int SortPriority { [DispId(16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }

	}
}
