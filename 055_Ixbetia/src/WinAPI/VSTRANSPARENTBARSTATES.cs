/*
 * Two transparent bar states: normal is 1 and partial is 2.
 */
namespace Ixbetia.WinAPI;

public enum VSTRANSPARENTBARSTATES
{
    PBBS_NORMAL =		1,
    PBBS_PARTIAL,

}
