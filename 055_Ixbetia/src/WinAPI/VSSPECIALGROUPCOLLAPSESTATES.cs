/*
 * Three special-group collapse states, numbered 1 to 3 in order.
 */
namespace Ixbetia.WinAPI;

public enum VSSPECIALGROUPCOLLAPSESTATES
{
    EBSGC_NORMAL =		1,
    EBSGC_HOT,
    EBSGC_PRESSED,

}
