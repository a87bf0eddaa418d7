using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ixbetia.WinADL
{
    /// <summary>
    /// Circle shape class
    /// </summary>
    [DebuggerStepThrough]
    public class CircleShape : ShapeBase
    {
        /// <summary>
        /// Draw self
        /// </summary>
        /// <param name="graphics"></param>
        public override void Draw(Graphics graphics)
        {
            // Every Draw in this file brackets its work with BeginDraw and EndDraw.
            BeginDraw(graphics);
            Rectangle rect = ClipRectangle;
            // The shorter side is stretched to match the longer one, keeping the top-left corner.
            // A 100x60 clip gives a 100x100 circle that reaches 40 pixels below ClipRectangle.
            if (rect.Width > rect.Height)
            {
                rect.Height = rect.Width;
            }
            else
            {
                rect.Width = rect.Height;
            }
            if (DrawingOptions.HasFlag(DrawingOption.Gradient))
            {
                // Angle 90 runs the gradient from StartColor at the top of rect to EndColor at its
                // bottom.
                using (var barch = new LinearGradientBrush(rect, StartColor, EndColor, 90))
                {
                    graphics.FillEllipse(barch, rect);
                }
            }
            else
            {
                using (var barch = new SolidBrush(Color))
                {
                    graphics.FillEllipse(barch, rect);
                }
            }
            // Color.Empty means no border. A transparent color is not Empty, so it still creates a
            // pen.
            if (!BorderColor.IsEmpty)
            {
                using (var pen = new Pen(BorderColor))
                {
                    graphics.DrawEllipse(pen, rect);
                }
            }
            EndDraw(graphics);
        }

        /// <summary>
        /// Initializes a new instance of the CircleShape class.
        /// </summary>
        /// <param name="clipRectangle"></param>
        public CircleShape(Rectangle clipRectangle) : base(clipRectangle)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CircleShape class.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="size"></param>
        public CircleShape(Point location, Size size) : base(location, size)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CircleShape class.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public CircleShape(int x, int y, int width, int height) : base(x, y, width, height)
        {
        }
    }

    /// <summary>
    /// Ellipse shape class
    /// </summary>
    [DebuggerStepThrough]
    public class EllipseShape : ShapeBase
    {
        /// <summary>
        /// Draw self
        /// </summary>
        /// <param name="graphics"></param>
        public override void Draw(Graphics graphics)
        {
            BeginDraw(graphics);
            Rectangle rect = ClipRectangle;
            if (DrawingOptions.HasFlag(DrawingOption.Gradient))
            {
                using (var barch = new LinearGradientBrush(rect, StartColor, EndColor, 90))
                {
                    graphics.FillEllipse(barch, rect);
                }
            }
            else
            {
                using (var barch = new SolidBrush(Color))
                {
                    graphics.FillEllipse(barch, rect);
                }
            }
            if (!BorderColor.IsEmpty)
            {
                using (var pen = new Pen(BorderColor))
                {
                    graphics.DrawEllipse(pen, rect);
                }
            }
            EndDraw(graphics);
        }

        /// <summary>
        /// Initializes a new instance of the EllipseShape class.
        /// </summary>
        /// <param name="clipRectangle"></param>
        public EllipseShape(Rectangle clipRectangle) : base(clipRectangle)
        {
        }

        /// <summary>
        /// Initializes a new instance of the EllipseShape class.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="size"></param>
        public EllipseShape(Point location, Size size) : base(location, size)
        {
        }

        /// <summary>
        /// Initializes a new instance of the EllipseShape class.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public EllipseShape(int x, int y, int width, int height) : base(x, y, width, height)
        {
        }
    }

    /// <summary>
    /// Rectangle shape class
    /// </summary>
    [DebuggerStepThrough]
    public class RectangleShape : ShapeBase
    {
        private int _Radius = 0;

        /// <summary>
        /// Arc radius
        /// </summary>
        public int Radius
        {
            get => _Radius;
            set => _Radius = value;
        }

        /// <summary>
        /// Draw self
        /// </summary>
        /// <param name="graphics"></param>
        public override void Draw(Graphics graphics)
        {
            BeginDraw(graphics);
            using (GraphicsPath path = GetRectanglePath(ClipRectangle, Radius))
            {
                if (DrawingOptions.HasFlag(DrawingOption.Glossy))
                {
                    // Glossy takes precedence over Gradient, and the base fill uses StartColor
                    // rather than Color.
                    using (SolidBrush barch = new SolidBrush(StartColor))
                    {
                        graphics.FillPath(barch, path);
                    }
                    Rectangle rect = ClipRectangle;
                    // The highlight covers only the upper half, and odd heights round down. A
                    // 41-pixel-high shape gives a 20-pixel band.
                    rect.Height >>= 1;
                    // A zero-sized rectangle makes the gradient brush constructor throw, so very
                    // small shapes get no highlight.
                    if (rect.Width > 0 && rect.Height > 0)
                    {
                        // One extra pixel makes the highlight reach the middle line, so 20 becomes
                        // a 21-pixel path.
                        rect.Height = rect.Height + 1;
                        // The top corners use a fixed radius of 5, independent of Radius.
                        using (GraphicsPath topCapsule = GetTopRectanglePath(rect, 5))
                        {
                            // This grows only the brush rectangle, after the path is built, so the
                            // brush is one pixel taller than the path (22 against 21). This keeps
                            // the gradient from tiling over at the path's bottom edge.
                            rect.Height += 1;
                            // White fades from alpha 153 to 51 (about 60% to 20% opacity) along
                            // LinearGradientMode, which every constructor sets to Vertical.
                            using (var barch = new LinearGradientBrush(rect, Color.FromArgb(153, Color.White), Color.FromArgb(51, Color.White), LinearGradientMode))
                            {
                                graphics.FillPath(barch, topCapsule);
                            }
                        }
                    }
                }
                else if (DrawingOptions.HasFlag(DrawingOption.Gradient))
                {
                    using (var barch = new LinearGradientBrush(ClipRectangle, StartColor, EndColor, 90))
                    {
                        graphics.FillPath(barch, path);
                    }
                }
                else
                {
                    using (var barch = new SolidBrush(Color))
                    {
                        graphics.FillPath(barch, path);
                    }
                }
                // The border is drawn after the fill so that it lies on top of it.
                if (!BorderColor.IsEmpty)
                {
                    using (var pen = new Pen(BorderColor))
                    {
                        graphics.DrawPath(pen, path);
                    }
                }
            }
            EndDraw(graphics);
        }

        /// <summary>
        /// Get Rectangle Path for draw rectangle surface
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static GraphicsPath GetRectanglePath(Rectangle rect, float radius)
        {
            // A zero or negative radius gives square corners. The caller owns every returned path
            // and must dispose it, as Draw does.
            if (radius <= 0.0F)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(rect);
                path.CloseFigure();
                return path;
            }
            else if (radius >= Math.Min(rect.Width, rect.Height) / 2.0)
            {
                return CapsuleShape.GetPath(rect);
            }
            float diameter = radius * 2.0F;
            SizeF sizeF = new SizeF(diameter, diameter);
            RectangleF arc = new RectangleF(rect.Location, sizeF);
            GraphicsPath rectanglePath = new GraphicsPath();
            // Corners are added clockwise from top-left. GraphicsPath joins consecutive arcs with
            // straight segments, which form the four edges.
            rectanglePath.AddArc(arc, 180, 90);
            arc.X = rect.Right - diameter;
            rectanglePath.AddArc(arc, 270, 90);
            arc.Y = rect.Bottom - diameter;
            rectanglePath.AddArc(arc, 0, 90);
            arc.X = rect.Left;
            rectanglePath.AddArc(arc, 90, 90);
            rectanglePath.CloseFigure();
            return rectanglePath;
        }

        /// <summary>
        /// Get Rectangle Path with only top round corners
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static GraphicsPath GetTopRectanglePath(Rectangle rect, int radius)
        {
            GraphicsPath gp = new GraphicsPath();
            // Doubling a radius of 5 gives 10x10 corner arcs. Only the top corners are rounded,
            // and the remaining lines trace the right, bottom and left edges square.
            int diameter = radius << 1;
            gp.AddArc(rect.Left, rect.Top, diameter, diameter, 180, 90);
            gp.AddLine(rect.Left + radius, rect.Top, rect.Left + rect.Width - radius, rect.Top);
            gp.AddArc(rect.Left + rect.Width - diameter, rect.Top, diameter, diameter, 270, 90);
            gp.AddLine(rect.Left + rect.Width, rect.Top + radius, rect.Left + rect.Width, rect.Top + rect.Height);
            gp.AddLine(rect.Left + rect.Width, rect.Top + rect.Height, rect.Left, rect.Top + rect.Height);
            gp.AddLine(rect.Left, rect.Top + rect.Height, rect.Left, rect.Top + radius);
            gp.CloseFigure();
            return gp;
        }

        /// <summary>
        /// Initializes a new instance of the RectangleShape class.
        /// </summary>
        /// <param name="clipRectangle"></param>
        public RectangleShape(Rectangle clipRectangle) : base(clipRectangle)
        {
            LinearGradientMode = LinearGradientMode.Vertical;
        }

        /// <summary>
        /// Initializes a new instance of the RectangleShape class.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="size"></param>
        public RectangleShape(Point location, Size size) : base(location, size)
        {
            LinearGradientMode = LinearGradientMode.Vertical;
        }

        /// <summary>
        /// Initializes a new instance of the RectangleShape class.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public RectangleShape(int x, int y, int width, int height) : base(x, y, width, height)
        {
            LinearGradientMode = LinearGradientMode.Vertical;
        }
    }

    /// <summary>
    /// Capsule shape class
    /// </summary>
    [DebuggerStepThrough]
    public class CapsuleShape : ShapeBase
    {
        /// <summary>
        /// Draw self
        /// </summary>
        /// <param name="graphics"></param>
        public override void Draw(Graphics graphics)
        {
            BeginDraw(graphics);
            using (GraphicsPath path = GetPath(ClipRectangle))
            {
                if (DrawingOptions.HasFlag(DrawingOption.Gradient))
                {
                    using (var brush = new LinearGradientBrush(ClipRectangle, StartColor, EndColor, 90))
                    {
                        graphics.FillPath(brush, path);
                    }
                }
                else
                {
                    using (var barch = new SolidBrush(Color))
                    {
                        graphics.FillPath(barch, path);
                    }
                }
                if (!BorderColor.IsEmpty)
                {
                    using (var pen = new Pen(BorderColor))
                    {
                        graphics.DrawPath(pen, path);
                    }

                }
            }
            EndDraw(graphics);
        }

        /// <summary>
        /// Get path for capsule rectangle
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public static GraphicsPath GetPath(Rectangle rect)
        {
            GraphicsPath path = new GraphicsPath();
            try
            {
                // Wide rectangles get half-circles of diameter Height at both ends. For 120x40,
                // the arcs are 40x40 at x offsets 0 and 80.
                if (rect.Width > rect.Height)
                {
                    float diameter = rect.Height;
                    SizeF sizeF = new SizeF(diameter, diameter);
                    RectangleF arc = new RectangleF(rect.Location, sizeF);
                    // Sweeping 180 degrees from 90 traces the left half from bottom to top. The
                    // second arc, from 270, traces the right half from top to bottom.
                    path.AddArc(arc, 90, 180);
                    arc.X = rect.Right - diameter;
                    path.AddArc(arc, 270, 180);
                }
                else if (rect.Width < rect.Height)
                {
                    // Tall rectangles get half-circles of diameter Width at the top and bottom.
                    float diameter = rect.Width;
                    SizeF sizeF = new SizeF(diameter, diameter);
                    RectangleF arc = new RectangleF(rect.Location, sizeF);
                    path.AddArc(arc, 180, 180);
                    arc.Y = rect.Bottom - diameter;
                    path.AddArc(arc, 0, 180);
                }
                else
                {
                    // Equal sides give a plain circle.
                    path.AddEllipse(rect);
                }
            }
            catch
            {
                // Any failure while adding the arcs falls back to an ellipse on the same
                // rectangle.
                path.AddEllipse(rect);
            }
            finally
            {
                // The figure is closed on every path, joining the last arc back to the first.
                path.CloseFigure();
            }
            return path;
        }

        /// <summary>
        /// Initializes a new instance of the CapsuleShape class.
        /// </summary>
        /// <param name="clipRectangle"></param>
        public CapsuleShape(Rectangle clipRectangle) : base(clipRectangle)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CapsuleShape class.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="size"></param>
        public CapsuleShape(Point location, Size size) : base(location, size)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CapsuleShape class.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public CapsuleShape(int x, int y, int width, int height) : base(x, y, width, height)
        {
        }
    }
}
