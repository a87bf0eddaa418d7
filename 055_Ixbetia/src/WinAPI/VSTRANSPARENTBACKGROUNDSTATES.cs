/*
 * Four transparent background states numbered 1 to 4 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSTRANSPARENTBACKGROUNDSTATES
{
     CBTBS_NORMAL =		1,
     CBTBS_HOT,
     CBTBS_DISABLED,
     CBTBS_FOCUSED,

}
