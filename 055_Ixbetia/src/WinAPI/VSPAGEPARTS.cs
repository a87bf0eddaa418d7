/*
 * Four page parts numbered 1 to 4; no member has value 0.
 */
namespace Ixbetia.WinAPI;

public enum VSPAGEPARTS
{
    PGRP_UP =			1,
    PGRP_DOWN,
    PGRP_UPHORZ,
    PGRP_DOWNHORZ,

}
