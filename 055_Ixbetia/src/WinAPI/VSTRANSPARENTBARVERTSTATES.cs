/*
 * Two vertical transparent bar states: normal is 1 and partial is 2.
 */
namespace Ixbetia.WinAPI;

public enum VSTRANSPARENTBARVERTSTATES
{
    PBBVS_NORMAL =		1,
    PBBVS_PARTIAL,
}
