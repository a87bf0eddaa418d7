/*
 * Defines a managed delegate whose parameters match ICommandBarGalleryItemsEvents.DrawItem one for
 * one, including the by-reference Handled VARIANT, so a handler of this type receives that event's
 * arguments unchanged.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComVisible(false) keeps this delegate type from being exposed to COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void ICommandBarGalleryItemsEvents_DrawItemEventHandler(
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
