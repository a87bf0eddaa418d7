/*
 * Tooltip icons take implicit values: None is 0, Info is 1, Warning is 2 and Error is 3.
 */
using System;
using System.Runtime.InteropServices;

namespace QuaroNix
{
    [Guid("C0DE1910-EFBF-4AFF-B22D-BE33E8082BD3")]
    public enum XTPToolTipIcon
    {
        xtpToolTipIconNone,
        xtpToolTipIconInfo,
        xtpToolTipIconWarning,
        xtpToolTipIconError
    }
}
