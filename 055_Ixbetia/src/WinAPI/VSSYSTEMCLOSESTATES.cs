/*
 * Two system-close states, numbered 1 and 2 in declared order.
 */
namespace Ixbetia.WinAPI;

public enum VSSYSTEMCLOSESTATES
{
    MSYSC_NORMAL =		1,
    MSYSC_DISABLED,
}
