/*
 * Declares the dispatch interface behind the color manager class. Calls go through IDispatch by
 * DispId, so DispIds 1 and 2 must match the ones the object itself uses.
 */
namespace XtremeTaskPanel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("C0DE1910-DE43-4B56-BCEB-E14B825CF245"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IColorManager
    {
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetColor(XTPColorManagerColor Index, [ComAliasName("stdole.OLE_COLOR")] uint Color);
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        XTPCurrentSystemTheme GetCurrentSystemTheme();
    }
}
