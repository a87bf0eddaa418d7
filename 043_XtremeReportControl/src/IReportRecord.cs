using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Runtime.InteropServices;

namespace XtremeReportControl
{
	/// <summary>
	/// One record is the ordered list of its items; item order must line up with column ItemIndex
	/// values.
	/// </summary>
	[Guid("C0DE1910-E975-4E69-BB3B-717CB0F3E5D5")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
   [TypeLibType(4096)]
   [ComImport()]
   public interface IReportRecord : IEnumerable
   {
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
		
		/// <summary>
		/// Value goes as a VARIANT (UnmanagedType.Struct), so any COM-compatible value type or null
		/// can be passed.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ReportRecordItem AddItem([In, MarshalAs(UnmanagedType.Struct)] object Value);
		
		[DispId(5)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void DeleteAll();
		
		/// <summary>
		/// Appends an item object already built by the caller instead of creating one from a value.
		/// </summary>
		[DispId(17)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
       void AddItemEx([MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item);
   }
}
