/*
 * Declares a dispatch interface that manages frame shadows keyed by window handle. Enabling a
 * shadow on a window returns its FrameShadow, which can later be checked, fetched or disabled by
 * that same handle. Other members set global outer and inner size, offset, color, transparency,
 * blending and clipping, or freeze updates. Handles travel as OLE_HANDLE in an int, and colors as
 * OLE_COLOR in a uint.
 */
namespace XtremeCommandBars {
    using System;
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1910-9BF8-4337-959A-4629C9286C7A")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IFrameShadowManager {
        
        /// <summary>
        /// xOffset, yOffset and Transparency carry C# defaults of 0, so a call such as
        /// EnableShadow(hWnd, color, 8, 2) sends 0 for all three.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(11)]
        FrameShadow EnableShadow([In(), ComAliasName("stdole.OLE_HANDLE")] 
                    int hWnd, 
                    [In(), ComAliasName("stdole.OLE_COLOR")] 
                    uint Color, 
                    [In()] 
                    int OuterSize, 
                    [In()] 
                    int InnerSize, 
                    [In()] 
                    int xOffset = 0, 
                    [In()] 
                    int yOffset = 0, 
                    [In()] 
                    short Transparency = 0);
        
        [DispId(12)]
        void DisableShadow([In(), ComAliasName("stdole.OLE_HANDLE")] 
                    int hWnd);
        
        /// <summary>
        /// These three calls take the same 32-bit handle given to EnableShadow, and that handle is
        /// their only key.
        /// </summary>
        [DispId(13)]
        bool IsShadowEnabled([In(), ComAliasName("stdole.OLE_HANDLE")] 
                    int hWnd);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(14)]
        FrameShadow GetShadow([In(), ComAliasName("stdole.OLE_HANDLE")] 
                    int hWnd);
        
        [DispId(15)]
        void FreezeUpdates([In()] 
                    bool freeze);
        
        [DispId(16)]
        void SetGlobalOuterSize([In()] 
                    int size);
        
        [DispId(17)]
        void SetGlobalInnerSize([In()] 
                    int size);
        
        [DispId(18)]
        void SetGlobalOffset([In(), ComAliasName("stdole.OLE_XSIZE_PIXELS")] 
                    int OffsetX, 
                    [In(), ComAliasName("stdole.OLE_YSIZE_PIXELS")] 
                    int OffsetY);
        
        [DispId(19)]
        void SetGlobalColor([In(), ComAliasName("stdole.OLE_COLOR")] 
                    uint Color);
        
        [DispId(20)]
        void SetGlobalTransparency([In()] 
                    short Transparency);
        
        /// <summary>
        /// Default and global blending use the same factors and positions VARIANT pair as
        /// IFrameShadow.SetBlendingOptions, but sit at separate DispIds 21 and 22.
        /// </summary>
        [DispId(21)]
        void SetDefaultBlendingOptions([In(), MarshalAs(UnmanagedType.Struct)] 
                    object factors, 
                    [In(), MarshalAs(UnmanagedType.Struct)] 
                    object positions);
        
        [DispId(22)]
        void SetGlobalBlendingOptions([In(), MarshalAs(UnmanagedType.Struct)] 
                    object factors, 
                    [In(), MarshalAs(UnmanagedType.Struct)] 
                    object positions);
        
        [DispId(25)]
        void SetGlobalClipOwner([In()] 
                    bool clip);
    }
}
