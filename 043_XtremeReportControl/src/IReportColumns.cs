/*
 * Declares the dispatch interface through which .NET code works with a COM collection of report
 * columns. Every call goes out through IDispatch::Invoke under the DispId on the member, so the
 * DispIds, not the member names or their order, decide what the COM side runs. Captions cross as
 * BSTRs and columns come back as interface pointers. The DispId -4 member lets foreach walk the
 * collection.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeReportControl
{
	
	/// <summary>
	/// ComImport with this Guid binds the interface to the COM one, so the Guid must not change;
	/// TypeLibType 4096 is TypeLibTypeFlags.FDispatchable.
	/// </summary>
	[Guid("C0DE1910-3BC3-43C8-89D2-C02FAFA07DA5")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(4096)]
	[ComImport()]
	public interface IReportColumns : IEnumerable
	{
		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ReportColumn Add([In] int ItemIndex, [In, MarshalAs(UnmanagedType.BStr)] string Caption, [In] int Width, [In] bool Resizable);
		/// <summary>
		/// Takes Add's arguments plus InternalName between Caption and Width; dispatch passes
		/// arguments by position, so reordering the parameters would shift every value after
		/// Caption.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ReportColumn AddEx([In] int ItemIndex, [In, MarshalAs(UnmanagedType.BStr)] string Caption, [In, MarshalAs(UnmanagedType.BStr)] string InternalName, [In] int Width, [In] bool Resizable);
		[DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ReportColumn Find([In] int ItemIndex);
		[DispId(5)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void DeleteAll();
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM: the custom marshaler wraps the returned IEnumVARIANT as an
        /// IEnumerator, and new hides IEnumerable.GetEnumerator so foreach calls this member.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Index is a position in the collection (DispId 0, the default member); get_X(Index) reads the
        /// same item by the accessor name the project also uses.
        /// </summary>
        [DispId(0)]
        ReportColumn this[int Index] { [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Goes out under DispId 1, a different dispatch member from the indexer, which uses DispId
        /// 0.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ReportColumn get_Column(int Index);
        [DispId(6)]
        int Count { [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }

	}
}
