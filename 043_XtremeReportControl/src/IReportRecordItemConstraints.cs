/*
 * Declares the dispatch interface for the list of choices of an item editor. Each constraint is a
 * caption paired with an int of data. The list can be emptied with DeleteAll, counted, and
 * enumerated by foreach through DISPID_NEWENUM.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Runtime.InteropServices;

namespace XtremeReportControl
{
	[Guid("C0DE1910-F19C-4651-93B4-BDFE02B0E15C")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(4096)]
	[ComImport()]
	public interface IReportRecordItemConstraints : IEnumerable
	{
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
		
		/// <summary>
		/// Add returns nothing, so the new constraint can only be reached afterwards by
		/// enumeration.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void Add([MarshalAs(UnmanagedType.BStr)] string Caption, int Data);
		
		[DispId(5)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void DeleteAll();
        /// <summary>
        /// Count is read-only under DispId 1, while Add uses 2 and DeleteAll uses 5; calls are
        /// routed by those numbers.
        /// </summary>
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }

	}
}
