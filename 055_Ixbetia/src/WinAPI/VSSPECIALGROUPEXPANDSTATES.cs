/*
 * Three special-group expand states, numbered 1 to 3 in order.
 */
namespace Ixbetia.WinAPI;

public enum VSSPECIALGROUPEXPANDSTATES
{
    EBSGE_NORMAL =		1,
    EBSGE_HOT,
    EBSGE_PRESSED,

}
