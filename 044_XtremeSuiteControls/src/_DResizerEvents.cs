/*
 * Declares the events a resizer control sends to a dispatch sink, with one COM-invisible delegate
 * per event taking the same parameters. Besides the stock mouse and double-click events, it has
 * VScroll, HScroll and MouseWheel at ids 1 to 3 and ReCreated at 10001000. None of these events
 * pass anything by ref, so a handler cannot return a value to the control through them.
 */
namespace XtremeSuiteControls {
  using System.Runtime.InteropServices;
  
  
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
  [System.Runtime.InteropServices.GuidAttribute("C0DE1910-9731-436F-8D92-C949D200ADA1")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
  public interface _DResizerEvents {
    
    /// <summary>
    /// Stock mouse ids -605 to -607, with the same four-argument shape as in the other event
    /// interfaces.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-605)]
    void MouseDown(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    [System.Runtime.InteropServices.DispIdAttribute(-606)]
    void MouseMove(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    [System.Runtime.InteropServices.DispIdAttribute(-607)]
    void MouseUp(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    [System.Runtime.InteropServices.DispIdAttribute(-601)]
    void DblClick();
    
    /// <summary>
    /// VScroll and HScroll take no arguments, so the call itself carries no scroll position.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    void VScroll();
    
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    void HScroll();
    
    /// <summary>
    /// zDelta is a signed 16-bit value passed by value, so both negative and positive deltas fit.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    void MouseWheel(short zDelta);
    
    [System.Runtime.InteropServices.DispIdAttribute(10001000)]
    void ReCreated();
  }
  
  /// <summary>
  /// These delegates are declared in a different order from the interface methods. Only the
  /// signatures have to agree.
  /// </summary>
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DResizerEvents_DblClickEventHandler();

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DResizerEvents_MouseDownEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DResizerEvents_MouseMoveEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DResizerEvents_MouseUpEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DResizerEvents_ReCreatedEventHandler();
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DResizerEvents_VScrollEventHandler();
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DResizerEvents_HScrollEventHandler();
  
  /// <summary>
  /// Takes the same single short as MouseWheel at DispId 3.
  /// </summary>
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DResizerEvents_MouseWheelEventHandler(short zDelta);
}
