/*
 * Navigation-previous states numbered 1 to 4 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSNAVPREVSTATES
{
    MCNP_NORMAL	=	1,
    MCNP_HOT,
    MCNP_PRESSED,
    MCNP_DISABLED,

}
