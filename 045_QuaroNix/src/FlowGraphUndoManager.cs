/*
 * Declares the COM dispatch interface for the graph's undo history: two actions, two read-only
 * flags, a call to clear the history and a pair of calls to bracket a group. The history itself
 * lives in the COM object, and each member only forwards to it by DispId, so these DispIds must
 * match the type library exactly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuaroNix
{
    [Guid("C0DE1910-D2FC-4930-8B4A-A24F6AB6750A")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface FlowGraphUndoManager
    {
        [DispId(1000)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Undo();

        [DispId(1001)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Redo();

        [DispId(1002)]
        bool CanUndo { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][DispId(1002)] get; }

        [DispId(1003)]
        bool CanRedo { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][DispId(1003)] get; }

        [DispId(1004)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Clear();

        /// <summary>
        /// Nothing on the managed side ties StartGroup to a later EndGroup; any pairing is left to
        /// the caller and to the COM object.
        /// </summary>
        [DispId(1015)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void StartGroup();

        [DispId(1016)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EndGroup();
    }
}
