/*
 * Declares an enumerable dispatch collection of frame shadows whose only member is the restricted
 * new-enum method at DispId -4. The custom marshaler wraps the component's enumerator as an
 * IEnumerator, so managed code reads the shadows with foreach.
 */
namespace XtremeCommandBars {
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    [Guid("C0DE1910-F2DA-4617-AD07-FE7F08C16C0B")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IFrameShadows
         : IEnumerable {
        
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, " +
            "Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        new IEnumerator GetEnumerator();
    }
}
