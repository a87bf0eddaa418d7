/*
 * Three tab states numbered 1 to 3 in declared order.
 */
namespace Ixbetia.WinAPI;

public enum VSTABSTATES
{
    CSTB_NORMAL =		1,
    CSTB_HOT, 
    CSTB_SELECTED,

}
