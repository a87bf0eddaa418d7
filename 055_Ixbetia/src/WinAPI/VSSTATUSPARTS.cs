/*
 * Three status parts numbered 1 to 3 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSSTATUSPARTS
{
    SP_PANE =			1,
    SP_GRIPPERPANE,
    SP_GRIPPER,

}
