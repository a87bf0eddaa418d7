/*
 * Five vertical-thumb states numbered 1 to 5 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSTHUMBVERTSTATES
{
    TUVS_NORMAL =		1,
    TUVS_HOT, 
    TUVS_PRESSED, 
    TUVS_FOCUSED, 
    TUVS_DISABLED, 
}
