/*
 * Two highlight states, 1 and 2, the second implied from the first.
 */
namespace Ixbetia.WinAPI;

public enum VSNONESTATES
{
    DDNONE_HIGHLIGHT =	1,
    DDNONE_NOHIGHLIGHT,

}
