/*
 * Declares the COM dispatch object that moves settings between the control and a store. CreateAs
 * methods set it up over XML, registry or binary file storage; Exchange methods carry named
 * values; and GetSection opens nested sections. Instances come from CreatePropExchange on the
 * global settings object. Its Loading and Valid properties are read-only views of state held
 * entirely in the COM object.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuaroNix
{
    /// <summary>
    /// DefaultMember together with DispId 0 makes Value the default property, so late-bound code
    /// may leave out its name.
    /// </summary>
    [DefaultMember("Value")]
    [Guid("C0DE1910-1659-4A68-B826-DAFCAB16E824")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface PropExchange
    {
        [DispId(0)]
        object Value { [DispId(0)][MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0)][MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(11)]
        string Encoding { [DispId(11)][MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11)][MethodImpl(MethodImplOptions.InternalCall)] set; }

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        bool CreateAsXML(bool Loading, [MarshalAs(UnmanagedType.BStr)] string Section);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool CreateAsRegistry(bool Loading, [MarshalAs(UnmanagedType.BStr)] string Section);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool CreateAsBinaryFile(bool Loading, [MarshalAs(UnmanagedType.BStr)] string Path);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool LoadFromFile([MarshalAs(UnmanagedType.BStr)] string Path);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        void SaveToFile([MarshalAs(UnmanagedType.BStr)] string Path);

        /// <summary>
        /// GetSection returns another PropExchange, so sections nest, and each nested object offers
        /// the same members.
        /// </summary>
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        PropExchange GetSection([MarshalAs(UnmanagedType.BStr)] string Section);

        /// <summary>
        /// Value is passed by reference as a BSTR, so after the call the caller's variable holds
        /// whatever string the COM object left there; DefaultValue is a separate in-only argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void ExchangeString([MarshalAs(UnmanagedType.BStr)] string PropName, [MarshalAs(UnmanagedType.BStr)] ref string Value, [MarshalAs(UnmanagedType.BStr)] string DefaultValue);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ExchangeInt([MarshalAs(UnmanagedType.BStr)] string PropName, ref int Value, int DefaultValue);

        [DispId(12)]
        bool Loading { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][DispId(12)] get; }

        [DispId(13)]
        bool Valid { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][DispId(13)] get; }

        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EmptySection();
    }
}
