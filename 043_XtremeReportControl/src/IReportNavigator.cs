/*
 * Declares the dispatch interface that moves the focus around the report grid by row, page, column
 * or explicit index, and opens the in-place editor. Most move methods take two optional flags,
 * SelectBlock and IgnoreSelection, and each call goes to the COM side by DispId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeReportControl
{
	[Guid("C0DE1910-E540-4F68-8B20-DDC0E2FE8FA4")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(4096)]
	[ComImport()]
	public interface IReportNavigator
	{
		/// <summary>
		/// The "= false" defaults are C# optional parameters: the compiler writes false into each
		/// call site that leaves them out, so changing a default has no effect until the callers
		/// are recompiled.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MoveUp([In] bool SelectBlock = false, [In] bool IgnoreSelection = false);
		
		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MoveDown([In] bool SelectBlock = false, [In] bool IgnoreSelection = false);
		
		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MovePageUp([In] bool SelectBlock = false, [In] bool IgnoreSelection = false);
		
		[DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MovePageDown([In] bool SelectBlock = false, [In] bool IgnoreSelection = false);
		
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MoveFirstRow([In] bool SelectBlock = false, [In] bool IgnoreSelection = false);
		
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MoveLastRow([In] bool SelectBlock = false, [In] bool IgnoreSelection = false);
		
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MoveLeft([In] bool SelectBlock = false, [In] bool IgnoreSelection = false);
		
		[DispId(8)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MoveRight([In] bool SelectBlock = false, [In] bool IgnoreSelection = false);
		
		/// <summary>
		/// BeginEdit, MoveFirstColumn, MoveLastColumn, MoveFirstVisibleRow and MoveLastVisibleRow
		/// take no arguments, so they cannot extend the selection the way the flagged moves can.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void BeginEdit();
		
		[DispId(10)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MoveFirstColumn();
		
		[DispId(11)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MoveLastColumn();
		
		/// <summary>
		/// RowIndex comes first and has no default, so a call such as MoveToRow(5) sends 5, false,
		/// false.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MoveToRow(int RowIndex, [In] bool SelectBlock = false, [In] bool IgnoreSelection = false);
		
		/// <summary>
		/// MoveToColumn takes ClearIfNonFocusable as its only optional flag instead of the
		/// SelectBlock and IgnoreSelection pair.
		/// </summary>
		[DispId(13)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MoveToColumn(int ColumnIndex, [In] bool ClearIfNonFocusable = false);
		
		[DispId(14)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MoveFirstVisibleRow();
		
		[DispId(15)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MoveLastVisibleRow();
	}
}
