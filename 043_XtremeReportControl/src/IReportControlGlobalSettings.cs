/*
 * Declares the hidden dispatch interface for process-wide report settings: a licence string,
 * shared icon and resource-image objects, heap and batch-allocation switches, and a factory for
 * PropExchange objects; each call is routed by DispId through IDispatch.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeReportControl
{
	/// <summary>
	/// TypeLibType 4112 is FDispatchable (4096) plus FHidden (16), so type-library browsers hide
	/// the interface but dispatch calls still reach it.
	/// </summary>
	[Guid("C0DE1910-09F5-4E50-A6E4-A8B5A193C8D1")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(4112)]
	[ComImport()]
	public interface IReportControlGlobalSettings
	{
		 /// <summary>
		 /// DispId 107 is far from the others, which run 1 to 6; calls follow the number, not the
		 /// position in this list.
		 /// </summary>
		 [DispId(107)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PropExchange CreatePropExchange();
		
		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool UseReportCustomHeap();
		
		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool UseBatchAllocation();
		
		[DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void FreeBatchExtraData();

		/// <summary>
		/// Licence text, set once per process before any control is created; Icons and
		/// ResourceImages are shared by all report controls of the process.
		/// </summary>
		[DispId(1)]
		string License { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }

		/// <summary>
		/// Icons has a setter as well as a getter, so a caller can swap in another
		/// ImageManagerIcons object; ResourceImages below is read-only.
		/// </summary>
		[DispId(5)]
		ImageManagerIcons Icons { [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Interface)] set; }

		[DispId(6)]
		ResourceImages ResourceImages { [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
	}
}
