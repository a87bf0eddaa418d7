/*
 * Declares dispatch methods on a command bar popup control for deleting, copying or cloning it,
 * focusing or executing it, reading its rectangle, resetting it and setting its icon size. Each
 * call is dispatched by its DispId.
 */
namespace XtremeCommandBars {
    using System;
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1910-D452-4856-BAA4-17E86BD08CBA")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface ICommandBarPopup {
        
        [DispId(16)]
        void Delete();
        
        /// <summary>
        /// Before is an optional VARIANT, and the copy placed on Bar comes back typed as
        /// CommandBarControl.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(20)]
        CommandBarControl Copy([In(), MarshalAs(UnmanagedType.Interface)] 
                    CommandBar Bar, 
                    [In(), MarshalAs(UnmanagedType.Struct), Optional()] 
                    object Before);
        
        [DispId(21)]
        void SetFocus();
        
        [DispId(22)]
        void Execute();
        
        /// <summary>
        /// All four edges come back through out parameters, so none of them is read on entry.
        /// </summary>
        [DispId(25)]
        void GetRect(out int Left, out int Top, out int Right, out int Bottom);
        
        [DispId(27)]
        void Reset();
        
        /// <summary>
        /// Recursive is an optional VARIANT rather than a bool, so the marshaler does not fix its
        /// type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(35)]
        CommandBarControl Clone([In(), MarshalAs(UnmanagedType.Struct), Optional()] 
                    object Recursive);
        
        [DispId(37)]
        void SetIconSize([In()] 
                    int cx, 
                    [In()] 
                    int cy);
    }
}
