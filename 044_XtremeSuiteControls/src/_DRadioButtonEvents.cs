/*
 * Declares the events a radio-button control raises to a sink through IDispatch, and a matching
 * managed delegate for each one. Dispatch goes purely by the DispId on each method, so the methods
 * can be listed in any order. The ids and parameter types, however, must match the control.
 * Compared with the push-button events, this interface adds DblClick and has no DropDown. Its
 * mouse, key, drag and ReCreated signatures are identical. Each delegate is COM-invisible and
 * repeats its event's parameters, ref modifiers included, so a sink can hand them on unchanged.
 */
namespace XtremeSuiteControls {
  using System.Runtime.InteropServices;
  
  
  /// <summary>
  /// The GUID is the identity the control uses for this outgoing interface. It differs from the
  /// push-button GUID, so the two sinks are not interchangeable even though most methods match.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
  [System.Runtime.InteropServices.GuidAttribute("C0DE1910-7963-418D-9F13-13D0862DF647")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
  public interface _DRadioButtonEvents {
    
    [System.Runtime.InteropServices.DispIdAttribute(-600)]
    void Click();
    
    /// <summary>
    /// -601 is the stock double-click DISPID, next to Click at -600 in the stock range.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-601)]
    void DblClick();
    
    /// <summary>
    /// Button and Shift are 16-bit values, and x and y are pixel positions, as the stdole aliases
    /// record.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-605)]
    void MouseDown(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    [System.Runtime.InteropServices.DispIdAttribute(-606)]
    void MouseMove(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    [System.Runtime.InteropServices.DispIdAttribute(-607)]
    void MouseUp(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    [System.Runtime.InteropServices.DispIdAttribute(-602)]
    void KeyDown(ref short KeyCode, short Shift);
    
    /// <summary>
    /// KeyAscii is by ref, so a different character code written in the handler is returned to the
    /// caller.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-603)]
    void KeyPress(ref short KeyAscii);
    
    [System.Runtime.InteropServices.DispIdAttribute(-604)]
    void KeyUp(ref short KeyCode, short Shift);
    
    /// <summary>
    /// Effect is by ref, so the handler can report which drop effect it allows. Only the drag-over
    /// event has the trailing state parameter.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(300)]
    void OLEDragOver([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y, short state);
    
    [System.Runtime.InteropServices.DispIdAttribute(301)]
    void OLEDragDrop([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    /// <summary>
    /// Uses the same 10001000 id as ReCreated in the other event interfaces, and takes no
    /// arguments.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(10001000)]
    void ReCreated();
  }
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DRadioButtonEvents_ClickEventHandler();
  
  /// <summary>
  /// Matches DblClick at -601, which the push-button events do not have.
  /// </summary>
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DRadioButtonEvents_DblClickEventHandler();
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DRadioButtonEvents_KeyDownEventHandler(ref short KeyCode, short Shift);
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DRadioButtonEvents_KeyPressEventHandler(ref short KeyAscii);
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DRadioButtonEvents_KeyUpEventHandler(ref short KeyCode, short Shift);
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DRadioButtonEvents_MouseDownEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DRadioButtonEvents_MouseMoveEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DRadioButtonEvents_MouseUpEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DRadioButtonEvents_OLEDragDropEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
  
  /// <summary>
  /// Seven parameters in the same order as OLEDragOver above, ending with state. A mismatch would
  /// break forwarding from the sink.
  /// </summary>
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DRadioButtonEvents_OLEDragOverEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y, short state);
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DRadioButtonEvents_ReCreatedEventHandler();
}
