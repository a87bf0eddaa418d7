using System;
using System.Runtime.InteropServices;

namespace QuaroNix
{
    /// <summary>
    /// The values 1 and 2 are single bits and Both is their sum, 1 | 2 = 3, so a value can be
    /// tested with a bitwise AND.
    /// </summary>
    [Guid("C0DE1910-F136-4CB8-9B45-3B973E8B05B2")]
    public enum FlowGraphResize
    {
        xtpFlowGraphResizeHorizontal = 1,
        xtpFlowGraphResizeVertical = 2,
        xtpFlowGraphResizeBoth = 3,
        /// <summary>
        /// No bit set: nodes cannot be resized.
        /// </summary>
        NoResize = 0
    }
}
