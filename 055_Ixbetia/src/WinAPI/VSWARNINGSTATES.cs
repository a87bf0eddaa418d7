/*
 * Two warning highlight states, 1 and 2, the second implied from the first.
 */
namespace Ixbetia.WinAPI;

public enum VSWARNINGSTATES
{
    DDWARNING_HIGHLIGHT =	1,
    DDWARNING_NOHIGHLIGHT,

}
