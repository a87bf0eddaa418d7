/*
 * Two caption positions take implicit values in declaration order: Center is 0 and Below is 1.
 */
using System;
using System.Runtime.InteropServices;

namespace QuaroNix
{
    [Guid("C0DE1910-10BE-429C-9E65-D6092BBE3DA0")]
    public enum XTPFlowGraphCustomNodeCaptionPosition
    {
        xtpFlowGraphCustomNodeCaptionCenter,
        xtpFlowGraphCustomNodeCaptionBelow
    }
}
