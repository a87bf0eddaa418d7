/*
 * Declares dispatch methods on a single frame shadow for freezing updates, showing, hiding,
 * updating its position and setting blending options.
 */
namespace XtremeCommandBars {
    using System;
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1910-87E4-460A-8491-32BD8DE3269C")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IFrameShadow {
        
        [DispId(10)]
        void FreezeUpdates([In()] 
                    bool freeze);
        
        [DispId(11)]
        void Show();
        
        [DispId(12)]
        void Hide();
        
        [DispId(13)]
        void UpdatePosition();
        
        /// <summary>
        /// Factors and positions are each passed as a VARIANT through object, so the C# signature
        /// places no type on them.
        /// </summary>
        [DispId(14)]
        void SetBlendingOptions([In(), MarshalAs(UnmanagedType.Struct)] 
                    object factors, 
                    [In(), MarshalAs(UnmanagedType.Struct)] 
                    object positions);
    }
}
