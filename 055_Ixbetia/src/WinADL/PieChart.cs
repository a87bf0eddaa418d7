/*
 * Draws a pie whose wedges are sized by each point's absolute value. The wedges start at angle 0
 * and together sweep AngleSize degrees. The sum of the values is kept in Total for subclasses to
 * read after Draw. NaN and infinite values get no wedge.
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
	public class PieChart : ChartBase
	{
		#region Instance Members

		/// <summary>
		/// This is the sweep of the whole pie in degrees. 360 gives a full circle; smaller values
		/// give a partial fan starting at 0.
		/// </summary>
		float _AngleSize = 360;
		double _Total;
		
		public float AngleSize { get { return _AngleSize; } set { _AngleSize = value; } }
		protected double Total { get { return _Total; } }

		public PieChart(Rectangle clipRectangle) : base(clipRectangle) { }
		public PieChart(Point location, Size size) : base(location, size) { }
		public PieChart(int x, int y, int width, int height) : base(x, y, width, height) { }
		public PieChart(Rectangle clipRectangle, IEnumerable<DataPoint> points) : base(clipRectangle, points) { }
		public PieChart(Point location, Size size, IEnumerable<DataPoint> points) : base(location, size, points) { }
		public PieChart(int x, int y, int width, int height, IEnumerable<DataPoint> points) : base(x, y, width, height, points) { }

		#endregion
		#region Instance Members

		public override void Draw(Graphics graphics)
		{
			BeginDraw(graphics);
			var rect = ClipRectangle;
			if (!BackColor.IsEmpty)
				using (var brush = new SolidBrush(BackColor)) graphics.FillRectangle(brush, ClipRectangle);
			// NaN and infinite values count as zero. The result is stored, so Total reflects the
			// most recent Draw.
			_Total = Points.Sum(p => double.IsNaN(p.Y) || double.IsInfinity(p.Y) ? 0 : Math.Abs(p.Y));
			double total = 0;
			float angle = 0;
			// A zero total draws no wedges, which also prevents dividing by zero below.
			if (_Total != 0)
				foreach (var p in Points.Where(dp => !double.IsNaN(dp.Y) && !double.IsInfinity(dp.Y)))
				{
					total += Math.Abs(p.Y);
					float lastAngle = angle;
					// Each wedge ends at its running share of the sweep. For values 1 and 3 (total
					// 4), the first wedge spans 0 to 90 and the second spans 90 to 360, a sweep of
					// 270.
					angle = (float)(total / _Total) * _AngleSize;
					// Without both a start and an end colour, the gradient runs from a lightened
					// point colour to the point colour. In both cases it is angled at the wedge's
					// start angle.
					if (DrawingOptions.HasFlag(DrawingOption.Gradient))
						if (p.StartColor.IsEmpty || p.EndColor.IsEmpty)
							using (var brush = new LinearGradientBrush(rect, p.Color.Lighten(0.7f), p.Color, lastAngle))
								graphics.FillPie(brush, rect.X, rect.Y, rect.Width, rect.Height, lastAngle, angle - lastAngle);
						else
							using (var brush = new LinearGradientBrush(rect, p.StartColor, p.EndColor, lastAngle))
								graphics.FillPie(brush, rect.X, rect.Y, rect.Width, rect.Height, lastAngle, angle - lastAngle);
					else
						using (var brush = new SolidBrush(p.Color))
							graphics.FillPie(brush, rect.X, rect.Y, rect.Width, rect.Height, lastAngle, angle - lastAngle);
				}
			if (!BorderColor.IsEmpty)
				if (Math.Abs(_AngleSize) == 360)
					using (var pen = new Pen(BorderColor)) graphics.DrawEllipse(pen, rect);
				else
					using (var pen = new Pen(BorderColor)) graphics.DrawPie(pen, rect, 0, _AngleSize);
			EndDraw(graphics);
		}

		#endregion
	}
}
