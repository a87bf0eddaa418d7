/*
 * Declares a customize-options dispatch method that adds a page at index nIndex, given a window
 * handle passed as a 32-bit OLE_HANDLE and a caption marshaled as a BSTR.
 */
namespace XtremeCommandBars {
    using System;
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1910-D3DB-49F4-AC22-14AA249772CB")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface ICustomizeOptions {
        
        [DispId(13)]
        void AddPage(int nIndex, [ComAliasName("stdole.OLE_HANDLE")] int hWnd, [MarshalAs(UnmanagedType.BStr)] string Caption);
    }
}
