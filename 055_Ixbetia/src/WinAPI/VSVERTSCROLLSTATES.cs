/*
 * Four vertical scroll states numbered 1 to 4 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSVERTSCROLLSTATES
{
    VSS_NORMAL =		1,
    VSS_HOT,
    VSS_PUSHED,       
    VSS_DISABLED,
}
