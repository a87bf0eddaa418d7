// Stand-in for the MindFusion diagramming library's drawing types (MindFusion.Drawing), which
// can't be had here. Only the members the parts call are declared. Pens and brushes keep the
// colours and widths they are given and turn into System.Drawing pens and brushes.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MindFusion.Drawing
{
    public enum ImageAlign { TopLeft, Center, Fit, Stretch, Tile, BottomLeft, BottomRight, TopRight, TopCenter, BottomCenter, MiddleLeft, MiddleRight }

    public class Pen
    {
        public Pen() : this(Color.Black) { }
        public Pen(Color color) : this(color, 0f) { }
        public Pen(Color color, float width) { Color = color; Width = width; }
        public Color Color { get; set; }
        public float Width { get; set; }
        public DashStyle DashStyle { get; set; }
        public System.Drawing.Pen CreateGdiPen() => new System.Drawing.Pen(Color, Width) { DashStyle = DashStyle };
    }

    public abstract class Brush
    {
        public abstract System.Drawing.Brush CreateGdiBrush(RectangleF rect);
    }

    public class SolidBrush : Brush
    {
        public SolidBrush(Color color) { Color = color; }
        /// <summary>Takes an "#AARRGGBB" (or "#RRGGBB") colour string.</summary>
        public SolidBrush(string color) { Color = ColorTranslator.FromHtml(color.Length == 9 ? "#" + color.Substring(3) : color); if (color.Length == 9) Color = Color.FromArgb(System.Convert.ToInt32(color.Substring(1, 2), 16), Color); }
        public Color Color { get; set; }
        public override System.Drawing.Brush CreateGdiBrush(RectangleF rect) => new System.Drawing.SolidBrush(Color);
    }

    public class LinearGradientBrush : Brush
    {
        public LinearGradientBrush(Color color1, Color color2, float angle) { Color1 = color1; Color2 = color2; Angle = angle; }
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
        public float Angle { get; set; }
        public ColorBlend InterpolationColors { get; set; }
        public override System.Drawing.Brush CreateGdiBrush(RectangleF rect)
        {
            var brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, Color1, Color2, Angle);
            if (InterpolationColors != null) brush.InterpolationColors = InterpolationColors;
            return brush;
        }
    }
}
