/*
 * Base for charts that draw a list of data points. It holds the point list, the chart options and
 * a legend that is created on demand. The legend reads the points and options back through its
 * owning chart, so the chart and the legend always show the same data.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace Ixbetia.WinADL
{
	[DebuggerStepThrough]
	[SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance")]
	public abstract class ChartBase : ShapeBase
	{
		#region Instance Members

		LegendArea _Legends;
		/// <summary>
		/// Charts built without a point list start with an empty list.
		/// </summary>
		DataPoints _Points = new DataPoints(30);
		/// <summary>
		/// NaN and zero values are skipped by default by the legend, NaN values by the sparkline.
		/// </summary>
		ChartOption _ChartOptions = ChartOption.SkipNaNs;

		/// <summary>
		/// Assigning null stores a new empty list, so code that reads Points can rely on it not
		/// being null.
		/// </summary>
		public DataPoints Points { get { return _Points; } set { _Points = value ?? new DataPoints(); } }
		/// <summary>
		/// The legend is created on first access, sized to the chart's clip rectangle at that
		/// moment, and tied to this chart.
		/// </summary>
		public LegendArea Legends { get { return _Legends ?? (_Legends = new LegendArea(ClipRectangle, this)); } }
		public ChartOption ChartOptions { get { return _ChartOptions; } set { _ChartOptions = value; } }

		protected ChartBase(Rectangle clipRectangle) : base(clipRectangle) { }
		protected ChartBase(Point location, Size size) : base(location, size) { }
		protected ChartBase(int x, int y, int width, int height) : base(x, y, width, height) { }
		/// <summary>
		/// The given sequence is wrapped in a new DataPoints list.
		/// </summary>
		protected ChartBase(Rectangle clipRectangle, IEnumerable<DataPoint> points) : base(clipRectangle) { _Points = new DataPoints(points); }
		protected ChartBase(Point location, Size size, IEnumerable<DataPoint> points) : base(location, size) { _Points = new DataPoints(points); }
		protected ChartBase(int x, int y, int width, int height, IEnumerable<DataPoint> points) : base(x, y, width, height) { _Points = new DataPoints(points); }

		#endregion
	}
}
