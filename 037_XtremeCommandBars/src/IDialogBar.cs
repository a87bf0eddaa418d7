/*
 * Declares dispatch methods on a dialog bar for enabling docking with XTPToolBarFlags, deleting
 * the bar, reading its window rectangle into four out parameters and setting its size from cx and
 * cy.
 */
namespace XtremeCommandBars {
    using System;
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1910-46A4-4F99-83D8-C6D3C2B390FC")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDialogBar {
        
        [DispId(8)]
        void EnableDocking(XTPToolBarFlags dwFlags);
        
        [DispId(14)]
        void Delete();
        
        [DispId(17)]
        void GetWindowRect(out int Left, out int Top, out int Right, out int Bottom);
        
        [DispId(104)]
        void SetSize(int cx, int cy);
    }
}
