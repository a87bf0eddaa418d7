/*
 * Declares the dispatch interface for a data manager that binds records to a data source and adds,
 * updates, deletes and creates records or single items. Each method reports its outcome as a bool,
 * and every call goes through IDispatch by DispId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeReportControl
{
	[Guid("C0DE1910-27ED-44D7-970B-9F526E977C3C")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(4096)]
	[ComImport()]
	public interface IReportDataManager
	{
		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool DataBind();
		
		/// <summary>
		/// The parameter is named Record but typed ReportRecordItem; the type, not the name,
		/// decides what is marshalled.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool UpdateField([MarshalAs(UnmanagedType.Interface)] ReportRecordItem Record);
		
		[DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool UpdateRecord([MarshalAs(UnmanagedType.Interface)] ReportRecord Record);
		
		/// <summary>
		/// bAddToReport is the second argument passed by position; the bool crosses as a dispatch
		/// argument together with the record pointer.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool AddRecord([MarshalAs(UnmanagedType.Interface)] ReportRecord Record, bool bAddToReport);
		
		[DispId(6)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool DeleteRecord([MarshalAs(UnmanagedType.Interface)] ReportRecord Record);
		
		/// <summary>
		/// Returns a new ReportRecord as an interface pointer; the caller can fill it and then hand
		/// it to AddRecord.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ReportRecord CreateEmptyRecord();
		
		[DispId(8)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool UpdateRecordItem([MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item);
	}

}
