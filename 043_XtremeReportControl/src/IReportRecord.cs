/*
 * Declares the dispatch interface for one report record: it holds a list of items reached by
 * position, child records, a free-form tag, preview text and visibility and expansion state.
 * foreach over a record walks its items through DISPID_NEWENUM, and the indexer reads the same
 * list by DispId 0. Items are added either from a raw value or as ready-made item objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Runtime.InteropServices;

namespace XtremeReportControl
{
	/// <summary>
	/// TypeLibType 4096 is FDispatchable; the Guid ties this declaration to the COM interface and
	/// must stay as it is.
	/// </summary>
	[Guid("C0DE1910-E975-4E69-BB3B-717CB0F3E5D5")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
   [TypeLibType(4096)]
   [ComImport()]
   public interface IReportRecord : IEnumerable
   {
		/// <summary>
		/// DispId -4 returns an IEnumVARIANT that the custom marshaler turns into an IEnumerator;
		/// new hides the inherited IEnumerable.GetEnumerator.
		/// </summary>
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
		
		/// <summary>
		/// Value crosses as a VARIANT and is marked Optional: a C# caller may leave it out, and the
		/// call then passes Type.Missing.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ReportRecordItem AddItem([In, Optional, MarshalAs(UnmanagedType.Struct)] object Value);
		
		[DispId(5)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void DeleteAll();
		
		/// <summary>
		/// AddItemEx takes an existing item object and returns nothing, unlike AddItem, which takes
		/// a value and returns the new item.
		/// </summary>
		[DispId(17)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
       void AddItemEx([MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item);
        /// <summary>
        /// Indexing the record (DispId 0) returns its item at that position; Childs holds the child records.
        /// </summary>
        [DispId(0)]
        ReportRecordItem this[int Index] { [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Index is read-only under DispId 1, distinct from the indexer's DispId 0; ItemCount,
        /// under DispId 3, gives the number of items.
        /// </summary>
        [DispId(1)]
        int Index { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
        [DispId(3)]
        int ItemCount { [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
        [DispId(4)]
        ReportRecords Childs { [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Tag is a VARIANT, so it accepts any .NET value that marshals to a VARIANT and returns it
        /// as object.
        /// </summary>
        [DispId(6)]
        object Tag { [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(7)]
        string PreviewText { [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(8)]
        bool Visible { [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(9)]
        bool Expanded { [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// ParentRecord is read-only; together with Childs it lets a caller walk the record tree in
        /// both directions.
        /// </summary>
        [DispId(10)]
        ReportRecord ParentRecord { [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// HasChildren is a method under DispId 11, not a property, so it must be called with
        /// parentheses.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool HasChildren();

   }
}
