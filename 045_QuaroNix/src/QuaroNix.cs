/*
 * Declares the managed side of a COM dispatch control. It has three parts: an outgoing event
 * interface that the control calls on its listeners, an incoming interface through which managed
 * code drives the control, and one delegate matching each event. Both interfaces are ComImport
 * with InterfaceIsIDispatch, so they have no managed bodies and each call is routed by DispId
 * through IDispatch rather than by vtable slot. A _DFlowGraph reference comes from casting the
 * control's COM object, and events arrive on an object that implements _DFlowGraphEvents.
 * FlowGraphNode, FlowGraphConnection and the other FlowGraph types appear only as parameters or
 * results marshaled as COM interface pointers.
 */
namespace QuaroNix
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    using System.Security;
    using System.Security.Permissions;
    
    
    /// <summary>
    /// Source dispinterface: the control invokes these members on a listener by DispId. Renaming or
    /// reordering members does not change binding, but each DispId must equal the one the control
    /// fires; changing one means the listener no longer receives that event.
    /// </summary>
    [ComImport()]
    [TypeLibType(((short)(4096)))]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("C0DE1910-2BFB-472D-838F-319731206C8F")]
    public interface _DFlowGraphEvents
    {
        /// <summary>
        /// The negative DispIds on the mouse and double-click events are the standard OLE
        /// stock-event identifiers rather than control-specific numbers. Button and Shift arrive as
        /// 16-bit shorts and x and y as 32-bit ints, in the declared order.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-606)]
        void MouseMove([In()] short Button, [In()] short Shift, [In()] int x, [In()] int y);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-605)]
        void MouseDown([In()] short Button, [In()] short Shift, [In()] int x, [In()] int y);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-607)]
        void MouseUp([In()] short Button, [In()] short Shift, [In()] int x, [In()] int y);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-601)]
        void DblClick();
        
        /// <summary>
        /// Action is a plain int with no enum type, so a handler has to interpret the value itself;
        /// the connection arrives as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        void ConnectionChanged([In(), MarshalAs(UnmanagedType.Interface)] FlowGraphConnection Connection, [In()] int Action);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        void SelectionChanged();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        void PageZoomLevelChanged();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        void PageScrollOffsetChanged();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        void NodeLocationChanged([In(), MarshalAs(UnmanagedType.Interface)] FlowGraphNode Node);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        void ActivePageChanged();
        
        /// <summary>
        /// NewString and Cancel are passed by reference, so whatever the handler assigns to them is
        /// handed back to the control when the call returns. NewString crosses as a BSTR in both
        /// directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        void EndLabelEdit([In(), MarshalAs(UnmanagedType.Interface)] FlowGraphElement Item, [MarshalAs(UnmanagedType.BStr)] ref string NewString, ref bool Cancel);
        
        /// <summary>
        /// Cancel is by reference, so a handler can write true before returning to report a veto
        /// back to the control. Both the connection and the input connection point arrive as
        /// interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(17)]
        void ConnectionChanging([In(), MarshalAs(UnmanagedType.Interface)] FlowGraphConnection Connection, [In(), MarshalAs(UnmanagedType.Interface)] FlowGraphConnectionPoint InputConnectionPoint, ref bool Cancel);
        
        /// <summary>
        /// Effect is by reference so the handler can report a drop effect back. x and y are tagged
        /// as pixel coordinates through their stdole aliases, and State is an extra short that
        /// OLEDragDrop does not receive.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(300)]
        void OLEDragOver([In(), MarshalAs(UnmanagedType.Interface)] DataObject Data, ref int Effect, [In()] short Button, [In()] short Shift, [In(), ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [In(), ComAliasName("stdole.OLE_YPOS_PIXELS")] int y, [In()] short State);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(301)]
        void OLEDragDrop([In(), MarshalAs(UnmanagedType.Interface)] DataObject Data, ref int Effect, [In()] short Button, [In()] short Shift, [In(), ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [In(), ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        
        /// <summary>
        /// Takes no arguments, so a listener learns only that the event happened. Like
        /// ReCreateReparented on _DFlowGraph, it uses a DispId in the ten-million range, far from
        /// the small numbers used by the other members.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10001000)]
        void ReCreated();
    }
    
    /// <summary>
    /// Incoming dispinterface for driving the control. Methods and properties are invoked by
    /// DispId, so member order is irrelevant, but each DispId must match the control's own. Its
    /// TypeLibType flags differ from those on _DFlowGraphEvents.
    /// </summary>
    [ComImport()]
    [TypeLibType(((short)(4112)))]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("C0DE1910-9E29-4AF0-9085-948D597F38E0")]
    public interface _DFlowGraph
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reposition();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void RedrawControl();
        
        /// <summary>
        /// Arguments are passed positionally in the IDispatch call, so MinZoom must precede MaxZoom
        /// exactly as declared.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void SetZoomRange([In()] double MinZoom, [In()] double MaxZoom);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        void SelectAll();
        
        /// <summary>
        /// DispIds 10 through 16 also appear on _DFlowGraphEvents with different meanings. Each
        /// dispinterface has its own DispId space, so the overlap causes no clash.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        void RenameNode([In(), MarshalAs(UnmanagedType.Interface)] FlowGraphNode Node);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        void DoPropExchange([In(), MarshalAs(UnmanagedType.Interface)] PropExchange pPX);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        void Arrange();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        void ZoomToSelection();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        void ZoomFitToWindow();
        
        /// <summary>
        /// The rectangle is given as four edge coordinates (left, top, right, bottom), not as an
        /// origin plus a size.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        void ZoomToRect([In()] int left, [In()] int top, [In()] int right, [In()] int bottom, [In()] bool Animate);
        
        /// <summary>
        /// Takes pixel coordinates, as the stdole aliases mark, and returns the element found there
        /// as a FlowGraphElement interface. What comes back when nothing is hit is decided by the
        /// control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.Interface)]
        FlowGraphElement HitTest([In(), ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [In(), ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(35)]
        void RenameConnectionPoint([In(), MarshalAs(UnmanagedType.Interface)] FlowGraphConnectionPoint ConnectionPoint);
        
        /// <summary>
        /// The print view comes back only as a raw IUnknown wrapped in object, so callers must cast
        /// it to the COM interface they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(150)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreatePrintView();
        
        /// <summary>
        /// FileName is sent to the control as a BSTR, and the bool result is the control's own
        /// report of the outcome.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(151)]
        bool SaveToFile([In(), MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        void AboutBox();

        /// <summary>
        /// Each property repeats its DispId on the property and on each accessor, and the runtime
        /// supplies the accessor bodies: a get becomes a property-get invocation and a set becomes
        /// a property-put. The window handle is exposed as a 32-bit int under the OLE_HANDLE alias,
        /// so callers who need an IntPtr must convert it.
        /// </summary>
        [DispId(-515)]
        [ComAliasName("stdole.OLE_HANDLE")]
        int hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] set; }

        /// <summary>
        /// Both accessors carry MarshalAs(Interface), so the page crosses as an interface pointer
        /// whether it is read or assigned.
        /// </summary>
        [DispId(2)]
        FlowGraphPage ActivePage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] [param: MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(32)]
        bool AllowMoveNodes { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(32)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(32)] set; }

        [DispId(33)]
        FlowGraphResize AllowResizeNodes { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(33)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(33)] set; }

        [DispId(34)]
        bool AllowModifyConnections { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(34)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(34)] set; }

        [DispId(36)]
        FlowGraphSmoothingMode SmoothingMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(36)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(36)] set; }

        [DispId(49)]
        bool EnableMarkup { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(49)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(49)] set; }

        [DispId(240)]
        int ScrollBarAppearance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(240)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(240)] set; }

        [DispId(42)]
        OLEDropConstants OLEDropMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(42)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(42)] set; }

        /// <summary>
        /// Settable like the other flags above it, but its DispId sits in the same ten-million
        /// range as the ReCreated event.
        /// </summary>
        [DispId(10002000)]
        bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

        /// <summary>
        /// From here to the end of the interface the properties have only getters. Pages,
        /// ToolTipContext, UndoManager, PaintManager, Images and History can be read through the
        /// control but not replaced from managed code.
        /// </summary>
        [DispId(1)]
        FlowGraphPages Pages { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(29)]
        ToolTipContext ToolTipContext { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(29)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(5)]
        FlowGraphUndoManager UndoManager { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(7)]
        FlowGraphPaintManager PaintManager { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(30)]
        FlowGraphImages Images { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(30)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(31)]
        FlowGraphPageHistory History { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(31)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    
    /// <summary>
    /// Each _DFlowGraphEvents member has one delegate with the same parameter list and marshaling
    /// attributes, so arguments received by an event sink can be passed to it unchanged.
    /// ComVisible(false) keeps these delegate types out of what COM sees.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFlowGraphEvents_MouseMoveEventHandler([In()] short Button, [In()] short Shift, [In()] int x, [In()] int y);
    
    [ComVisible(false)]
    public delegate void _DFlowGraphEvents_MouseDownEventHandler([In()] short Button, [In()] short Shift, [In()] int x, [In()] int y);
    
    [ComVisible(false)]
    public delegate void _DFlowGraphEvents_MouseUpEventHandler([In()] short Button, [In()] short Shift, [In()] int x, [In()] int y);
    
    [ComVisible(false)]
    public delegate void _DFlowGraphEvents_DblClickEventHandler();
    
    /// <summary>
    /// Mirrors ConnectionChanged, including its untyped int Action.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFlowGraphEvents_ConnectionChangedEventHandler([In(), MarshalAs(UnmanagedType.Interface)] FlowGraphConnection Connection, [In()] int Action);
    
    [ComVisible(false)]
    public delegate void _DFlowGraphEvents_SelectionChangedEventHandler();
    
    [ComVisible(false)]
    public delegate void _DFlowGraphEvents_PageZoomLevelChangedEventHandler();
    
    [ComVisible(false)]
    public delegate void _DFlowGraphEvents_PageScrollOffsetChangedEventHandler();
    
    [ComVisible(false)]
    public delegate void _DFlowGraphEvents_NodeLocationChangedEventHandler([In(), MarshalAs(UnmanagedType.Interface)] FlowGraphNode Node);
    
    [ComVisible(false)]
    public delegate void _DFlowGraphEvents_ActivePageChangedEventHandler();
    
    /// <summary>
    /// Keeps NewString and Cancel by reference, so a handler's assignments can flow back through a
    /// forwarding sink to the control.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFlowGraphEvents_EndLabelEditEventHandler([In(), MarshalAs(UnmanagedType.Interface)] FlowGraphElement Item, [MarshalAs(UnmanagedType.BStr)] ref string NewString, ref bool Cancel);
    
    /// <summary>
    /// Cancel stays by reference here as well, so a veto set in the handler reaches the caller of
    /// the delegate.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFlowGraphEvents_ConnectionChangingEventHandler([In(), MarshalAs(UnmanagedType.Interface)] FlowGraphConnection Connection, [In(), MarshalAs(UnmanagedType.Interface)] FlowGraphConnectionPoint InputConnectionPoint, ref bool Cancel);
    
    /// <summary>
    /// Has seven parameters, one more than the OLEDragDrop delegate below, because it also carries
    /// State.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFlowGraphEvents_OLEDragOverEventHandler([In(), MarshalAs(UnmanagedType.Interface)] DataObject Data, ref int Effect, [In()] short Button, [In()] short Shift, [In(), ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [In(), ComAliasName("stdole.OLE_YPOS_PIXELS")] int y, [In()] short State);
    
    [ComVisible(false)]
    public delegate void _DFlowGraphEvents_OLEDragDropEventHandler([In(), MarshalAs(UnmanagedType.Interface)] DataObject Data, ref int Effect, [In()] short Button, [In()] short Shift, [In(), ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [In(), ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
    
    /// <summary>
    /// Parameterless, matching ReCreated, so a subscriber gets only the notification itself.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFlowGraphEvents_ReCreatedEventHandler();
}
