/*
 * Draws a legend for a chart's data points. It fills an optional background, then draws one entry
 * per point: a marker in the point's colour followed by a text label. Entries run left to right,
 * or top to bottom when the Multiline option is set. The points and the NaN/zero skipping rule
 * come from the owning chart each time it draws.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Drawing.Drawing2D;
using PointF = System.Drawing.PointF;
using RectangleF = System.Drawing.RectangleF;

namespace Ixbetia.WinADL
{
	[DebuggerStepThrough]
	public class LegendArea : ShapeBase
	{
		#region Instance Members

		/// <summary>
		/// This is the owning chart. Its Points and ChartOptions are read again on every Draw.
		/// </summary>
		readonly ChartBase _Chart;
		LegendLabelStyle _LabelStyle = LegendLabelStyle.Label;
		LegendMarkerStyle _MarkerStyle = LegendMarkerStyle.Square;
		/// <summary>
		/// When this is empty, markers are outlined with the legend's BorderColor. If that is empty
		/// as well, markers get no outline.
		/// </summary>
		Color _MarkerBorderColor = Color.Empty;
		int _MarkerSize = 5;
		LegendOption _LegendOptions;

		public ChartBase Chart { get { return _Chart; } }
		public DataPoints Points { get { return _Chart.Points; } }
		public LegendLabelStyle LabelStyle { get { return _LabelStyle; } set { _LabelStyle = value; } }
		public LegendMarkerStyle MarkerStyle { get { return _MarkerStyle; } set { _MarkerStyle = value; } }
		public int MarkerSize { get { return _MarkerSize; } set { _MarkerSize = value; } }
		public Color MarkerBorderColor { get { return _MarkerBorderColor; } set { _MarkerBorderColor = value; } }
		public LegendOption LegendOptions { get { return _LegendOptions; } set { _LegendOptions = value; } }

		protected internal LegendArea(Rectangle clipRectangle, ChartBase chart) : base(clipRectangle) { _Chart = chart; }
		protected internal LegendArea(Point location, Size size, ChartBase chart) : base(location, size) { _Chart = chart; }
		protected internal LegendArea(int x, int y, int width, int height, ChartBase chart) : base(x, y, width, height) { _Chart = chart; }

		#endregion
		#region Instance Members

		public override void Draw(Graphics graphics)
		{
			BeginDraw(graphics);
			if (!BackColor.IsEmpty)
				using (var brush = new SolidBrush(BackColor)) graphics.FillRectangle(brush, ClipRectangle);
			if (Points != null && Points.Count > 0)
			{
				var rect = ClipRectangle;
				// Inflate applies to both sides, so Margin.Left trims the left and right edges and
				// Margin.Top trims the top and bottom edges.
				rect.Inflate(-Margin.Left, -Margin.Top);
				var font = Font ?? SystemFonts.MessageBoxFont;
				var markerBorderColor = MarkerBorderColor.IsEmpty ? BorderColor : MarkerBorderColor;
				var foreColor = ForeColor.IsEmpty ? SystemColors.WindowText : ForeColor;
				var format = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center,
					Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
				// The row height is the larger of the marker size and the font height, plus the
				// bottom spacing. For example, a marker of 5, a font height of 15 and spacing of 2
				// give 17.
				int pitch = Math.Max(_MarkerSize, font.Height) + Spacing.Bottom;
				// LegendRect is the cursor for the current entry. It moves down or right after
				// each label.
				var LegendRect = rect; LegendRect.Height = pitch;
				// With SkipNaNs set, NaN and zero values get no entry; with it cleared every point is
				// listed.
				foreach (var p in Points
					.Where(dp => !_Chart.ChartOptions.HasFlag(ChartOption.SkipNaNs) || !double.IsNaN(dp.Y))
					.Where(dp => !_Chart.ChartOptions.HasFlag(ChartOption.SkipNaNs) || dp.Y != 0).ToArray())
				{
					// Centres the marker vertically in the row with integer division. With a row
					// of 17 and a marker of 5, it sits at Y + 8 - 2 = Y + 6.
					var markerRect = LegendRect; markerRect.Y = LegendRect.Y + LegendRect.Height / 2 - MarkerSize / 2;
					markerRect.Width = _MarkerSize; markerRect.Height = _MarkerSize;
					using (var brush = new SolidBrush(p.Color))
						switch (_MarkerStyle)
						{
							case LegendMarkerStyle.Diamond:
								// The corners run top, left, bottom, right around the marker box.
								var diamondPoints = new[]
								{
									new Point(markerRect.Left + markerRect.Width / 2, markerRect.Top),
									new Point(markerRect.Left, markerRect.Top + markerRect.Height / 2),
									new Point(markerRect.Left + markerRect.Width / 2, markerRect.Bottom),
									new Point(markerRect.Right, markerRect.Top + markerRect.Height / 2)
								};
								graphics.FillPolygon(brush, diamondPoints);
								if (!markerBorderColor.IsEmpty) using (var pen = new Pen(markerBorderColor)) graphics.DrawPolygon(pen, diamondPoints);
								break;
							case LegendMarkerStyle.Triangle:
								var trianglePoints = new[]
								{
									new Point(markerRect.Left + markerRect.Width / 2, markerRect.Top),
									new Point(markerRect.Left, markerRect.Bottom),
									new Point(markerRect.Right, markerRect.Bottom)
								};
								graphics.FillPolygon(brush, trianglePoints);
								if (!markerBorderColor.IsEmpty) using (var pen = new Pen(markerBorderColor)) graphics.DrawPolygon(pen, trianglePoints);
								break;
							case LegendMarkerStyle.Circle:
								graphics.FillEllipse(brush, markerRect);
								if (!markerBorderColor.IsEmpty) using (var pen = new Pen(markerBorderColor)) graphics.DrawEllipse(pen, markerRect);
								break;
							// Square and any unlisted style draw a plain square.
							default:
								graphics.FillRectangle(brush, markerRect);
								if (!markerBorderColor.IsEmpty) using (var pen = new Pen(markerBorderColor)) graphics.DrawRectangle(pen, markerRect);
								break;
						}
					var label = GetLabel(p);
					// The width is measured without a limit, so the horizontal layout advances by
					// the label's full length even when the drawn text is trimmed.
					var labelWidth = (int)graphics.MeasureString(label, font, int.MaxValue).Width;
					// The label starts after the marker and left spacing; its width runs to the
					// area's right edge, so a long label is trimmed at the area edge.
					var layout = new RectangleF(LegendRect.X + markerRect.Width + Spacing.Left,
						LegendRect.Y, rect.Right - (LegendRect.X + markerRect.Width + Spacing.Left), LegendRect.Height);
					using (var brush = new SolidBrush(foreColor)) graphics.DrawString(label, font, brush, layout, format);
					// In Multiline mode the cursor moves down one row and keeps its X. Otherwise
					// it moves right past this label and the right spacing and stays on the same
					// row.
					if (_LegendOptions.HasFlag(LegendOption.Multiline))
						LegendRect.Y += pitch;
					else
						LegendRect.X = (int)layout.X + labelWidth + Spacing.Right;
				}
			}
			EndDraw(graphics);
		}

		/// <summary>
		/// Builds an entry's text from the label style. For example, LabelAndValue with text
		/// "Sales" and Y 12.5 gives "Sales 12.5". The default style uses only the point's text.
		/// </summary>
		string GetLabel(DataPoint point)
		{
			switch (_LabelStyle)
			{
				case LegendLabelStyle.Value: return point.Y.ToString();
				case LegendLabelStyle.LabelAndValue: return string.Format("{0} {1}", point.Text, point.Y);
				case LegendLabelStyle.ValueAndLabel: return string.Format("{0} {1}", point.Y, point.Text);
				default: return point.Text;
			}
		}

		#endregion
	}
}
