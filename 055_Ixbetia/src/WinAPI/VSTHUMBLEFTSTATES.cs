/*
 * Five left-thumb states numbered 1 to 5 in declared order.
 */
namespace Ixbetia.WinAPI;

public enum VSTHUMBLEFTSTATES
{
    TUVLS_NORMAL =		1,
    TUVLS_HOT,
    TUVLS_PRESSED,
    TUVLS_FOCUSED,
    TUVLS_DISABLED,

}
