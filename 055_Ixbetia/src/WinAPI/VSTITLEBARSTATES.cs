/*
 * Two title bar states: active is 1 and inactive is 2.
 */
namespace Ixbetia.WinAPI;

public enum VSTITLEBARSTATES
{
     AW_S_TITLEBAR_ACTIVE =		1,
     AW_S_TITLEBAR_INACTIVE,
}
