/*
 * Two standard states, 1 and 2, the second implied from the first.
 */
namespace Ixbetia.WinAPI;

public enum VSSTANDARDSTATES
{
    TTSS_NORMAL =		1,
    TTSS_LINK,

}
