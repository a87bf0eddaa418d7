/*
 * Two popup submenu states, numbered 1 and 2 in declared order.
 */
namespace Ixbetia.WinAPI;

public enum VSPOPUPSUBMENUSTATES
{
    MSM_NORMAL =		1,
    MSM_DISABLED,

}
