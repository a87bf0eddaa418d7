/*
 * Declares the dispatch interface for the editing settings of a record item. It offers combo,
 * expand and spin buttons that can be added and then fetched by index, the list of constraint
 * choices, and switches such as editability, edit style, maximum length and selection of text on
 * edit. Every call goes through IDispatch by DispId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeReportControl
{
	[Guid("C0DE1910-78A4-42D6-AE6A-362F90DA6A70")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(4096)]
	[ComImport()]
	public interface IReportRecordItemEditOptions
	{
		
		/// <summary>
		/// bInside defaults to false in C#, so AddComboButton() sends false; the spin and expand
		/// button methods follow the same pattern.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ReportInplaceButton AddComboButton([In] bool bInside = false);
		
		[DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ReportInplaceButton AddExpandButton([In] bool bInside = false);
		
		[DispId(9)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void RemoveButtons();
		
		/// <summary>
		/// GetInplaceButton takes an index into the buttons added by the Add*Button methods;
		/// RemoveButtons, under DispId 9, removes them.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ReportInplaceButton GetInplaceButton(int nIndex);
		
		[DispId(12)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ReportInplaceButton AddSpinButton([In] bool bInside = false);
		/// <summary>
		/// Constraints is read-only: callers change the list through its own Add and DeleteAll
		/// rather than by replacing the object.
		/// </summary>
		[DispId(1)]
		ReportRecordItemConstraints Constraints { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// ConstraintEdit lets the user type a value outside the Constraints list; SelectTextOnEdit
		/// selects the text when the editor opens.
		/// </summary>
		[DispId(2)]
		bool AllowEdit { [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
		[DispId(5)]
		bool ConstraintEdit { [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// EditControlStyle crosses as the XTPReportEditStyle enum's underlying integer value.
		/// </summary>
		[DispId(6)]
		XTPReportEditStyle EditControlStyle { [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// MaxLength is a plain int that reaches the COM side unchanged; nothing on the .NET side
		/// checks its range.
		/// </summary>
		[DispId(7)]
		int MaxLength { [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
		[DispId(8)]
		bool SelectTextOnEdit { [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }

	}
}
