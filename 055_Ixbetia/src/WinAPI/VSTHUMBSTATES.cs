/*
 * Five thumb states numbered 1 to 5 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSTHUMBSTATES
{
    TUS_NORMAL = 1,
    TUS_HOT,
    TUS_PRESSED,
    TUS_FOCUSED,
    TUS_DISABLED,

}
