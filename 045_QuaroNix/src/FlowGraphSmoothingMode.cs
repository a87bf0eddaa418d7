/*
 * Smoothing modes take the implicit values 0 to 3 in declaration order, so HighQuality is 0 and
 * Auto is 3.
 */
using System;
using System.Runtime.InteropServices;

namespace QuaroNix
{
    [Guid("C0DE1910-4FA4-4529-86F0-5113E809E837")]
    public enum FlowGraphSmoothingMode
    {
        xtpFlowGraphSmoothingModeHighQuality,
        xtpFlowGraphSmoothingModeHighSpeed,
        xtpFlowGraphSmoothingModeGDI,
        xtpFlowGraphSmoothingModeAuto
    }
}
