/*
 * Declares dispatch methods for command bar options covering toolbar icon sizes, popup icon sizes,
 * hidden command ids and DPI scaling choices. Setting and reading are separate calls. A size set
 * with SetIconSize(true, 32, 32) is read back through GetIconWidth(true) and GetIconHeight(true),
 * using the same LargeIcons flag.
 */
namespace XtremeCommandBars {
    using System;
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1910-48B2-4CCF-B8D7-CFD6A679F837")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface ICommandBarsOptions {
        
        [DispId(9)]
        void SetIconSize([In()] 
                    bool LargeIcons, 
                    [In()] 
                    int cx, 
                    [In()] 
                    int cy);
        
        [DispId(43)]
        int GetIconWidth([In()] 
                    bool LargeIcons);
        
        [DispId(44)]
        int GetIconHeight([In()] 
                    bool LargeIcons);
        
        [DispId(10)]
        void AddHiddenCommand([In()] 
                    int Command);
        
        /// <summary>
        /// Popup icon size takes no LargeIcons flag, so a single width and height pair is set here
        /// and read back through GetPopupIconWidth and GetPopupIconHeight.
        /// </summary>
        [DispId(18)]
        void SetPopupIconSize([In()] 
                    int cx, 
                    [In()] 
                    int cy);
        
        [DispId(41)]
        int GetPopupIconWidth();
        
        [DispId(42)]
        int GetPopupIconHeight();
        
        [DispId(36)]
        void RemoveHiddenCommands();
        
        /// <summary>
        /// The two scaling choices are passed as separate flags, while IsDPIScallingEnabled returns
        /// a single bool.
        /// </summary>
        [DispId(39)]
        void SetDPIScallingOptions([In()] 
                    bool bScaleGalleryItems, 
                    [In()] 
                    bool bScaleToolbarIcons);
        
        [DispId(40)]
        bool IsDPIScallingEnabled();
    }
}
