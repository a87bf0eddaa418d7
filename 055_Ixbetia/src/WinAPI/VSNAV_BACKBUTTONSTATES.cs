/*
 * Back-button states 1 to 4; reordering members changes their values.
 */
namespace Ixbetia.WinAPI;

public enum VSNAV_BACKBUTTONSTATES
{
     NAV_BB_NORMAL	=	1,
     NAV_BB_HOT,
     NAV_BB_PRESSED,
     NAV_BB_DISABLED,

}
