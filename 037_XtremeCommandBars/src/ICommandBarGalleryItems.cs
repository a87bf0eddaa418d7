/*
 * Declares a COM dispatch interface for a gallery's item collection, used to add captioned items,
 * labels and separators, enumerate the items and delete them. Each call goes through IDispatch by
 * the DispId on its member. Those numbers must match the native component, and the member order in
 * this declaration does not matter.
 */
namespace XtremeCommandBars {
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    [Guid("C0DE1910-0AFA-4EC8-A49E-4DC7671C4AC7")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICommandBarGalleryItems
         : IEnumerable {
        
        /// <summary>
        /// Takes a numeric Id and a caption marshaled as a BSTR, and returns the new item as a
        /// CommandBarGalleryItem interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1)]
        CommandBarGalleryItem AddItem([In()] 
                    int Id, 
                    [In(), MarshalAs(UnmanagedType.BStr)] 
                    string Caption);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        CommandBarGalleryItem AddLabel(
                    [In(), MarshalAs(UnmanagedType.BStr)] 
                    string Caption);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(4)]
        CommandBarGalleryItem AddSeparator();

        /// <summary>
        /// DispId -4 is the standard new-enum id, and the custom marshaler wraps the returned COM
        /// enumerator as an IEnumerator so that foreach works over the items.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, " +
            "Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        new IEnumerator GetEnumerator();
        
        [DispId(5)]
        void DeleteAll();
        
        [DispId(10)]
        void DeleteAt([In()] 
                    int Index);
    }
}
