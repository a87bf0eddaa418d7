/*
 * Declares handler delegate types for two groups of events in one namespace: tree view events
 * first, then web browser events. Every delegate returns void and takes the sender plus an
 * argument object whose type name is the delegate name without the Handler suffix, so each event
 * carries its own typed payload. Because nothing is returned, anything a handler reports back can
 * only travel through that argument object.
 */
namespace AxXtremeSuiteControls
{
    /// <summary>
    /// The key and mouse handlers share this shape. As with any .NET delegate, several handlers can
    /// be combined into one instance and are then called in the order they were added.
    /// </summary>
    public delegate void _DTreeViewEvents_KeyUpEventHandler(object sender, _DTreeViewEvents_KeyUpEvent e);
    public delegate void _DTreeViewEvents_MouseDownEventHandler(object sender, _DTreeViewEvents_MouseDownEvent e);
    public delegate void _DTreeViewEvents_MouseMoveEventHandler(object sender, _DTreeViewEvents_MouseMoveEvent e);
    public delegate void _DTreeViewEvents_MouseUpEventHandler(object sender, _DTreeViewEvents_MouseUpEvent e);
    public delegate void _DTreeViewEvents_NodeCheckEventHandler(object sender, _DTreeViewEvents_NodeCheckEvent e);
    public delegate void _DTreeViewEvents_NodeClickEventHandler(object sender, _DTreeViewEvents_NodeClickEvent e);
    /// <summary>
    /// The six OLE handlers each name a separate argument type, so each subscriber is written
    /// against the payload of one event.
    /// </summary>
    public delegate void _DTreeViewEvents_OLECompleteDragEventHandler(object sender, _DTreeViewEvents_OLECompleteDragEvent e);
    public delegate void _DTreeViewEvents_OLEDragDropEventHandler(object sender, _DTreeViewEvents_OLEDragDropEvent e);
    public delegate void _DTreeViewEvents_OLEDragOverEventHandler(object sender, _DTreeViewEvents_OLEDragOverEvent e);
    public delegate void _DTreeViewEvents_OLEGiveFeedbackEventHandler(object sender, _DTreeViewEvents_OLEGiveFeedbackEvent e);
    public delegate void _DTreeViewEvents_OLESetDataEventHandler(object sender, _DTreeViewEvents_OLESetDataEvent e);
    public delegate void _DTreeViewEvents_OLEStartDragEventHandler(object sender, _DTreeViewEvents_OLEStartDragEvent e);
}
namespace AxXtremeSuiteControls
{
    /// <summary>
    /// This second block of the same namespace merges with the first at compile time, so these
    /// types sit beside the tree view delegates and follow the same naming.
    /// </summary>
    public delegate void _DWebBrowserEvents_BeforeNavigate2EventHandler(object sender, _DWebBrowserEvents_BeforeNavigate2Event e);
    public delegate void _DWebBrowserEvents_CommandStateChangeEventHandler(object sender, _DWebBrowserEvents_CommandStateChangeEvent e);
    public delegate void _DWebBrowserEvents_DocumentCompleteEventHandler(object sender, _DWebBrowserEvents_DocumentCompleteEvent e);
    public delegate void _DWebBrowserEvents_NavigateComplete2EventHandler(object sender, _DWebBrowserEvents_NavigateComplete2Event e);
    public delegate void _DWebBrowserEvents_NavigateErrorEventHandler(object sender, _DWebBrowserEvents_NavigateErrorEvent e);
    public delegate void _DWebBrowserEvents_NewWindow2EventHandler(object sender, _DWebBrowserEvents_NewWindow2Event e);
    public delegate void _DWebBrowserEvents_ProgressChangeEventHandler(object sender, _DWebBrowserEvents_ProgressChangeEvent e);
    public delegate void _DWebBrowserEvents_PropertyChangeEventHandler(object sender, _DWebBrowserEvents_PropertyChangeEvent e);
    public delegate void _DWebBrowserEvents_SetSecureLockIconEventHandler(object sender, _DWebBrowserEvents_SetSecureLockIconEvent e);
    public delegate void _DWebBrowserEvents_StatusTextChangeEventHandler(object sender, _DWebBrowserEvents_StatusTextChangeEvent e);
    public delegate void _DWebBrowserEvents_TitleChangeEventHandler(object sender, _DWebBrowserEvents_TitleChangeEvent e);
    public delegate void _DWebBrowserEvents_WindowClosingEventHandler(object sender, _DWebBrowserEvents_WindowClosingEvent e);
    /// <summary>
    /// The height, left, top and width handlers each name their own argument type, even though
    /// their names suggest similar roles.
    /// </summary>
    public delegate void _DWebBrowserEvents_WindowSetHeightEventHandler(object sender, _DWebBrowserEvents_WindowSetHeightEvent e);
    public delegate void _DWebBrowserEvents_WindowSetLeftEventHandler(object sender, _DWebBrowserEvents_WindowSetLeftEvent e);
    public delegate void _DWebBrowserEvents_WindowSetResizableEventHandler(object sender, _DWebBrowserEvents_WindowSetResizableEvent e);
    public delegate void _DWebBrowserEvents_WindowSetTopEventHandler(object sender, _DWebBrowserEvents_WindowSetTopEvent e);
    public delegate void _DWebBrowserEvents_WindowSetWidthEventHandler(object sender, _DWebBrowserEvents_WindowSetWidthEvent e);
}
