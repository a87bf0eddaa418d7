/*
 * Navigation-next states numbered 1 to 4; members after the first take implicit increments.
 */
namespace Ixbetia.WinAPI;

public enum VSNAVNEXTSTATES
{
    MCNN_NORMAL =	1,
    MCNN_HOT,
    MCNN_PRESSED,
    MCNN_DISABLED,

}
