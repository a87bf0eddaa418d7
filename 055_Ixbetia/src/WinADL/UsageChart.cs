/*
 * Draws a single horizontal bar split into segments, one per point. Each segment's width is
 * proportional to the point's absolute value, and the segments are laid left to right in list
 * order. NaN and infinite values count as zero and get no segment.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using PointF = System.Drawing.PointF;
using RectangleF = System.Drawing.RectangleF;

namespace Ixbetia.WinADL
{
	[DebuggerStepThrough]
	public class UsageChart : ChartBase
	{
		#region Instance Members

		public UsageChart(Rectangle clipRectangle, IEnumerable<DataPoint> points) : base(clipRectangle, points) { }
		public UsageChart(Point location, Size size, IEnumerable<DataPoint> points) : base(location, size, points) { }
		public UsageChart(int x, int y, int width, int height, IEnumerable<DataPoint> points) : base(x, y, width, height, points) { }

		#endregion
		#region Instance Members

		public override void Draw(Graphics graphics)
		{
			BeginDraw(graphics);
			var rect = ClipRectangle;
			if (!BackColor.IsEmpty)
				using (var brush = new SolidBrush(BackColor)) graphics.FillRectangle(brush, ClipRectangle);
			// If the total is zero, no segments are drawn, which also prevents dividing by zero.
			double total = Points.Sum(p => double.IsNaN(p.Y) || double.IsInfinity(p.Y) ? 0 : Math.Abs(p.Y));
			double lastTotal = 0;
			float x = 0;
			if (total != 0)
				foreach (var p in Points.Where(dp => !double.IsNaN(dp.Y) && !double.IsInfinity(dp.Y)))
				{
					lastTotal += Math.Abs(p.Y);
					float lastX = x;
					// Each segment ends at its running share of the width. For example, width 200
					// with values 1, 1 and 2 (total 4) gives segments from 0 to 50, 50 to 100 and
					// 100 to 200.
					x = (float)(lastTotal / total) * rect.Width;
					// Each gradient brush spans the whole rectangle, so a segment shows only its
					// own slice of the gradient. The default gradient runs from the point colour
					// to a lightened version of it.
					if (DrawingOptions.HasFlag(DrawingOption.Gradient))
						if (p.StartColor.IsEmpty || p.EndColor.IsEmpty)
							using (var brush = new LinearGradientBrush(rect, p.Color, p.Color.Lighten(0.7f), LinearGradientMode))
								graphics.FillRectangle(brush, lastX + rect.X, rect.Y, x - lastX, rect.Height);
						else
							using (var brush = new LinearGradientBrush(rect, p.StartColor, p.EndColor, LinearGradientMode))
								graphics.FillRectangle(brush, lastX + rect.X, rect.Y, x - lastX, rect.Height);
					else
						using (var brush = new SolidBrush(p.Color))
							graphics.FillRectangle(brush, lastX + rect.X, rect.Y, x - lastX, rect.Height);
				}
			if (!BorderColor.IsEmpty)
				using (var pen = new Pen(BorderColor)) graphics.DrawRectangle(pen, rect);
			EndDraw(graphics);
		}

		#endregion
	}
}
