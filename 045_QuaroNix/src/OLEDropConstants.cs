/*
 * Three drop modes take the implicit values 0, 1 and 2, with None as 0.
 */
using System;
using System.Runtime.InteropServices;

namespace QuaroNix
{
    [Guid("C0DE1910-4E87-4F1A-AEDD-84AD8BF4C3B6")]
    public enum OLEDropConstants
    {
        xtpOLEDropNone,
        xtpOLEDropManual,
        xtpOLEDropAutomatic
    }
}
