/*
 * Three expand states for a normal group, numbered 1 to 3.
 */
namespace Ixbetia.WinAPI;

public enum VSNORMALGROUPEXPANDSTATES
{
    EBNGE_NORMAL =		1,
    EBNGE_HOT, 
    EBNGE_PRESSED, 

}
