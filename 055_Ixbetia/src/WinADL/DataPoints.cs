using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

namespace Ixbetia.WinADL
{
	/// <summary>
	/// Chart behaviour flags; SkipNaNs leaves NaN and zero values out of the legend and NaN values out of the sparkline.
	/// </summary>
	[Flags]
	public enum ChartOption
	{
		None = 0,
		SkipNaNs = 1,
		Best = SkipNaNs,
	}

	public enum LegendLabelStyle
	{
		Label,
		Value,
		LabelAndValue,
		ValueAndLabel,
	}

	public enum LegendMarkerStyle
	{
		Square,
		Circle,
		Diamond,
		Triangle,
	}

	[Flags]
	public enum LegendOption
	{
		None = 0,
		Multiline = 1,
	}

	/// <summary>
	/// One chart value with its label and colours.
	/// </summary>
	[DebuggerStepThrough]
	public class DataPoint
	{
		public double X { get; set; }
		public double Y { get; set; }
		public string Text { get; set; }
		public Color Color { get; set; }
		public Color StartColor { get; set; }
		public Color EndColor { get; set; }

		public DataPoint() { }
		public DataPoint(double y) { Y = y; }
		public DataPoint(double x, double y) { X = x; Y = y; }
		public DataPoint(string text, double y, Color color) { Text = text; Y = y; Color = color; }
	}

	/// <summary>
	/// The point list of a chart.
	/// </summary>
	[DebuggerStepThrough]
	public class DataPoints : List<DataPoint>
	{
		public DataPoints() { }
		public DataPoints(int capacity) : base(capacity) { }
		public DataPoints(IEnumerable<DataPoint> points) : base(points ?? Enumerable.Empty<DataPoint>()) { }
		/// <summary>
		/// Each value becomes a point with its index as X.
		/// </summary>
		public DataPoints(IEnumerable<double> values) : base((values ?? Enumerable.Empty<double>()).Select((v, i) => new DataPoint(i, v))) { }
	}

	[DebuggerStepThrough]
	public static class DrawingExtensions
	{
		/// <summary>
		/// Moves each channel the given fraction of the way to white; 0 keeps the colour, 1 gives
		/// white. Alpha is kept.
		/// </summary>
		public static Color Lighten(this Color color, float amount)
		{
			return Color.FromArgb(color.A,
				(int)(color.R + (255 - color.R) * amount),
				(int)(color.G + (255 - color.G) * amount),
				(int)(color.B + (255 - color.B) * amount));
		}

		public static void DrawChart(this Graphics graphics, ChartBase chart)
		{
			chart.Draw(graphics);
		}

		/// <summary>
		/// The colour as a Win32 COLORREF (red in the low byte), as ColorTranslator.ToWin32.
		/// </summary>
		public static int ToWin32(this Color color) => ColorTranslator.ToWin32(color);

		/// <summary>
		/// The child controls whose type is one of the types (or derives from one), parents before
		/// their children, all levels down when recursive.
		/// </summary>
		public static IEnumerable<System.Windows.Forms.Control> GetControls(this System.Windows.Forms.Control parent, Type[] types, bool recursive)
		{
			foreach (System.Windows.Forms.Control control in parent.Controls)
			{
				if (types.Any(t => t.IsInstanceOfType(control))) yield return control;
				if (!recursive) continue;
				foreach (var child in control.GetControls(types, true)) yield return child;
			}
		}
	}
}
