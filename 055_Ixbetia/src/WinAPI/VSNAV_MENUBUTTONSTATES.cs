/*
 * Menu-button states numbered 1 to 4, each one above its predecessor.
 */
namespace Ixbetia.WinAPI;

public enum VSNAV_MENUBUTTONSTATES
{
     NAV_MB_NORMAL	=	1,
     NAV_MB_HOT, 
     NAV_MB_PRESSED, 
     NAV_MB_DISABLED, 

}
