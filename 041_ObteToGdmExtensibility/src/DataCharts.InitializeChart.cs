/*
 * Applies one fixed visual style to a TeeChart TChart by assigning property after property on the
 * control passed in; nothing is read back, computed or returned. The assignments run in blocks:
 * the six axes (labels, then title, for each), then footer, header, legend with its symbol and
 * title, panel, sub-footer, sub-header, the back, bottom, left and right walls, and the zoom
 * rectangle. No step reads a value written by an earlier one. The method keeps no state of its
 * own, so calling it again on the same chart writes the same values again.
 */
using Steema.TeeChart;
using System.Drawing;
using Steema.TeeChart.Gdi;
using ObteTo.Gdm;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using Steema.TeeChart.Drawing;

namespace ObteTo.Gdm.Extensibility
{
  /// <summary>
  /// Class containing funcationalities associated with Data Charts (TeeControl). 
  /// </summary>
  public abstract partial class DataCharts 
  {
      /// <summary>
      /// Static, so callers use it without an instance of the abstract DataCharts class, passing
      /// the chart to restyle. The chart is changed in place and its previous look is not saved. A
      /// null control throws NullReferenceException at the first assignment, before anything
      /// changes. If a setter throws partway through, the blocks already run keep their new values
      /// and the rest keep their old ones. Properties not named here, such as axis visibility,
      /// ranges, titles' text or series, are left as they were.
      /// </summary>
      public static void InitializeChart(TChart control) 
      {              
            // Bottom axis labels: no outer bevel, on a solid white brush, in a 9-point non-bold
            // mid-gray font (128, 128, 128). The same label recipe is repeated for Depth,
            // DepthTop, Left, Right and Top, so a change meant for every axis must be made in all
            // six blocks.
            control.Axes.Bottom.Labels.Bevel.Outer = BevelStyles.None;
            control.Axes.Bottom.Labels.Brush.Color = Color.White;
            control.Axes.Bottom.Labels.Brush.Solid = true;
            control.Axes.Bottom.Labels.Brush.Visible = true;
            control.Axes.Bottom.Labels.Font.Bold = false;
            control.Axes.Bottom.Labels.Font.Brush.Color = Color.FromArgb(128, 128, 128);
            control.Axes.Bottom.Labels.Font.Brush.Solid = true;
            control.Axes.Bottom.Labels.Font.Brush.Visible = true;
            control.Axes.Bottom.Labels.Font.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.Bottom.Labels.Font.Shadow.Brush.Solid = true;
            control.Axes.Bottom.Labels.Font.Shadow.Brush.Visible = true;
            // Size and SizeFloat are both given 9 so the integer and float sizes agree. Every font
            // in this method gets such a matching pair, for example 11 and 11F for axis titles and
            // 8 and 8F for the footers. Changing only one of the two leaves the pair out of step.
            control.Axes.Bottom.Labels.Font.Size = 9;
            control.Axes.Bottom.Labels.Font.SizeFloat = 9F;
            // The ImageBevel brush is set to solid LightGray and the shadow brush to solid
            // DarkGray. Almost every element below repeats this pair, so the same two colors run
            // through the whole chart.
            control.Axes.Bottom.Labels.ImageBevel.Brush.Color = Color.LightGray;
            control.Axes.Bottom.Labels.ImageBevel.Brush.Solid = true;
            control.Axes.Bottom.Labels.ImageBevel.Brush.Visible = true;
            control.Axes.Bottom.Labels.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.Bottom.Labels.Shadow.Brush.Solid = true;
            control.Axes.Bottom.Labels.Shadow.Brush.Visible = true;
            // Bottom axis title: angle 0 so it lies flat under the horizontal axis. It has a
            // Silver background and an 11-point font in a darker gray (64, 64, 64) than the
            // 9-point labels, so titles stand out from labels by both size and shade.
            control.Axes.Bottom.Title.Angle = 0;
            control.Axes.Bottom.Title.Bevel.Outer = BevelStyles.None;
            control.Axes.Bottom.Title.Brush.Color = Color.Silver;
            control.Axes.Bottom.Title.Brush.Solid = true;
            control.Axes.Bottom.Title.Brush.Visible = true;
            control.Axes.Bottom.Title.Font.Bold = false;
            control.Axes.Bottom.Title.Font.Brush.Color = Color.FromArgb(64, 64, 64);
            control.Axes.Bottom.Title.Font.Brush.Solid = true;
            control.Axes.Bottom.Title.Font.Brush.Visible = true;
            control.Axes.Bottom.Title.Font.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.Bottom.Title.Font.Shadow.Brush.Solid = true;
            control.Axes.Bottom.Title.Font.Shadow.Brush.Visible = true;
            control.Axes.Bottom.Title.Font.Size = 11;
            control.Axes.Bottom.Title.Font.SizeFloat = 11F;
            control.Axes.Bottom.Title.ImageBevel.Brush.Color = Color.LightGray;
            control.Axes.Bottom.Title.ImageBevel.Brush.Solid = true;
            control.Axes.Bottom.Title.ImageBevel.Brush.Visible = true;
            control.Axes.Bottom.Title.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.Bottom.Title.Shadow.Brush.Solid = true;
            control.Axes.Bottom.Title.Shadow.Brush.Visible = true;
            // The depth axis gets exactly the same label style as the bottom axis: no bevel, white
            // brush, 9-point gray (128, 128, 128) font, DarkGray shadows.
            control.Axes.Depth.Labels.Bevel.Outer = BevelStyles.None;
            control.Axes.Depth.Labels.Brush.Color = Color.White;
            control.Axes.Depth.Labels.Brush.Solid = true;
            control.Axes.Depth.Labels.Brush.Visible = true;
            control.Axes.Depth.Labels.Font.Bold = false;
            control.Axes.Depth.Labels.Font.Brush.Color = Color.FromArgb(128, 128, 128);
            control.Axes.Depth.Labels.Font.Brush.Solid = true;
            control.Axes.Depth.Labels.Font.Brush.Visible = true;
            control.Axes.Depth.Labels.Font.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.Depth.Labels.Font.Shadow.Brush.Solid = true;
            control.Axes.Depth.Labels.Font.Shadow.Brush.Visible = true;
            control.Axes.Depth.Labels.Font.Size = 9;
            control.Axes.Depth.Labels.Font.SizeFloat = 9F;
            control.Axes.Depth.Labels.ImageBevel.Brush.Color = Color.LightGray;
            control.Axes.Depth.Labels.ImageBevel.Brush.Solid = true;
            control.Axes.Depth.Labels.ImageBevel.Brush.Visible = true;
            control.Axes.Depth.Labels.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.Depth.Labels.Shadow.Brush.Solid = true;
            control.Axes.Depth.Labels.Shadow.Brush.Visible = true;
            // The depth title uses angle 0, as the bottom and top titles do. Only the left and
            // right titles are turned.
            control.Axes.Depth.Title.Angle = 0;
            control.Axes.Depth.Title.Bevel.Outer = BevelStyles.None;
            control.Axes.Depth.Title.Brush.Color = Color.Silver;
            control.Axes.Depth.Title.Brush.Solid = true;
            control.Axes.Depth.Title.Brush.Visible = true;
            control.Axes.Depth.Title.Font.Bold = false;
            control.Axes.Depth.Title.Font.Brush.Color = Color.FromArgb(64, 64, 64);
            control.Axes.Depth.Title.Font.Brush.Solid = true;
            control.Axes.Depth.Title.Font.Brush.Visible = true;
            control.Axes.Depth.Title.Font.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.Depth.Title.Font.Shadow.Brush.Solid = true;
            control.Axes.Depth.Title.Font.Shadow.Brush.Visible = true;
            control.Axes.Depth.Title.Font.Size = 11;
            control.Axes.Depth.Title.Font.SizeFloat = 11F;
            control.Axes.Depth.Title.ImageBevel.Brush.Color = Color.LightGray;
            control.Axes.Depth.Title.ImageBevel.Brush.Solid = true;
            control.Axes.Depth.Title.ImageBevel.Brush.Visible = true;
            control.Axes.Depth.Title.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.Depth.Title.Shadow.Brush.Solid = true;
            control.Axes.Depth.Title.Shadow.Brush.Visible = true;
            // DepthTop labels follow the same recipe as the other axes' labels, so all six axes
            // print their tick labels alike.
            control.Axes.DepthTop.Labels.Bevel.Outer = BevelStyles.None;
            control.Axes.DepthTop.Labels.Brush.Color = Color.White;
            control.Axes.DepthTop.Labels.Brush.Solid = true;
            control.Axes.DepthTop.Labels.Brush.Visible = true;
            control.Axes.DepthTop.Labels.Font.Bold = false;
            control.Axes.DepthTop.Labels.Font.Brush.Color = Color.FromArgb(128, 128, 128);
            control.Axes.DepthTop.Labels.Font.Brush.Solid = true;
            control.Axes.DepthTop.Labels.Font.Brush.Visible = true;
            control.Axes.DepthTop.Labels.Font.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.DepthTop.Labels.Font.Shadow.Brush.Solid = true;
            control.Axes.DepthTop.Labels.Font.Shadow.Brush.Visible = true;
            control.Axes.DepthTop.Labels.Font.Size = 9;
            control.Axes.DepthTop.Labels.Font.SizeFloat = 9F;
            control.Axes.DepthTop.Labels.ImageBevel.Brush.Color = Color.LightGray;
            control.Axes.DepthTop.Labels.ImageBevel.Brush.Solid = true;
            control.Axes.DepthTop.Labels.ImageBevel.Brush.Visible = true;
            control.Axes.DepthTop.Labels.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.DepthTop.Labels.Shadow.Brush.Solid = true;
            control.Axes.DepthTop.Labels.Shadow.Brush.Visible = true;
            // The DepthTop title also keeps angle 0 and the same 11-point, Silver-backed style.
            control.Axes.DepthTop.Title.Angle = 0;
            control.Axes.DepthTop.Title.Bevel.Outer = BevelStyles.None;
            control.Axes.DepthTop.Title.Brush.Color = Color.Silver;
            control.Axes.DepthTop.Title.Brush.Solid = true;
            control.Axes.DepthTop.Title.Brush.Visible = true;
            control.Axes.DepthTop.Title.Font.Bold = false;
            control.Axes.DepthTop.Title.Font.Brush.Color = Color.FromArgb(64, 64, 64);
            control.Axes.DepthTop.Title.Font.Brush.Solid = true;
            control.Axes.DepthTop.Title.Font.Brush.Visible = true;
            control.Axes.DepthTop.Title.Font.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.DepthTop.Title.Font.Shadow.Brush.Solid = true;
            control.Axes.DepthTop.Title.Font.Shadow.Brush.Visible = true;
            control.Axes.DepthTop.Title.Font.Size = 11;
            control.Axes.DepthTop.Title.Font.SizeFloat = 11F;
            control.Axes.DepthTop.Title.ImageBevel.Brush.Color = Color.LightGray;
            control.Axes.DepthTop.Title.ImageBevel.Brush.Solid = true;
            control.Axes.DepthTop.Title.ImageBevel.Brush.Visible = true;
            control.Axes.DepthTop.Title.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.DepthTop.Title.Shadow.Brush.Solid = true;
            control.Axes.DepthTop.Title.Shadow.Brush.Visible = true;
            // Left axis labels are styled exactly like the bottom axis labels. Only the title
            // angle differs between the vertical and horizontal axes.
            control.Axes.Left.Labels.Bevel.Outer = BevelStyles.None;
            control.Axes.Left.Labels.Brush.Color = Color.White;
            control.Axes.Left.Labels.Brush.Solid = true;
            control.Axes.Left.Labels.Brush.Visible = true;
            control.Axes.Left.Labels.Font.Bold = false;
            control.Axes.Left.Labels.Font.Brush.Color = Color.FromArgb(128, 128, 128);
            control.Axes.Left.Labels.Font.Brush.Solid = true;
            control.Axes.Left.Labels.Font.Brush.Visible = true;
            control.Axes.Left.Labels.Font.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.Left.Labels.Font.Shadow.Brush.Solid = true;
            control.Axes.Left.Labels.Font.Shadow.Brush.Visible = true;
            control.Axes.Left.Labels.Font.Size = 9;
            control.Axes.Left.Labels.Font.SizeFloat = 9F;
            control.Axes.Left.Labels.ImageBevel.Brush.Color = Color.LightGray;
            control.Axes.Left.Labels.ImageBevel.Brush.Solid = true;
            control.Axes.Left.Labels.ImageBevel.Brush.Visible = true;
            control.Axes.Left.Labels.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.Left.Labels.Shadow.Brush.Solid = true;
            control.Axes.Left.Labels.Shadow.Brush.Visible = true;
            // Angle 90 turns the left title upright to run along the vertical axis. The right
            // title below uses 270 instead, so the two vertical titles face opposite ways. Every
            // other property of the title matches the bottom title.
            control.Axes.Left.Title.Angle = 90;
            control.Axes.Left.Title.Bevel.Outer = BevelStyles.None;
            control.Axes.Left.Title.Brush.Color = Color.Silver;
            control.Axes.Left.Title.Brush.Solid = true;
            control.Axes.Left.Title.Brush.Visible = true;
            control.Axes.Left.Title.Font.Bold = false;
            control.Axes.Left.Title.Font.Brush.Color = Color.FromArgb(64, 64, 64);
            control.Axes.Left.Title.Font.Brush.Solid = true;
            control.Axes.Left.Title.Font.Brush.Visible = true;
            control.Axes.Left.Title.Font.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.Left.Title.Font.Shadow.Brush.Solid = true;
            control.Axes.Left.Title.Font.Shadow.Brush.Visible = true;
            control.Axes.Left.Title.Font.Size = 11;
            control.Axes.Left.Title.Font.SizeFloat = 11F;
            control.Axes.Left.Title.ImageBevel.Brush.Color = Color.LightGray;
            control.Axes.Left.Title.ImageBevel.Brush.Solid = true;
            control.Axes.Left.Title.ImageBevel.Brush.Visible = true;
            control.Axes.Left.Title.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.Left.Title.Shadow.Brush.Solid = true;
            control.Axes.Left.Title.Shadow.Brush.Visible = true;
            // Right axis labels get the same shared label recipe as the other five axes.
            control.Axes.Right.Labels.Bevel.Outer = BevelStyles.None;
            control.Axes.Right.Labels.Brush.Color = Color.White;
            control.Axes.Right.Labels.Brush.Solid = true;
            control.Axes.Right.Labels.Brush.Visible = true;
            control.Axes.Right.Labels.Font.Bold = false;
            control.Axes.Right.Labels.Font.Brush.Color = Color.FromArgb(128, 128, 128);
            control.Axes.Right.Labels.Font.Brush.Solid = true;
            control.Axes.Right.Labels.Font.Brush.Visible = true;
            control.Axes.Right.Labels.Font.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.Right.Labels.Font.Shadow.Brush.Solid = true;
            control.Axes.Right.Labels.Font.Shadow.Brush.Visible = true;
            control.Axes.Right.Labels.Font.Size = 9;
            control.Axes.Right.Labels.Font.SizeFloat = 9F;
            control.Axes.Right.Labels.ImageBevel.Brush.Color = Color.LightGray;
            control.Axes.Right.Labels.ImageBevel.Brush.Solid = true;
            control.Axes.Right.Labels.ImageBevel.Brush.Visible = true;
            control.Axes.Right.Labels.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.Right.Labels.Shadow.Brush.Solid = true;
            control.Axes.Right.Labels.Shadow.Brush.Visible = true;
            // Angle 270 is the counterpart of the left title's 90. For example, swapping these two
            // values would make both side titles face inward or both outward, instead of the
            // mirrored pair set here.
            control.Axes.Right.Title.Angle = 270;
            control.Axes.Right.Title.Bevel.Outer = BevelStyles.None;
            control.Axes.Right.Title.Brush.Color = Color.Silver;
            control.Axes.Right.Title.Brush.Solid = true;
            control.Axes.Right.Title.Brush.Visible = true;
            control.Axes.Right.Title.Font.Bold = false;
            control.Axes.Right.Title.Font.Brush.Color = Color.FromArgb(64, 64, 64);
            control.Axes.Right.Title.Font.Brush.Solid = true;
            control.Axes.Right.Title.Font.Brush.Visible = true;
            control.Axes.Right.Title.Font.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.Right.Title.Font.Shadow.Brush.Solid = true;
            control.Axes.Right.Title.Font.Shadow.Brush.Visible = true;
            control.Axes.Right.Title.Font.Size = 11;
            control.Axes.Right.Title.Font.SizeFloat = 11F;
            control.Axes.Right.Title.ImageBevel.Brush.Color = Color.LightGray;
            control.Axes.Right.Title.ImageBevel.Brush.Solid = true;
            control.Axes.Right.Title.ImageBevel.Brush.Visible = true;
            control.Axes.Right.Title.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.Right.Title.Shadow.Brush.Solid = true;
            control.Axes.Right.Title.Shadow.Brush.Visible = true;
            // Top axis labels get the same recipe as the other axes, finishing the six-axis label
            // set.
            control.Axes.Top.Labels.Bevel.Outer = BevelStyles.None;
            control.Axes.Top.Labels.Brush.Color = Color.White;
            control.Axes.Top.Labels.Brush.Solid = true;
            control.Axes.Top.Labels.Brush.Visible = true;
            control.Axes.Top.Labels.Font.Bold = false;
            control.Axes.Top.Labels.Font.Brush.Color = Color.FromArgb(128, 128, 128);
            control.Axes.Top.Labels.Font.Brush.Solid = true;
            control.Axes.Top.Labels.Font.Brush.Visible = true;
            control.Axes.Top.Labels.Font.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.Top.Labels.Font.Shadow.Brush.Solid = true;
            control.Axes.Top.Labels.Font.Shadow.Brush.Visible = true;
            control.Axes.Top.Labels.Font.Size = 9;
            control.Axes.Top.Labels.Font.SizeFloat = 9F;
            control.Axes.Top.Labels.ImageBevel.Brush.Color = Color.LightGray;
            control.Axes.Top.Labels.ImageBevel.Brush.Solid = true;
            control.Axes.Top.Labels.ImageBevel.Brush.Visible = true;
            control.Axes.Top.Labels.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.Top.Labels.Shadow.Brush.Solid = true;
            control.Axes.Top.Labels.Shadow.Brush.Visible = true;
            // The top title stays flat at angle 0, like the bottom title it mirrors.
            control.Axes.Top.Title.Angle = 0;
            control.Axes.Top.Title.Bevel.Outer = BevelStyles.None;
            control.Axes.Top.Title.Brush.Color = Color.Silver;
            control.Axes.Top.Title.Brush.Solid = true;
            control.Axes.Top.Title.Brush.Visible = true;
            control.Axes.Top.Title.Font.Bold = false;
            control.Axes.Top.Title.Font.Brush.Color = Color.FromArgb(64, 64, 64);
            control.Axes.Top.Title.Font.Brush.Solid = true;
            control.Axes.Top.Title.Font.Brush.Visible = true;
            control.Axes.Top.Title.Font.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.Top.Title.Font.Shadow.Brush.Solid = true;
            control.Axes.Top.Title.Font.Shadow.Brush.Visible = true;
            control.Axes.Top.Title.Font.Size = 11;
            control.Axes.Top.Title.Font.SizeFloat = 11F;
            control.Axes.Top.Title.ImageBevel.Brush.Color = Color.LightGray;
            control.Axes.Top.Title.ImageBevel.Brush.Solid = true;
            control.Axes.Top.Title.ImageBevel.Brush.Visible = true;
            control.Axes.Top.Title.Shadow.Brush.Color = Color.DarkGray;
            control.Axes.Top.Title.Shadow.Brush.Solid = true;
            control.Axes.Top.Title.Shadow.Brush.Visible = true;
            // Footer: no bevel, Silver background and an 8-point red font. The red text marks the
            // footer apart from the grays used everywhere else. The sub-footer block below repeats
            // these values exactly.
            control.Footer.Bevel.Outer = BevelStyles.None;
            control.Footer.Brush.Color = Color.Silver;
            control.Footer.Brush.Solid = true;
            control.Footer.Brush.Visible = true;
            control.Footer.Font.Bold = false;
            // Red is used only for the footer and sub-footer text; every other text color in this
            // method is gray or black.
            control.Footer.Font.Brush.Color = Color.Red;
            control.Footer.Font.Brush.Solid = true;
            control.Footer.Font.Brush.Visible = true;
            control.Footer.Font.Shadow.Brush.Color = Color.DarkGray;
            control.Footer.Font.Shadow.Brush.Solid = true;
            control.Footer.Font.Shadow.Brush.Visible = true;
            control.Footer.Font.Size = 8;
            control.Footer.Font.SizeFloat = 8F;
            control.Footer.ImageBevel.Brush.Color = Color.LightGray;
            control.Footer.ImageBevel.Brush.Solid = true;
            control.Footer.ImageBevel.Brush.Visible = true;
            control.Footer.Shadow.Brush.Color = Color.DarkGray;
            control.Footer.Shadow.Brush.Solid = true;
            control.Footer.Shadow.Brush.Visible = true;
            // Header: a solid background of (192, 192, 192), the same RGB as Color.Silver used for
            // the footer. It has a 12-point gray font, the largest size set here, shared only with
            // the sub-header.
            control.Header.Bevel.Outer = BevelStyles.None;
            control.Header.Brush.Color = Color.FromArgb(192, 192, 192);
            // The gradient colors run from (255, 215, 0) at the start, through mid gray (128, 128,
            // 128) with UseMiddle on, to white at the end. Only the gradient's colors and
            // UseMiddle are assigned; nothing here switches the gradient itself on or off. The
            // same three colors are given to the legend, bottom wall, left wall and right wall.
            control.Header.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 255);
            control.Header.Brush.Gradient.MiddleColor = Color.FromArgb(128, 128, 128);
            control.Header.Brush.Gradient.StartColor = Color.FromArgb(255, 215, 0);
            control.Header.Brush.Gradient.UseMiddle = true;
            control.Header.Brush.Solid = true;
            control.Header.Brush.Visible = true;
            control.Header.Font.Bold = false;
            control.Header.Font.Brush.Color = Color.Gray;
            control.Header.Font.Brush.Solid = true;
            control.Header.Font.Brush.Visible = true;
            control.Header.Font.Shadow.Brush.Color = Color.DarkGray;
            control.Header.Font.Shadow.Brush.Solid = true;
            control.Header.Font.Shadow.Brush.Visible = true;
            control.Header.Font.Size = 12;
            control.Header.Font.SizeFloat = 12F;
            control.Header.ImageBevel.Brush.Color = Color.LightGray;
            control.Header.ImageBevel.Brush.Solid = true;
            control.Header.ImageBevel.Brush.Visible = true;
            // (169, 169, 169) has the same RGB as Color.DarkGray, so the header shadow matches the
            // DarkGray shadows set by name elsewhere. The sub-header repeats this value.
            control.Header.Shadow.Brush.Color = Color.FromArgb(169, 169, 169);
            control.Header.Shadow.Brush.Solid = true;
            control.Header.Shadow.Brush.Visible = true;
            // Legend: white background with the same three-color gradient settings as the header,
            // and a 9-point dark-gray font (64, 64, 64). This matches the axis titles' color but
            // uses the labels' size.
            control.Legend.Bevel.Outer = BevelStyles.None;
            control.Legend.Brush.Color = Color.White;
            control.Legend.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 255);
            control.Legend.Brush.Gradient.MiddleColor = Color.FromArgb(128, 128, 128);
            control.Legend.Brush.Gradient.StartColor = Color.FromArgb(255, 215, 0);
            control.Legend.Brush.Gradient.UseMiddle = true;
            control.Legend.Brush.Solid = true;
            control.Legend.Brush.Visible = true;
            control.Legend.Font.Bold = false;
            control.Legend.Font.Brush.Color = Color.FromArgb(64, 64, 64);
            control.Legend.Font.Brush.Solid = true;
            control.Legend.Font.Brush.Visible = true;
            control.Legend.Font.Shadow.Brush.Color = Color.DarkGray;
            control.Legend.Font.Shadow.Brush.Solid = true;
            control.Legend.Font.Shadow.Brush.Visible = true;
            control.Legend.Font.Size = 9;
            control.Legend.Font.SizeFloat = 9F;
            control.Legend.ImageBevel.Brush.Color = Color.LightGray;
            control.Legend.ImageBevel.Brush.Solid = true;
            control.Legend.ImageBevel.Brush.Visible = true;
            // The legend's own shadow brush is black (0, 0, 0), unlike the DarkGray used for
            // almost every other shadow. Only the header and sub-header also give their shadows a
            // numeric color instead of a named one.
            control.Legend.Shadow.Brush.Color = Color.FromArgb(0, 0, 0);
            control.Legend.Shadow.Brush.Solid = true;
            control.Legend.Shadow.Brush.Visible = true;
            // Only the shadow brush of the legend symbols is styled. The symbols' other properties
            // are left as they were.
            control.Legend.Symbol.Shadow.Brush.Color = Color.DarkGray;
            control.Legend.Symbol.Shadow.Brush.Solid = true;
            control.Legend.Symbol.Shadow.Brush.Visible = true;
            // Legend title: white background and black text at 8 points. It is the only text this
            // method makes bold; every other font has Bold set to false.
            control.Legend.Title.Bevel.Outer = BevelStyles.None;
            control.Legend.Title.Brush.Color = Color.White;
            control.Legend.Title.Brush.Solid = true;
            control.Legend.Title.Brush.Visible = true;
            control.Legend.Title.Font.Bold = true;
            control.Legend.Title.Font.Brush.Color = Color.Black;
            control.Legend.Title.Font.Brush.Solid = true;
            control.Legend.Title.Font.Brush.Visible = true;
            control.Legend.Title.Font.Shadow.Brush.Color = Color.DarkGray;
            control.Legend.Title.Font.Shadow.Brush.Solid = true;
            control.Legend.Title.Font.Shadow.Brush.Visible = true;
            control.Legend.Title.Font.Size = 8;
            control.Legend.Title.Font.SizeFloat = 8F;
            control.Legend.Title.ImageBevel.Brush.Color = Color.LightGray;
            control.Legend.Title.ImageBevel.Brush.Solid = true;
            control.Legend.Title.ImageBevel.Brush.Visible = true;
            control.Legend.Title.Shadow.Brush.Color = Color.DarkGray;
            control.Legend.Title.Shadow.Brush.Solid = true;
            control.Legend.Title.Shadow.Brush.Visible = true;
            // The panel behind the chart is the only element given a Raised outer bevel; every
            // other bevel set here is None. Its brush is solid white (255, 255, 255).
            control.Panel.Bevel.Outer = BevelStyles.Raised;
            control.Panel.Brush.Color = Color.FromArgb(255, 255, 255);
            control.Panel.Brush.Solid = true;
            control.Panel.Brush.Visible = true;
            control.Panel.ImageBevel.Brush.Color = Color.LightGray;
            control.Panel.ImageBevel.Brush.Solid = true;
            control.Panel.ImageBevel.Brush.Visible = true;
            control.Panel.Shadow.Brush.Color = Color.DarkGray;
            control.Panel.Shadow.Brush.Solid = true;
            control.Panel.Shadow.Brush.Visible = true;
            // The sub-footer copies the footer's values one for one: Silver background, 8-point
            // red font and DarkGray shadows. The two blocks need to be edited together to keep
            // them matched.
            control.SubFooter.Bevel.Outer = BevelStyles.None;
            control.SubFooter.Brush.Color = Color.Silver;
            control.SubFooter.Brush.Solid = true;
            control.SubFooter.Brush.Visible = true;
            control.SubFooter.Font.Bold = false;
            control.SubFooter.Font.Brush.Color = Color.Red;
            control.SubFooter.Font.Brush.Solid = true;
            control.SubFooter.Font.Brush.Visible = true;
            control.SubFooter.Font.Shadow.Brush.Color = Color.DarkGray;
            control.SubFooter.Font.Shadow.Brush.Solid = true;
            control.SubFooter.Font.Shadow.Brush.Visible = true;
            control.SubFooter.Font.Size = 8;
            control.SubFooter.Font.SizeFloat = 8F;
            control.SubFooter.ImageBevel.Brush.Color = Color.LightGray;
            control.SubFooter.ImageBevel.Brush.Solid = true;
            control.SubFooter.ImageBevel.Brush.Visible = true;
            control.SubFooter.Shadow.Brush.Color = Color.DarkGray;
            control.SubFooter.Shadow.Brush.Solid = true;
            control.SubFooter.Shadow.Brush.Visible = true;
            // The sub-header matches the header's background (192, 192, 192), 12-point size and
            // (169, 169, 169) shadow. It sets no gradient colors, and its font is (128, 128, 128)
            // instead of the header's Color.Gray.
            control.SubHeader.Bevel.Outer = BevelStyles.None;
            control.SubHeader.Brush.Color = Color.FromArgb(192, 192, 192);
            control.SubHeader.Brush.Solid = true;
            control.SubHeader.Brush.Visible = true;
            control.SubHeader.Font.Bold = false;
            control.SubHeader.Font.Brush.Color = Color.FromArgb(128, 128, 128);
            control.SubHeader.Font.Brush.Solid = true;
            control.SubHeader.Font.Brush.Visible = true;
            control.SubHeader.Font.Shadow.Brush.Color = Color.DarkGray;
            control.SubHeader.Font.Shadow.Brush.Solid = true;
            control.SubHeader.Font.Shadow.Brush.Visible = true;
            control.SubHeader.Font.Size = 12;
            control.SubHeader.Font.SizeFloat = 12F;
            control.SubHeader.ImageBevel.Brush.Color = Color.LightGray;
            control.SubHeader.ImageBevel.Brush.Solid = true;
            control.SubHeader.ImageBevel.Brush.Visible = true;
            control.SubHeader.Shadow.Brush.Color = Color.FromArgb(169, 169, 169);
            control.SubHeader.Shadow.Brush.Solid = true;
            control.SubHeader.Shadow.Brush.Visible = true;
            // Back wall: the brush color is Silver, but the brush's Visible flag is false, so the
            // Silver fill is configured yet switched off. The ImageBevel and shadow brushes are
            // still set to the shared LightGray and DarkGray.
            control.Walls.Back.Bevel.Outer = BevelStyles.None;
            control.Walls.Back.Brush.Color = Color.Silver;
            // Color.FromArgb(0, 0, 0, 0) has alpha 0, so this middle gradient color is fully
            // transparent black. This is the only gradient color assigned on the back wall.
            control.Walls.Back.Brush.Gradient.MiddleColor = Color.FromArgb(0, 0, 0, 0);
            control.Walls.Back.Brush.Solid = true;
            control.Walls.Back.Brush.Visible = false;
            control.Walls.Back.ImageBevel.Brush.Color = Color.LightGray;
            control.Walls.Back.ImageBevel.Brush.Solid = true;
            control.Walls.Back.ImageBevel.Brush.Visible = true;
            control.Walls.Back.Shadow.Brush.Color = Color.DarkGray;
            control.Walls.Back.Shadow.Brush.Solid = true;
            control.Walls.Back.Shadow.Brush.Visible = true;
            // The bottom wall gets a white brush and the shared three-color gradient settings. Its
            // brushes are all styled even though the wall is hidden at the end of the block.
            control.Walls.Bottom.Bevel.Outer = BevelStyles.None;
            control.Walls.Bottom.Brush.Color = Color.White;
            control.Walls.Bottom.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 255);
            control.Walls.Bottom.Brush.Gradient.MiddleColor = Color.FromArgb(128, 128, 128);
            control.Walls.Bottom.Brush.Gradient.StartColor = Color.FromArgb(255, 215, 0);
            control.Walls.Bottom.Brush.Gradient.UseMiddle = true;
            control.Walls.Bottom.Brush.Solid = true;
            control.Walls.Bottom.Brush.Visible = true;
            control.Walls.Bottom.ImageBevel.Brush.Color = Color.LightGray;
            control.Walls.Bottom.ImageBevel.Brush.Solid = true;
            control.Walls.Bottom.ImageBevel.Brush.Visible = true;
            control.Walls.Bottom.Shadow.Brush.Color = Color.DarkGray;
            control.Walls.Bottom.Shadow.Brush.Solid = true;
            control.Walls.Bottom.Shadow.Brush.Visible = true;
            // Hiding the wall after styling it keeps the prepared look in place: setting Visible
            // back to true elsewhere shows the wall with these colors.
            control.Walls.Bottom.Visible = false;
            // The left wall uses a LightYellow brush plus the shared gradient colors, and is
            // hidden at the end of its block just like the bottom wall.
            control.Walls.Left.Bevel.Outer = BevelStyles.None;
            control.Walls.Left.Brush.Color = Color.LightYellow;
            control.Walls.Left.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 255);
            control.Walls.Left.Brush.Gradient.MiddleColor = Color.FromArgb(128, 128, 128);
            control.Walls.Left.Brush.Gradient.StartColor = Color.FromArgb(255, 215, 0);
            control.Walls.Left.Brush.Gradient.UseMiddle = true;
            control.Walls.Left.Brush.Solid = true;
            control.Walls.Left.Brush.Visible = true;
            control.Walls.Left.ImageBevel.Brush.Color = Color.LightGray;
            control.Walls.Left.ImageBevel.Brush.Solid = true;
            control.Walls.Left.ImageBevel.Brush.Visible = true;
            control.Walls.Left.Shadow.Brush.Color = Color.DarkGray;
            control.Walls.Left.Shadow.Brush.Solid = true;
            control.Walls.Left.Shadow.Brush.Visible = true;
            control.Walls.Left.Visible = false;
            // The right wall gets the same LightYellow brush and gradient as the left wall, but
            // its Visible flag is never assigned, so it keeps whatever visibility the control
            // already had. This is unlike the bottom and left walls, which are explicitly hidden.
            control.Walls.Right.Bevel.Outer = BevelStyles.None;
            control.Walls.Right.Brush.Color = Color.LightYellow;
            control.Walls.Right.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 255);
            control.Walls.Right.Brush.Gradient.MiddleColor = Color.FromArgb(128, 128, 128);
            control.Walls.Right.Brush.Gradient.StartColor = Color.FromArgb(255, 215, 0);
            control.Walls.Right.Brush.Gradient.UseMiddle = true;
            control.Walls.Right.Brush.Solid = true;
            control.Walls.Right.Brush.Visible = true;
            control.Walls.Right.ImageBevel.Brush.Color = Color.LightGray;
            control.Walls.Right.ImageBevel.Brush.Solid = true;
            control.Walls.Right.ImageBevel.Brush.Visible = true;
            control.Walls.Right.Shadow.Brush.Color = Color.DarkGray;
            control.Walls.Right.Shadow.Brush.Solid = true;
            control.Walls.Right.Shadow.Brush.Visible = true;
            // Only the zoom rectangle's brush is set: solid LightBlue with Visible true. Other
            // zoom settings are left as the control had them.
            control.Zoom.Brush.Color = Color.LightBlue;
            control.Zoom.Brush.Solid = true;
            control.Zoom.Brush.Visible = true;
      }
  }
}
