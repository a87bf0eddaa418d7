/*
 * Draws a sparkline: the values are joined as a line scaled to fit the padded area, with the
 * minimum at the bottom and the maximum at the top. Optional extras are an average line, a band
 * one standard deviation tall centred on the average, a dot on a chosen final point, and that
 * point's value as text. At least two values are needed to plot anything; the border is drawn
 * regardless.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

namespace Ixbetia.WinADL
{
	[DebuggerStepThrough]
	public class SparkLineChart : ChartBase
	{
		#region Instance Members

		Color _AverageColor = Color.Empty;
		Color _StdDevColor = Color.Empty;
		Color _FinalPointColor = Color.Empty;
		float _LineWidth = 1;
		int _FinalPointSize = 5;
		bool _ShowFinalValue;
		/// <summary>
		/// -1 selects the last value. Any other index outside the value range draws neither the
		/// final dot nor the final value.
		/// </summary>
		int _FinalPointIndex = -1;

		public Color AverageColor { get { return _AverageColor; } set { _AverageColor = value; } }
		public Color StdDevColor { get { return _StdDevColor; } set { _StdDevColor = value; } }
		public Color FinalPointColor { get { return _FinalPointColor; } set { _FinalPointColor = value; } }
		public float LineWidth { get { return _LineWidth; } set { _LineWidth = value; } }
		public int FinalPointIndex { get { return _FinalPointIndex; } set { _FinalPointIndex = value; } }
		public int FinalPointSize { get { return _FinalPointSize; } set { _FinalPointSize = value; } }
		public bool ShowFinalValue { get { return _ShowFinalValue; } set { _ShowFinalValue = value; } }

		public SparkLineChart(Rectangle clipRectangle, IEnumerable<DataPoint> points) : base(clipRectangle, points) { }
		public SparkLineChart(Point location, Size size, IEnumerable<DataPoint> points) : base(location, size, points) { }
		public SparkLineChart(int x, int y, int width, int height, IEnumerable<DataPoint> points) : base(x, y, width, height, points) { }

		#endregion
		#region Instance Members

		public override void Draw(Graphics graphics)
		{
			BeginDraw(graphics);
			var rect = ClipRectangle;
			if (!BackColor.IsEmpty)
				using (var brush = new SolidBrush(BackColor)) graphics.FillRectangle(brush, ClipRectangle);
			// With SkipNaNs set, NaN values are dropped before scaling; otherwise a NaN here would
			// spoil min, max and average. Zero values are plotted.
			var values = Points.Where(dp => !ChartOptions.HasFlag(ChartOption.SkipNaNs) || !double.IsNaN(dp.Y))
					.Select(dp => dp.Y).ToArray();
			// With fewer than two values nothing is plotted, because the horizontal step divides
			// by the count minus one.
			if (values.Length > 1)
			{
				double min = values.Min(), max = values.Max();
				double avg = values.Average();
				// This is the number of pixels per data unit. For example, a height of 40 with
				// padding of 5 and 5 and values from 2 to 8 gives 30 / 6 = 5. When every value is
				// equal the divisor is zero and the factor becomes infinite; that case is handled
				// in the else branch below.
				double verticalScaleFactor = (rect.Height - (Padding.Top + Padding.Bottom)) / Math.Abs(max - min);
				// For example, a padded width of 100 with 5 values places the points 25 pixels
				// apart.
				double horizontalScaleFactor = (double)(rect.Width - (Padding.Left + Padding.Right)) / (values.Length - 1);
				var points = new Point[values.Length];
				if (!double.IsInfinity(verticalScaleFactor))
					for (int i = 0; i < values.Length; i++)
					{
						int x = rect.X + (int)(i * horizontalScaleFactor) + Padding.Left;
						// Using the figures above, value 8 maps to 40 - 6 × 5 - 5 = 5, the top
						// padding edge, and value 2 maps to 35.
						int y = rect.Y + (int)(rect.Height - Math.Abs(values[i] - min) * verticalScaleFactor - Padding.Bottom);
						points[i] = new Point(x, y);
					}
				if (!double.IsInfinity(verticalScaleFactor))
				{
					int avgY = rect.Y + (int)(rect.Height - Math.Abs(avg - min) * verticalScaleFactor - Padding.Bottom);
					if (!_StdDevColor.IsEmpty)
					{
						// This is the population standard deviation: the squared deviations are
						// divided by the count, not by the count minus one.
						double stddev = values.Sum(v => Math.Pow(v - avg, 2));
						stddev = Math.Sqrt(stddev / values.Length);
						var stddevRect = new Rectangle
						{
							Width = rect.Width - (Padding.Left + Padding.Right),
							Height = (int)(stddev * verticalScaleFactor),
							X = rect.X + Padding.Left
						};
						// The band is the standard deviation converted to pixels and centred
						// vertically on the average line.
						stddevRect.Y = avgY - stddevRect.Height / 2;
						using (var brush = new SolidBrush(_StdDevColor)) graphics.FillRectangle(brush, stddevRect);
					}
					if (!_AverageColor.IsEmpty)
						using (var pen = new Pen(_AverageColor, _LineWidth))
							graphics.DrawLine(pen, rect.X + Padding.Left, avgY, rect.Right - Padding.Right, avgY);
					using (var pen = new Pen(Color, _LineWidth)) graphics.DrawLines(pen, points);
					int finalPointIndex = _FinalPointIndex == -1 ? values.Length - 1 :
						_FinalPointIndex > -1 && _FinalPointIndex < points.Length ? _FinalPointIndex : -1;
					if (finalPointIndex != -1 && !_FinalPointColor.IsEmpty)
						using (var brush = new SolidBrush(_FinalPointColor))
							graphics.FillPie(brush, points[finalPointIndex].X - _FinalPointSize / 2, points[finalPointIndex].Y - _FinalPointSize / 2,
								_FinalPointSize, _FinalPointSize, 0, 360);
					if (finalPointIndex != -1 && _ShowFinalValue)
					{
						var font = Font ?? SystemFonts.MessageBoxFont;
						// The value text starts at the inner right edge and is centred vertically
						// using the font height.
						int valueX = rect.Right - Padding.Right;
						int valueY = rect.Y + rect.Height / 2 - font.Height / 2;
						using (var brush = new SolidBrush(ForeColor)) graphics.DrawString(values[finalPointIndex].ToString(),
							Font ?? SystemFonts.MessageBoxFont, brush, valueX, valueY);
					}
				}
				else if (!_AverageColor.IsEmpty)
				{
					// When every value is equal there is no vertical scale, so only the average
					// line is drawn, through the middle of the area.
					int avgY = rect.Y + rect.Height / 2;
					using (var pen = new Pen(_AverageColor, _LineWidth))
						graphics.DrawLine(pen, rect.X + Padding.Left, avgY, rect.Right - Padding.Right, avgY);
				}
			}
			if (!BorderColor.IsEmpty)
				using (var pen = new Pen(BorderColor)) graphics.DrawRectangle(pen, rect);
			EndDraw(graphics);
		}

		#endregion
	}
}
