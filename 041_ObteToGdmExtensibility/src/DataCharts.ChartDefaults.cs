using Steema.TeeChart.Drawing;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
    public abstract partial class DataCharts
    {
        //Reset the Theme for defined Chart control, by removing the styles and setting to default values.
        private static void ResetTheme(Steema.TeeChart.Axis axis)
        {
            //setting the axis shapes appearance
            axis.Labels.Bevel.ColorOne = System.Drawing.SystemColors.Window;
            axis.Labels.Bevel.ColorTwo = System.Drawing.SystemColors.Window;
            axis.Title.Bevel.ColorOne = System.Drawing.SystemColors.Window;
            axis.Title.Bevel.ColorTwo = System.Drawing.SystemColors.Window;
            // The axis line itself is hidden, so only the labels, ticks and dotted grid mark each
            // axis.
            axis.AxisPen.Visible = false;

            //setting the axis grid, tickline, and minor tickline appearance
            axis.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            axis.Grid.Color = System.Drawing.Color.LightGray;
            axis.MinorTicks.Color = System.Drawing.Color.LightGray;
            axis.Ticks.Color = System.Drawing.Color.DarkGray;
        }

        //Reset the Theme for defined Wall control, by removing the styles and setting to default values.
        private static void ResetTheme(Steema.TeeChart.Wall wall)
        {
            wall.Bevel.ColorOne = System.Drawing.SystemColors.Window;
            wall.Bevel.ColorTwo = System.Drawing.SystemColors.Window;
            wall.Brush.Color = System.Drawing.SystemColors.Window;
            wall.Pen.Color = System.Drawing.SystemColors.ButtonShadow;
            // Turning the gradient off lets the plain brush colour fill the wall.
            wall.Gradient.Visible = false;
        }

        //Reset the Theme for defined Panel in the chart control
        private static void ResetTheme(Steema.TeeChart.Panel panel)
        {
            panel.Bevel.ColorOne = System.Drawing.SystemColors.Window;
            panel.Bevel.ColorTwo = System.Drawing.SystemColors.Window;
            panel.Pen.Color = System.Drawing.SystemColors.WindowText;
            panel.Brush.Color = System.Drawing.SystemColors.Window;
            // Zero transparency gives a fully opaque panel.
            panel.Brush.Transparency = 0;
            panel.Gradient.Visible = false;
            // Both the panel gradient and the brush gradient are turned off so that the flat
            // Window colour shows.
            panel.Brush.Gradient.Visible = false;
        }

        //Reset the Theme for defined Legend control, by removing the styles and setting to default values.
        private static void ResetTheme(Steema.TeeChart.Legend legend)
        {
            legend.Bevel.ColorOne = System.Drawing.SystemColors.Window;
            legend.Bevel.ColorTwo = System.Drawing.SystemColors.Window;
            legend.Title.Bevel.ColorOne = System.Drawing.SystemColors.Window;
            legend.Title.Bevel.ColorTwo = System.Drawing.SystemColors.Window;
        }

        //Reset the Theme for defined Title in the chart control
        private static void ResetTheme(Steema.TeeChart.Title title)
        {
            title.Bevel.ColorOne = System.Drawing.SystemColors.Window;
            title.Bevel.ColorTwo = System.Drawing.SystemColors.Window;
        }

        //Set the all default properties to the defined Chart control
        public static void SetChartDefaults(Steema.TeeChart.TChart control)
        {
            //Set the Chart Default Theme
            control.Graphics3D.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            // The optimized buffer is combined with high-quality smoothing so the chart redraws
            // without flicker.
            control.Graphics3D.BufferStyle = BufferStyle.OptimizedBuffer;

            //Aspect
            control.Aspect.ClipPoints = true;
            control.Aspect.Chart3DPercent = 90;
            control.Aspect.Elevation = 348;
            control.Aspect.Orthogonal = false;
            control.Aspect.Perspective = 62;
            control.Aspect.Rotation = 329;
            control.Aspect.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            control.Aspect.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            control.Aspect.Zoom = 70;
            // View3D is switched off here, so the elevation, rotation, perspective, depth percent
            // and zoom values set above only show if 3D is turned on again later.
            control.Aspect.View3D = false;
            control.Panel.Pen.Visible = false;

            //Set the panning default properties.
            control.Panning.Allow = Steema.TeeChart.ScrollModes.Both;  //as to be True to x and y Scroll the chart view
            // Panning works on both axes, but only while the right mouse button is held down.
            control.Panning.MouseButton = MouseButtons.Right;           // Mouse down + moving right apply
            // Panning also needs the Shift key held, which keeps a plain right-drag free for other
            // use.
            control.Panning.KeyShift = Keys.Shift;                      //Shift Key should be pressed to release scroll drawing

            //set the default Chart Legend property values
            control.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Series;
            control.Legend.Pen.Visible = false;
            control.Legend.Symbol.Squared = true;
            control.Legend.Shadow.Visible = false;
            control.Legend.Font.Size = 7;
            // The legend is styled first and then hidden, so those settings apply as soon as a
            // caller sets Visible to true.
            control.Legend.Visible = false;

            //set the default Left,Top,Right,Bottom axes properties
            ResetStyle(control.Axes.Left);
            // The 3-pixel offsets at each end of every axis keep points at the data limits from
            // being drawn on the chart edge.
            control.Axes.Left.MaximumOffset = 3;
            control.Axes.Left.MinimumOffset = 3;
            control.Axes.Left.Logarithmic = false;

            ResetStyle(control.Axes.Top);
            control.Axes.Top.MaximumOffset = 3;
            control.Axes.Top.MinimumOffset = 3;

            ResetStyle(control.Axes.Right);
            control.Axes.Right.MaximumOffset = 3;
            control.Axes.Right.MinimumOffset = 3;

            ResetStyle(control.Axes.Bottom);
            control.Axes.Bottom.MaximumOffset = 3;
            control.Axes.Bottom.MinimumOffset = 3;

            //set the depth axes properties
            ResetStyle(control.Axes.Depth);
            control.Axes.Depth.MaximumOffset = 3;
            control.Axes.Depth.MinimumOffset = 3;
            // The depth axis is made visible, but it is only drawn in a 3D view, which is disabled
            // above.
            control.Axes.Depth.Visible = true;

            control.Axes.DepthTop.MaximumOffset = 3;
            control.Axes.DepthTop.MinimumOffset = 3;
            ResetStyle(control.Axes.DepthTop);

            //set the color of the walls to transparent
            control.Walls.Left.Color = System.Drawing.Color.Transparent;
            control.Walls.Right.Color = System.Drawing.Color.Transparent;
            control.Walls.Bottom.Color = System.Drawing.Color.Transparent;
            // Transparent walls let the panel colour show through behind the series.
            control.Walls.Back.Color = System.Drawing.Color.Transparent;

            //set the header,footer as invisible
            control.Header.Visible = false;
            // Clearing the text as well as hiding the header means that showing it again displays
            // nothing until new text is set.
            control.Header.Text = string.Empty;
            
            control.Footer.Visible = false;
            // Same as the header: the footer stays empty even if made visible again.
            control.Footer.Text = string.Empty;

            //set the zoom default properties.
            control.Zoom.Animated = false;
            // With history off, earlier zoom steps are not kept.
            control.Zoom.History = false;

            //To Refresh the chart control
            control.Invalidate();
        }
    }
}
