/*
 * Draws a pie chart and then covers its centre with an ellipse filled with the back colour, which
 * leaves a ring. The ellipse is outlined with the border colour. When ShowTotal is set, the pie's
 * total is written centred in the hole. This depends on PieChart.Draw having computed Total first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using PointF = System.Drawing.PointF;
using RectangleF = System.Drawing.RectangleF;

namespace Ixbetia.WinADL
{
	[DebuggerStepThrough]
	public class DonutChart : PieChart
	{
		#region Instance Members

		/// <summary>
		/// This fraction of the width and of the height is removed from each side to size the hole.
		/// For example, 0.25 on a 200-pixel-wide chart takes 50 pixels off each side and leaves a
		/// hole 100 pixels wide.
		/// </summary>
		float _DonutPercent;
		bool _ShowTotal;

		public float DonutPercent { get { return _DonutPercent; } set { _DonutPercent = value; } }
		public bool ShowTotal { get { return _ShowTotal; } set { _ShowTotal = value; } }

		public DonutChart(Rectangle clipRectangle) : base(clipRectangle) { LinearGradientMode = LinearGradientMode.Horizontal; }
		public DonutChart(Point location, Size size) : base(location, size) { LinearGradientMode = LinearGradientMode.Horizontal; }
		public DonutChart(int x, int y, int width, int height) : base(x, y, width, height) { LinearGradientMode = LinearGradientMode.Horizontal; }
		public DonutChart(Rectangle clipRectangle, IEnumerable<DataPoint> points) : base(clipRectangle, points) { LinearGradientMode = LinearGradientMode.Horizontal; }
		public DonutChart(Point location, Size size, IEnumerable<DataPoint> points) : base(location, size, points) { LinearGradientMode = LinearGradientMode.Horizontal; }
		public DonutChart(int x, int y, int width, int height, IEnumerable<DataPoint> points) : base(x, y, width, height, points) { LinearGradientMode = LinearGradientMode.Horizontal; }

		#endregion
		#region Instance Members

		public override void Draw(Graphics graphics)
		{
			// The base pie is drawn first so the hole covers the wedges, and so that Total holds
			// the sum for this draw.
			base.Draw(graphics);
			BeginDraw(graphics);
			var rect = ClipRectangle;
			// Inflating by negative amounts shrinks the rectangle equally on both sides around its
			// centre.
			rect.Inflate(-(int)(rect.Width * DonutPercent), -(int)(rect.Height * DonutPercent));
			// Takes the top-left corner of the covered area and makes the size positive, so an
			// inverted rectangle still gives a drawable ellipse.
			rect = new Rectangle(Math.Min(rect.X, rect.X + rect.Width), Math.Min(rect.Y, rect.Y + rect.Height), Math.Abs(rect.Width), Math.Abs(rect.Height));
			using (var brush = new SolidBrush(BackColor)) graphics.FillEllipse(brush, rect);
			using (var pen = new Pen(BorderColor)) graphics.DrawEllipse(pen, rect);
			// The total is the sum of the absolute values, with NaN and infinite values left out.
			// It is printed with the default number formatting.
			if (_ShowTotal)
			{
				// A null font falls back to the system message box font, and an empty fore colour
				// falls back to the window text colour.
				var font = Font ?? SystemFonts.MessageBoxFont;
				var foreColor = ForeColor.IsEmpty ? SystemColors.WindowText : ForeColor;
				var layout = new RectangleF(rect.X, rect.Y, Math.Abs(rect.Width), Math.Abs(rect.Height));
				var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center,
					Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
				using (var brush = new SolidBrush(foreColor)) graphics.DrawString(Total.ToString(), font, brush, layout, format);
			}
			EndDraw(graphics);
		}

		#endregion
	}
}
