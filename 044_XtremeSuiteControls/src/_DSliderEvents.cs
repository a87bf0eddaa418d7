/*
 * Declares the events a slider control raises to a dispatch sink, with one COM-invisible delegate
 * for each taking the same parameters. It has the stock mouse events and Click, then Scroll at 1
 * and Change at 2. This is the reverse of the scroll-bar events, where Change is 1 and Scroll is
 * 2. Because dispatch goes by id, a sink written for one control does not fit the other just
 * because the names match.
 */
namespace XtremeSuiteControls {
  using System.Runtime.InteropServices;
  
  
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
  [System.Runtime.InteropServices.GuidAttribute("C0DE1910-2797-45D9-B88D-A14E501CDB71")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
  public interface _DSliderEvents {
    
    [System.Runtime.InteropServices.DispIdAttribute(-605)]
    void MouseDown(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    [System.Runtime.InteropServices.DispIdAttribute(-606)]
    void MouseMove(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    [System.Runtime.InteropServices.DispIdAttribute(-607)]
    void MouseUp(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
    
    /// <summary>
    /// Click at -600 is declared after the mouse events, but its position does not affect which id
    /// calls it.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-600)]
    void Click();
    
    /// <summary>
    /// Scroll is 1 and Change is 2 here, so copying ids from the scroll-bar interface would swap
    /// these two handlers.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    void Scroll();
    
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    void Change();
    
    /// <summary>
    /// Keeps the 10001000 id used for ReCreated in the other event interfaces.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(10001000)]
    void ReCreated();
  }
  
  /// <summary>
  /// The delegates follow alphabetical order, not interface order. Only their signatures must match
  /// the interface methods.
  /// </summary>
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DSliderEvents_ChangeEventHandler();
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DSliderEvents_ClickEventHandler();

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DSliderEvents_MouseDownEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DSliderEvents_MouseMoveEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DSliderEvents_MouseUpEventHandler(short Button, short Shift, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_XPOS_PIXELS")] int x, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_YPOS_PIXELS")] int y);

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DSliderEvents_ReCreatedEventHandler();
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DSliderEvents_ScrollEventHandler();
}
