/*
 * Declares the hidden dispatch interface of a resizer control with two methods reached through
 * IDispatch. AddControl, at DispId 16, passes a name as a BSTR plus four int position and size
 * values. AboutBox uses the stock id -552.
 */
namespace XtremeSuiteControls {
  using System.Runtime.InteropServices;
  
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
  [System.Runtime.InteropServices.GuidAttribute("C0DE1910-39C1-424F-9D94-FCA6112260B9")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
  public interface _DResizer {
    
    [System.Runtime.InteropServices.DispIdAttribute(16)]
    void AddControl([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int x, int y, int Width, int Height);
    
    [System.Runtime.InteropServices.DispIdAttribute(-552)]
    void AboutBox();
  }
}
