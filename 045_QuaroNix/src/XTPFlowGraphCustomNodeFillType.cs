/*
 * Fill styles are sent to the COM control as ints. Every value is written out, from 0 for solid
 * through 6, so reordering the members leaves the numbers unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace QuaroNix
{
    [Guid("C0DE1910-C2DE-49BE-BC4C-3C2E534B241E")]
    public enum XTPFlowGraphCustomNodeFillType
    {
        xtpFlowGraphCustomNodeFillSolid = 0,
        xtpFlowGraphCustomNodeFillGradientHorizontal = 1,
        xtpFlowGraphCustomNodeFillGradientVertical = 2,
        xtpFlowGraphCustomNodeFillGradientDiagonalLeft = 3,
        xtpFlowGraphCustomNodeFillGradientDiagonalRight = 4,
        xtpFlowGraphCustomNodeFillGradientCenterHorizontal = 5,
        xtpFlowGraphCustomNodeFillGradientCenterVertical = 6
    }
}
