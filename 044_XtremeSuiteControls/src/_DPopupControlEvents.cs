/*
 * Declares the popup control's dispatch-only event interface, with three events: state changes,
 * item clicks and ReCreated, each bound by DispId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeSuiteControls
{
	[Guid("C0DE1910-7787-44CF-AD0F-59D3D2737E5E")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[ComImport]
    public interface _DPopupControlEvents
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		void StateChanged();

		/// <summary>
		/// The clicked item is delivered as a PopupControlItem interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		void ItemClick([MarshalAs(UnmanagedType.Interface)] PopupControlItem Item);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(10001000)]
		void ReCreated();

	}
}
