/*
 * Four spin parts numbered 1 to 4; value 0 names no member.
 */
namespace Ixbetia.WinAPI;

public enum VSSPINPARTS
{
    SPNP_UP =			1,
    SPNP_DOWN,
    SPNP_UPHORZ,
    SPNP_DOWNHORZ,

}
