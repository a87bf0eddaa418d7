/*
 * A single track state with value 1; the default 0 is unnamed.
 */
namespace Ixbetia.WinAPI;

public enum VSTRACKSTATES
{
    TRS_NORMAL =		1,
}
