/*
 * Three collapse states for a normal group, numbered 1 to 3.
 */
namespace Ixbetia.WinAPI;

public enum VSNORMALGROUPCOLLAPSESTATES
{
    EBNGC_NORMAL =		1,
    EBNGC_HOT,
    EBNGC_PRESSED,

}
