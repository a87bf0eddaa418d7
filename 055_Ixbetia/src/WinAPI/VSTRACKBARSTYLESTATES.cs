/*
 * A single trackbar style state with value 1; value 0 is unnamed.
 */
namespace Ixbetia.WinAPI;

public enum VSTRACKBARSTYLESTATES
{
    TKS_NORMAL =		1,
}
