/*
 * Four vertical thumb states numbered 1 to 4 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSVERTTHUMBSTATES
{
    VTS_NORMAL =		1,
    VTS_HOT,
    VTS_PUSHED,     
    VTS_DISABLED,   

}
