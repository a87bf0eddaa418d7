/*
 * Declares the late-bound COM dispatch interface through which the host reads and writes the flow
 * graph's drawing settings: colours, fonts, grid, connector style, node sizes and several
 * show-or-recalculate switches. Every member is a property with a getter and a setter whose body
 * lives in the COM object. The runtime turns each access into an IDispatch call keyed by the
 * member's DispId, so the DispId values decide which setting is touched, not the names or the
 * declaration order. Colours are plain uint values in OLE_COLOR form, and fonts are stdole StdFont
 * objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using stdole;

namespace QuaroNix
{
    /// <summary>
    /// The Guid and the IDispatch interface type must match the registered type library, because
    /// casting a COM object to this interface queries for exactly this Guid and fails with
    /// InvalidCastException if the object does not support it.
    /// </summary>
    [Guid("C0DE1910-013D-41B7-989A-84351D102811")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface FlowGraphPaintManager
    {
        /// <summary>
        /// OLE_COLOR keeps red in the low byte, then green, then blue, so pure red is 0x000000FF
        /// and pure blue is 0x00FF0000. A value with the top bit set, 0x80000000 plus an index,
        /// names a system colour instead of an RGB triple.
        /// </summary>
        [DispId(1)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackColor { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] set; }

        [DispId(2)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint ForeColor { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)] set; }

        [ComAliasName("stdole.OLE_COLOR")]
        [DispId(3)]
        uint SelectionColor { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] set; }

        /// <summary>
        /// DispId -512 is the standard stock Font dispatch id; it is distinct from CaptionFont
        /// under DispId 7, so setting one never reaches the other's member.
        /// </summary>
        [DispId(-512)]
        StdFont Font { [MethodImpl(MethodImplOptions.InternalCall)][DispId(-512)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(-512)] set; }

        [DispId(4)]
        bool ShowGrid { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)] set; }

        [DispId(5)]
        FlowGraphConnectorType ConnectorType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)] set; }

        [DispId(6)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint NodeBackgroundColor { [MethodImpl(MethodImplOptions.InternalCall)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(6)] set; }

        [DispId(7)]
        StdFont CaptionFont { [MethodImpl(MethodImplOptions.InternalCall)][DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(7)] set; }

        [DispId(8)]
        int NodeFrameSize { [MethodImpl(MethodImplOptions.InternalCall)][DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(8)] set; }

        [DispId(9)]
        int PointTextMargin { [MethodImpl(MethodImplOptions.InternalCall)][DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(9)] set; }

        [DispId(10)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint ConnectionColor { [MethodImpl(MethodImplOptions.InternalCall)][DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(10)] set; }

        [DispId(12)]
        int EllipseSize { [MethodImpl(MethodImplOptions.InternalCall)][DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(12)] set; }

        [DispId(13)]
        bool ShowNodeGroupsAlways { [MethodImpl(MethodImplOptions.InternalCall)][DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(13)] set; }

        [DispId(14)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint GridColor { [MethodImpl(MethodImplOptions.InternalCall)][DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(14)] set; }

        [DispId(15)]
        bool ShowConnectionPointsAlways { [MethodImpl(MethodImplOptions.InternalCall)][DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(15)] set; }

        [DispId(16)]
        bool RecalculateConnectionsLayoutWhenNeeded { [MethodImpl(MethodImplOptions.InternalCall)][DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(16)] set; }

        [DispId(17)]
        bool ChangeNodeColorWhenSelected { [MethodImpl(MethodImplOptions.InternalCall)][DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(17)] set; }
    }
}
