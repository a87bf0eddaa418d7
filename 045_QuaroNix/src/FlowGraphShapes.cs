/*
 * Lists shape values that pass to and from the COM control as plain ints.
 */
using System;
using System.Runtime.InteropServices;

namespace QuaroNix
{
    [Guid("C0DE1910-61B9-461F-8ED0-50225CDF88BB")]
    public enum FlowGraphShapes
    {
        /// <summary>
        /// Only the first member has an explicit value, and each later one is one more than the one
        /// before, so ArrowDown is 9401, Ellipse is 9414 and TriangleRight is 9430. Inserting or
        /// reordering a member shifts every value after it and would send a different number to the
        /// COM side.
        /// </summary>
        xtpFlowGraphShapeArrow = 9400,
        xtpFlowGraphShapeArrowDown,
        xtpFlowGraphShapeArrowLeft,
        xtpFlowGraphShapeArrowLeftRight,
        xtpFlowGraphShapeArrow_Right,
        xtpFlowGraphShapeArrowUp,
        xtpFlowGraphShapeArrowUpDown,
        xtpFlowGraphShapeCalloutEllipse,
        xtpFlowGraphShapeCalloutRectangle,
        xtpFlowGraphShapeCalloutRectangleRounded,
        xtpFlowGraphShapeChevron,
        xtpFlowGraphShapeCloud,
        xtpFlowGraphShapeCross,
        xtpFlowGraphShapeDocument,
        xtpFlowGraphShapeEllipse,
        xtpFlowGraphShapeFlag,
        xtpFlowGraphShapeHexagon,
        xtpFlowGraphShapeImage,
        xtpFlowGraphShapeLightning,
        xtpFlowGraphShapeMoon,
        xtpFlowGraphShapeParralelogram,
        xtpFlowGraphShapePentagon,
        xtpFlowGraphShapeRectangle,
        xtpFlowGraphShapeRectangleRounded,
        xtpFlowGraphShapeRhombus,
        xtpFlowGraphShapeRing,
        xtpFlowGraphShapeRingHalf,
        xtpFlowGraphShapeStar,
        xtpFlowGraphShapeTrapezoid,
        xtpFlowGraphShapeTriangle,
        xtpFlowGraphShapeTriangleRight
    }
}
