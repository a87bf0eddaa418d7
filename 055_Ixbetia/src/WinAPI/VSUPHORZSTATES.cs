/*
 * Four horizontal up states numbered 1 to 4 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSUPHORZSTATES
{
    UPHZS_NORMAL =		1,
    UPHZS_HOT,
    UPHZS_PRESSED,
    UPHZS_DISABLED, 

}
