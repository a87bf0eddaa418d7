/*
 * Two system-maximize states, numbered 1 and 2 in declared order.
 */
namespace Ixbetia.WinAPI;

public enum VSSYSTEMMAXIMIZESTATES
{
    MSYSMX_NORMAL =				1,
    MSYSMX_DISABLED,
}
