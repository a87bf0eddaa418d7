/*
 * A single tics state with value 1; value 0 names no member.
 */
namespace Ixbetia.WinAPI;

public enum VSTICSSTATES
{
    TSS_NORMAL =		1,
}
