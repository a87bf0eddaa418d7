/*
 * Declares the dispatch event interface that reports DrawItem. It hands the sink a device context,
 * the gallery and the item, the x, y, cx and cy values, and the Enabled, Selected, Pressed and
 * Checked flags.
 */
namespace XtremeCommandBars {
    using System;
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1910-7BE8-42EC-870C-8849F5540F14")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICommandBarGalleryItemsEvents {
        
        /// <summary>
        /// Handled is a VARIANT passed by reference in and out, so a value the sink stores in it
        /// returns to the event source, while hDC arrives as an OLE_HANDLE held in a 32-bit int.
        /// </summary>
        [DispId(1)]
        void DrawItem(
                    [In(), ComAliasName("stdole.OLE_HANDLE")] 
                    int hDC, 
                    [In(), MarshalAs(UnmanagedType.Interface)] 
                    CommandBarGallery Gallery, 
                    [In(), MarshalAs(UnmanagedType.Interface)] 
                    CommandBarGalleryItem Item, 
                    [In()] 
                    int x, 
                    [In()] 
                    int y, 
                    [In()] 
                    int cx, 
                    [In()] 
                    int cy, 
                    [In()] 
                    bool Enabled, 
                    [In()] 
                    bool Selected, 
                    [In()] 
                    bool Pressed, 
                    [In()] 
                    bool Checked, 
                    [In(), Out(), MarshalAs(UnmanagedType.Struct)] 
                    ref object Handled);
    }
}
