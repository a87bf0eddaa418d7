/*
 * Declares the collection of context menus for the command bars. It adds a menu by Id and caption,
 * looks one up by Id, adds an existing popup bar, deletes all menus, and enumerates them with
 * foreach through the new-enum id -4.
 */
namespace XtremeCommandBars {
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    [Guid("C0DE1910-9D11-4373-B444-BC1F646D2B4D")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICommandBarsContextMenus
         : IEnumerable {
        
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, " +
            "Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        new IEnumerator GetEnumerator();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        CommandBar Add([In()] 
                    int Id, 
                    [In(), MarshalAs(UnmanagedType.BStr)] 
                    string Caption);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(4)]
        CommandBar Find([In()] 
                    int Id);
        
        [DispId(5)]
        void DeleteAll();
        
        /// <summary>
        /// PopupBar is typed only as object and marshaled as an IDispatch pointer, so no CommandBar
        /// type is required at compile time.
        /// </summary>
        [DispId(6)]
        void AddPopup([In(), MarshalAs(UnmanagedType.IDispatch)] 
                    object PopupBar);
    }
}
