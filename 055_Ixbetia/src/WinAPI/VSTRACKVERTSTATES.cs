/*
 * A single vertical track state with value 1; value 0 is unnamed.
 */
namespace Ixbetia.WinAPI;

public enum VSTRACKVERTSTATES
{
    TRVS_NORMAL = 1,
}
