/*
 * Declares the COM class that implements IToolTipContext. Creating it with new makes the runtime
 * create the COM object by this class Guid, and that object carries out each extern method. The
 * DispIds here repeat those of IToolTipContext (2, 6, 7 and 8) and must be kept in step with them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuaroNix
{
    [Guid("C0DE1910-8C00-4F05-AF87-9F05BCB55475")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class ToolTipContextClass : IToolTipContext, ToolTipContext
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void ShowTitleAndDescription(bool ShowTitleAndDescription, XTPToolTipIcon IconTitle);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool IsBalloonStyleSupported();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void SetMargin(int left, int top, int right, int bottom);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowImage(bool ShowImage, int ImageBase);
    }
}
