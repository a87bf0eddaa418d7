/*
 * Two states, with MSYSR_NORMAL as 1 and MSYSR_DISABLED as 2.
 */
namespace Ixbetia.WinAPI;

public enum VSZALTARIOESTORESTATES
{
    MSYSR_NORMAL =		1,
    MSYSR_DISABLED,
}
