/*
 * Declares the three events a scroll-bar control raises through IDispatch, none of which take
 * arguments. They are Change at 1, Scroll at 2 and ReCreated at 10001000, each with a
 * COM-invisible delegate.
 */
namespace XtremeSuiteControls {
  using System.Runtime.InteropServices;
  
  
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
  [System.Runtime.InteropServices.GuidAttribute("C0DE1910-FBBC-40DB-846D-05B2CE330888")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
  public interface _DScrollBarEvents {
    
    /// <summary>
    /// Change and Scroll take no arguments, so a handler gets no new position from the call itself.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    void Change();
    
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    void Scroll();
    
    [System.Runtime.InteropServices.DispIdAttribute(10001000)]
    void ReCreated();
  }
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DScrollBarEvents_ChangeEventHandler();
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DScrollBarEvents_ReCreatedEventHandler();
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void _DScrollBarEvents_ScrollEventHandler();
}
