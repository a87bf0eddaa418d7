/*
 * Declares the COM dispatch interface for configuring a tooltip: title and icon display, image
 * display, margins, and a query for balloon-style support. Each call is forwarded by DispId, with
 * the arguments passed in their declared order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuaroNix
{
    [Guid("C0DE1910-BFB7-4925-9BB5-D3A0DDA469AF")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IToolTipContext
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void ShowTitleAndDescription(bool ShowTitleAndDescription, XTPToolTipIcon IconTitle);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        bool IsBalloonStyleSupported();

        /// <summary>
        /// Dispatch arguments go by position, so the left, top, right, bottom order must be kept;
        /// swapping two names here would swap those margins on the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        void SetMargin(int left, int top, int right, int bottom);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void ShowImage(bool ShowImage, int ImageBase);
    }
}
