/*
 * Declares the dispatch interface for a hyperlink collection: links are added by a start position
 * and a length, removed one at a time or all at once, and enumerated by foreach through
 * DISPID_NEWENUM.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Runtime.InteropServices;

namespace XtremeReportControl
{
	[Guid("C0DE1910-0C85-41DD-8A5B-DDF486AF03F8")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(4096)]
	[ComImport()]
	public interface IReportHyperlinks : IEnumerable
	{
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
		
		/// <summary>
		/// Only the two ints are marshalled; nothing on the .NET side checks HyperTextBegin or
		/// HyperTextLen against any text before the call.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
		ReportHyperlink AddHyperlink(int HyperTextBegin, int HyperTextLen);
		
		/// <summary>
		/// Remove takes a position in the collection, while AddHyperlink takes positions in the
		/// text; the two kinds of number must not be confused.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void Remove(int Index);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void RemoveAll();
	}
}
