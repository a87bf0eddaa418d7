using System;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// Provides extension methods to help improving the code.
	/// </summary>
	public static class DataChartExtensions
	{
		/// <summary>
		/// Gets chart type of specified series.
		/// </summary>
		/// <returns>
		/// Returns instance of <see cref="ChartType"></see>
		/// </returns>
		public static ChartType GetChartType(this Series series)
		{
			return DataCharts.GetChartType(series);
		}

		/// <summary>
		/// Determines whether a chart type is a 2d chart or not.
		/// </summary>
		/// <param name="type">A <see cref="ChartType"/>.</param>
		/// <returns>Returns <c>true</c> if the specified <see cref="ChartType"/> is 2d; otherwise, <c>false</c>.</returns>
		public static bool Is2D(this ChartType type)
		{
			return !type.Is3D();
		}

		/// <summary>
		/// Determines whether a chart type is a 3d chart or not.
		/// </summary>
		/// <param name="type">A <see cref="ChartType"/>.</param>
		/// <returns>Returns <c>true</c> if the specified <see cref="ChartType"/> is 3d; otherwise, <c>false</c>.</returns>
		public static bool Is3D(this ChartType type)
		{
			// Values outside the enum are rejected first, so a cast integer is never passed to
			// DataCharts.IsSurfaceType and counts as 2D through Is2D.
			return Enum.IsDefined(typeof(ChartType), type)
				&& DataCharts.IsSurfaceType(type);
		}

		/// <summary>
		/// Gets a <see cref="TenorType"/> value from the specified <see cref="TenorViewKind"/>.
		/// </summary>
		/// <param name="kind">A value from which the tenor type will be fetched.</param>
		/// <returns>Returns a member of <see cref="TenorType"/> indicating tenor type of <paramref name="kind"/> value.</returns>
		public static TenorType GetTenorType(this TenorViewKind kind)
		{
			switch (kind) {
				case TenorViewKind.Absolutes:
					return TenorType.Absolute;

				case TenorViewKind.Relatives:
					return TenorType.Relative;

				// All and any unknown kind map to TenorType.Invalid, so callers must handle
				// Invalid.
				default:	// including TenorViewKind.All
					return TenorType.Invalid;
			} // switch (kind)
		}

		/// <summary>
		/// Maximizes the control to full client area of the form or minimizes.
		/// </summary>
		/// <param name="control">The control which will be manipulated.</param>
		public static void ToggleFullScreen(this TChart control)
		{
			var tool = new FullScreenTool(control.Chart);
			tool.Reset += delegate(object s, EventArgs e)
					{
						// Restores the pre-full-screen bounds and re-anchors the chart to all four
						// sides so it resizes with its parent again; the tool then disposes
						// itself, so each toggle builds a fresh one.
						var bounds = (Rectangle)((FullScreenTool)s).Tag;
						control.SetBounds(bounds.X, bounds.Y, bounds.Width, bounds.Height);
						control.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
						((FullScreenTool)s).Dispose();
					};
			// Tag holds the bounds from before full screen so the Reset handler can restore them;
			// it must be set before Active turns the tool on, or the cast in the handler would
			// fail on a null Tag.
			tool.Tag = control.Bounds;
			tool.Active = true;
		}

		/// <summary>
		/// Gets information about the specified point in the specified <see cref="TChart"/> control.
		/// </summary>
		/// <param name="control">A <see cref="TChart"/> object to search in.</param>
		/// <param name="location">A <see cref="Point"/> containing position.</param>
		/// <returns>Information about the specified location.</returns>
		/// <remarks>
		/// If anything fails during execution this method will return an instance of <see cref="ChartClickedPart"/> with listed
		/// values <c>ChartElement = <see cref="ChartClickedPartStyle.None"/></c>, <c>PointIndex = 0</c>, <c>Series = null</c>,
		/// <c>Axis = null</c>.
		/// </remarks>
		public static ChartClickedPart HitTest(this TChart control, Point location)
		{
			return HitTest(control.Chart, location);
		}

		/// <summary>
		/// Gets information about the specified point in the specified <see cref="Chart"/> control.
		/// </summary>
		/// <param name="control">A <see cref="Chart"/> object to search in.</param>
		/// <param name="location">A <see cref="Point"/> containing position.</param>
		/// <returns>Information about the specified location.</returns>
		/// <remarks>
		/// If anything fails during execution this method will return an instance of <see cref="ChartClickedPart"/> with listed
		/// values <c>ChartElement = <see cref="ChartClickedPartStyle.None"/></c>, <c>PointIndex = 0</c>, <c>Series = null</c>,
		/// <c>Axis = null</c>.
		/// </remarks>
		public static ChartClickedPart HitTest(this Chart control, Point location)
		{
			try {
				// Any exception from CalcClickedPart is swallowed and an empty part is returned,
				// so callers must check for ChartClickedPartStyle.None instead of catching.
				return control.CalcClickedPart(location);
			}
			catch {
				return new ChartClickedPart(ChartClickedPartStyle.None, 0, null, null);
			}
		}

		/// <summary>
		/// Suspends automatic repainting of the chart.
		/// </summary>
		/// <param name="control">TChart object that will be suspended.</param>
		public static void BeginUpdate(this TChart control)
		{
			// Must be paired with EndUpdate; until then the chart does not repaint after changes.
			control.AutoRepaint = false;
		}

		/// <summary>
		/// Resumes painting the System.Windows.Control after painting was suspended by a
		/// call to the DrawingControl.BeginUpdate() method.
		/// </summary>
		/// <param name="control">TChart object to resume.</param>
		public static void EndUpdate(this TChart control)
		{
			control.AutoRepaint = true;
			// Turning AutoRepaint back on does not repaint by itself, so the explicit Refresh
			// shows the changes made while suspended.
			control.Refresh();
		}

		/// <summary>
		/// Decides the desired <see cref="DataChartViewMode"/> in the view.
		/// </summary>
		/// <param name="view">Current <see cref="DataChartViewMode"/> view.</param>
		/// <param name="value">The vew that should be set to <paramref name="view"/>.</param>
		/// <returns>Returns desired <see cref="DataChartViewMode"/> member.</returns>
		public static DataChartViewMode Redraw(this DataChartViewMode view, DataChartViewMode value)
		{
			// Redraw flips between the two single views: Empty or Grid going to Grid, or Grid
			// going to Empty or Chart, yields Chart; the mirror cases yield Grid. Any other pair,
			// such as Chart with Chart or anything with Both, yields Both.
			if ((view == DataChartViewMode.Empty && value == DataChartViewMode.Grid)
					|| (view == DataChartViewMode.Grid
							&& (value == DataChartViewMode.Empty || value == DataChartViewMode.Chart)))
				return DataChartViewMode.Chart;
			if ((view == DataChartViewMode.Empty && value == DataChartViewMode.Chart)
					|| (view == DataChartViewMode.Chart
							&& (value == DataChartViewMode.Empty || value == DataChartViewMode.Grid)))
				return DataChartViewMode.Grid;

			return DataChartViewMode.Both;
		}

		/// <summary>
		/// Parses cell value based on the provided <see cref="BaseType"/> member.
		/// </summary>
		/// <param name="e"><see cref="DataGridViewCellParsingEventArgs"/> object containing value to parse.</param>
		/// <param name="type"><see cref="BaseType"/> that helps parsing value.</param>
		public static void ParseCellValue(this DataGridViewCellParsingEventArgs e, BaseType type)
		{
			// Types not listed leave ParsingApplied unset, so the grid's default parsing handles
			// them.
			switch (type) {
				case BaseType.Numeric:
				case BaseType.Currency:
					try {
						// A value that cannot be converted becomes NaN rather than failing the
						// edit; ParsingApplied is set either way so the grid keeps the converted
						// value.
						e.Value = Convert.ToDouble(e.Value);
					}
					catch {
						e.Value = Double.NaN;
					}
					e.ParsingApplied = true;
					break;

				case BaseType.String:
					try {
						e.Value = Convert.ToString(e.Value);
					}
					catch {
						// The string conversion falls back to an empty string when it throws.
						e.Value = String.Empty;
					}
					e.ParsingApplied = true;
					break;

				case BaseType.DateTime:
					try {
						// The value is first normalized through CoreGlobals.FormatDateTime with an
						// empty format and then converted; on failure it falls back to one day
						// after DateTime.MinValue instead of DateTime.MinValue itself.
						e.Value = Convert.ToDateTime(CoreGlobals.FormatDateTime(e.Value, ""));
					}
					catch {
						e.Value = DateTime.MinValue.AddDays(1d);
					}
					e.ParsingApplied = true;
					break;

				case BaseType.Boolean:
					try {
						e.Value = Convert.ToBoolean(e.Value);
					}
					catch {
						// Text that is not a Boolean becomes false.
						e.Value = false;
					}
					e.ParsingApplied = true;
					break;
			} // switch (type)
		}

		/// <summary>
		/// Sets the round-trip format for floating-point and decimal cell values.
		/// </summary>
		/// <param name="e"><see cref="DataGridViewCellFormattingEventArgs"/> object containing value to format.</param>
		public static void SetCellFormat(this DataGridViewCellFormattingEventArgs e)
		{
			// The "R" round-trip format applies only to Double and Single values; Decimal, which
			// has no "R" format, takes "G", which keeps all its digits; other types keep their
			// cell style format.
			if (e.Value is Double || e.Value is Single)
				e.CellStyle.Format = "R";
			else if (e.Value is Decimal)
				e.CellStyle.Format = "G";
		}
	}
}
