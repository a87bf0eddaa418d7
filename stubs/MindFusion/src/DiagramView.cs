// Stand-in for the MindFusion diagram view control (MindFusion.Diagramming.WinForms), which can't
// be had here: a plain Windows Forms control that shows a Diagram. It keeps its zoom and
// behaviour settings and maps client points to diagram points; it draws nothing and offers no
// clipboard or printing.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MindFusion.Diagramming.WinForms
{
    public class DiagramView : Control
    {
        public Diagram Diagram { get; set; }
        public Behavior Behavior { get; set; }
        public DelKeyAction DelKeyAction { get; set; }
        public float ZoomFactor { get; set; } = 100;
        public bool ShowScrollbars { get; set; } = true;
        public Cursor DrawLinkCursor { get; set; } = Cursors.Hand;

        public void ZoomIn() { ZoomFactor = Math.Min(ZoomFactor + 10, 1000); }
        public void ZoomOut() { ZoomFactor = Math.Max(ZoomFactor - 10, 10); }
        public void ZoomToFit() { }
        public void BringIntoView(DiagramItem item) { }

        /// <summary>Client pixels to diagram millimetres at the current zoom.</summary>
        public PointF ClientToDoc(Point point)
        {
            using (var g = CreateGraphics())
                return new PointF(point.X * 25.4f / g.DpiX * 100 / ZoomFactor, point.Y * 25.4f / g.DpiY * 100 / ZoomFactor);
        }

        public bool CopyToClipboard(bool persistent) => false;
        public bool CutToClipboard(bool persistent) => false;
        public bool PasteFromClipboard(float offsetX, float offsetY) => false;
        public void Print() { }
        public void PrintPreview() { }
    }
}
