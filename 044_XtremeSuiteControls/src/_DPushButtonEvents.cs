/*
 * Declares the dispatch-only event interface that a push-button control calls back on, plus one
 * managed delegate per event with a matching signature. The interface is marked
 * InterfaceIsIDispatch, so the control reaches a sink only through IDispatch::Invoke with the
 * DispId on each method. The DispIds, not the method order or names, decide which handler runs.
 * The delegates are hidden from COM and copy each event's parameter list, ref modifiers included.
 * Any signature change has to be made in both the interface method and its delegate.
 */
namespace XtremeSuiteControls {
  using System.Runtime.InteropServices;
  
  
  /// <summary>
  /// ComImport with this GUID binds the interface to an existing COM type instead of defining a new
  /// one. The GUID has to equal the interface id the control expects, or attaching a sink fails.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
  [System.Runtime.InteropServices.GuidAttribute("C0DE1910-F943-48EE-AE76-B8A124D9B701")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
  public interface _DPushButtonEvents {
    
    /// <summary>
    /// -600 is the stock click DISPID. The stock ids -600 to -607 used here are fixed values shared
    /// by OLE controls, so renumbering them would route events to the wrong handler.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-600)]
    void Click();
    
    /// <summary>
    /// x and y stay plain ints in managed code. The stdole pixel aliases only record in the type
    /// information that they are pixel coordinates, and no conversion happens here.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-605)]
    void MouseDown(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    [System.Runtime.InteropServices.DispIdAttribute(-606)]
    void MouseMove(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    [System.Runtime.InteropServices.DispIdAttribute(-607)]
    void MouseUp(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    /// <summary>
    /// KeyCode is passed by ref, so a value the handler assigns is written back to the caller when
    /// the call returns. KeyPress and KeyUp follow the same pattern.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-602)]
    void KeyDown(ref short KeyCode, short Shift);
    
    [System.Runtime.InteropServices.DispIdAttribute(-603)]
    void KeyPress(ref short KeyAscii);
    
    [System.Runtime.InteropServices.DispIdAttribute(-604)]
    void KeyUp(ref short KeyCode, short Shift);
    
    /// <summary>
    /// DispId 1 is a control-specific id, unlike the negative stock ids.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    void DropDown();
    
    /// <summary>
    /// Data arrives as a COM interface pointer seen through DataObject. Effect is by ref, so the
    /// drop effect the handler sets flows back to the caller. Unlike OLEDragDrop, this event also
    /// carries state.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(300)]
    void OLEDragOver([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y, short state);
    
    [System.Runtime.InteropServices.DispIdAttribute(301)]
    void OLEDragDrop([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    /// <summary>
    /// 10001000 lies far from the other ids and is also used for ReCreated in the other event
    /// interfaces here.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(10001000)]
    void ReCreated();
  }
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DPushButtonEvents_ClickEventHandler();
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DPushButtonEvents_DropDownEventHandler();
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DPushButtonEvents_KeyDownEventHandler(ref short KeyCode, short Shift);
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DPushButtonEvents_KeyPressEventHandler(ref short KeyAscii);
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DPushButtonEvents_KeyUpEventHandler(ref short KeyCode, short Shift);
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DPushButtonEvents_MouseDownEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DPushButtonEvents_MouseMoveEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DPushButtonEvents_MouseUpEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
  
  /// <summary>
  /// The parameter list mirrors the interface's OLEDragDrop one for one, ref Effect included, so a
  /// sink method can pass its arguments straight through.
  /// </summary>
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DPushButtonEvents_OLEDragDropEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DPushButtonEvents_OLEDragOverEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y, short state);
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DPushButtonEvents_ReCreatedEventHandler();
}
