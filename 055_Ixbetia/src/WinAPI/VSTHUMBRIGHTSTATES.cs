/*
 * Five right-thumb states numbered 1 to 5 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSTHUMBRIGHTSTATES
{
    TUVRS_NORMAL =		1,
    TUVRS_HOT, 
    TUVRS_PRESSED, 
    TUVRS_FOCUSED, 
    TUVRS_DISABLED, 
}
