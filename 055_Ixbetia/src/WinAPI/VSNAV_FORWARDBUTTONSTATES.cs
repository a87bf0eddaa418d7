/*
 * Forward-button states numbered 1 through 4 from the explicit first value.
 */
namespace Ixbetia.WinAPI;

public enum VSNAV_FORWARDBUTTONSTATES
{
     NAV_FB_NORMAL	=	1,
     NAV_FB_HOT,
     NAV_FB_PRESSED,
     NAV_FB_DISABLED,

}
