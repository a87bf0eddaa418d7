/*
 * Two drag modes pass to the COM control as ints: Manual is 0 and Automatic is 1.
 */
using System;
using System.Runtime.InteropServices;

namespace QuaroNix
{
    [Guid("C0DE1910-B76E-427A-A6C9-6A19E0F0E3C7")]
    public enum OLEDragConstants
    {
        xtpOLEDragManual,
        xtpOLEDragAutomatic
    }
}
