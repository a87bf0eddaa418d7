using System;
using System.Runtime.InteropServices;

namespace QuaroNix
{
    /// <summary>
    /// The coclass interface of the flow graph control. It shares the Guid of _DFlowGraph and
    /// names FlowGraphClass in CoClass, so "new FlowGraph()" creates the control object.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-9E29-4AF0-9085-948D597F38E0")]
    [CoClass(typeof(FlowGraphClass))]
    public interface FlowGraph : _DFlowGraph, _DFlowGraphEvents_Event
    {
    }

    /// <summary>
    /// The .NET events of the control. The runtime serves them through
    /// _DFlowGraphEvents_EventProvider, which connects one sink per handler to the control's
    /// _DFlowGraphEvents connection point.
    /// </summary>
    [ComEventInterface(typeof(_DFlowGraphEvents), typeof(_DFlowGraphEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _DFlowGraphEvents_Event
    {
        event _DFlowGraphEvents_MouseMoveEventHandler MouseMove;
        event _DFlowGraphEvents_MouseDownEventHandler MouseDown;
        event _DFlowGraphEvents_MouseUpEventHandler MouseUp;
        event _DFlowGraphEvents_DblClickEventHandler DblClick;
        event _DFlowGraphEvents_ConnectionChangedEventHandler ConnectionChanged;
        event _DFlowGraphEvents_SelectionChangedEventHandler SelectionChanged;
        event _DFlowGraphEvents_PageZoomLevelChangedEventHandler PageZoomLevelChanged;
        event _DFlowGraphEvents_PageScrollOffsetChangedEventHandler PageScrollOffsetChanged;
        event _DFlowGraphEvents_NodeLocationChangedEventHandler NodeLocationChanged;
        event _DFlowGraphEvents_ActivePageChangedEventHandler ActivePageChanged;
        event _DFlowGraphEvents_EndLabelEditEventHandler EndLabelEdit;
        event _DFlowGraphEvents_ConnectionChangingEventHandler ConnectionChanging;
        event _DFlowGraphEvents_OLEDragOverEventHandler OLEDragOver;
        event _DFlowGraphEvents_OLEDragDropEventHandler OLEDragDrop;
        event _DFlowGraphEvents_ReCreatedEventHandler ReCreated;
    }
}
