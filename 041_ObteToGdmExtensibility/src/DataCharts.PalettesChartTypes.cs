/*
 * Sets up the chart and grid surfaces of the data views and fills chart-type menus. It applies
 * fixed grid defaults to a DataGridView and turns palette command ids into ChartPalette values,
 * which SetChartPalette then applies to a TeeChart control. GetPalette maps a chart theme to a
 * palette. The AddChartTypes overloads append chart-type buttons to a command bar control. The
 * fixed lists depend only on the SurfaceMode flag. The IDataChart overload picks the list from the
 * chart's kind flags and checks the button for its current chart type.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using Steema.TeeChart;
using Steema.TeeChart.Themes;
using System;
using System.Drawing;
using System.Windows.Forms;
using XtremeCommandBars;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// Create DataCharts.
	/// </summary>
	public abstract partial class DataCharts
	{
		/// <summary>
		/// Sets the defaults on the data grid view.
		/// </summary>
		/// <param name="control"></param>
		public static void SetGridDefaults(DataGridView control)
		{
			control.SetOptimizedDoubleBuffer(true);
			control.AllowDrop = false;
			control.AllowUserToAddRows = false;
			control.AllowUserToDeleteRows = false;
			control.AllowUserToOrderColumns = true;
			control.AllowUserToResizeColumns = true;
			control.AllowUserToResizeRows = false;
			// With column generation off, the caller must add every column itself before the grid
			// shows anything.
			control.AutoGenerateColumns = false;
			control.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			control.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
			control.BorderStyle = BorderStyle.Fixed3D;
			control.CellBorderStyle = DataGridViewCellBorderStyle.Single;
			// Header height and row header width are locked, just as row resizing is turned off
			// above, so the layout keeps its set sizes.
			control.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			// Grid lines are drawn in a much lighter tint of the system gray text color, so they
			// stay faint against the cells.
			control.GridColor = ControlPaint.LightLight(SystemColors.GrayText);
			control.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			control.EditingPanel.BorderStyle = BorderStyle.FixedSingle;
			control.ShowCellToolTips = true;
			control.ShowCellErrors = true;
			control.ShowRowErrors = true;
			// With StandardTab on, the Tab key moves focus to the next control rather than to the
			// next cell.
			control.StandardTab = true;
			// In virtual mode the grid does not hold cell values itself; the owner must supply
			// them through the CellValueNeeded event and, for edits, CellValuePushed.
			control.VirtualMode = true;
		}

		/// <summary>
		/// Returns the chart palette from the command id.
		/// </summary>
		/// <param name="id">the chart palette command id.</param>
		/// <param name="defaultPalette">the palette to return if the chart palette is not found.</param>
		/// <returns>a chart palette, from -82251 (Default) to -82229 (Activity) or <c>defaultPalette</c>.</returns>
		public static ChartPalette GetChartPaletteFromCmdId(int id, ChartPalette defaultPalette = ChartPalette.Default)
		{
			// Any id outside the palette command window returns defaultPalette as given, without
			// checking whether that palette is valid.
			if (!IsChartPaletteCmdId(id))
			{
				return defaultPalette;
			}
			// The offset of the id from CHART_PALETTE_CMDID becomes the palette value, so
			// CHART_PALETTE_CMDID + 5 yields palette 5 and CHART_PALETTE_CMDID itself yields
			// palette 0.
			return (ChartPalette) Math.Abs(id - CHART_PALETTE_CMDID);
		}

		/// <summary>
		/// Determines whether the specified ID is a charting palette command id.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>
		///   <c>true</c> if it is between <see cref="CHART_PALETTE_CMDID"/> and <see cref="CHART_PALETTE_CMDID"/> + 22; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsChartPaletteCmdId(int id)
		{
			// The window spans 22 ids above CHART_PALETTE_CMDID. Whether the two ends count
			// depends on IsBetween, and the same call and width are used in IsChartPaletteValid.
			return id.IsBetween(CHART_PALETTE_CMDID, CHART_PALETTE_CMDID + 22);
		}

		/// <summary>
		/// Determines whether the specified palette is valid, by ensuring it is a valid entry of the <see cref="ChartPalette"/> enumeration.
		/// </summary>
		/// <param name="palette">The palette.</param>
		/// <returns>
		///   <c>true</c> if it is between 0 and 22; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsChartPaletteValid(ChartPalette palette)
		{
			// This uses the same IsBetween call and the same width of 22 as IsChartPaletteCmdId.
			// Any offset accepted there, once cast by GetChartPaletteFromCmdId, is accepted here
			// as well.
			return ((int) palette).IsBetween(0, 22);
		}

		/// <summary>
		/// Sets the chart palette.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <param name="palette">The palette.</param>
		public static void SetChartPalette(TChart control, ChartPalette palette)
		{
			// The four case groups all make the same call. The grouping only sorts the named
			// palettes, and any palette named here is applied by its own integer value.
			switch (palette)
			{
				case ChartPalette.Office:
				case ChartPalette.Classic:
				case ChartPalette.MacOS:
				case ChartPalette.Grayscale:
				case ChartPalette.Cool:
					// The enum's integer value is passed straight through as the TeeChart palette
					// index, so renumbering ChartPalette members changes which palette is applied.
					ColorPalettes.ApplyPalette(control.Chart, (int) palette);
					break;

				case ChartPalette.TeeChart:
				case ChartPalette.Pastels:
				case ChartPalette.Solid:
				case ChartPalette.Rainbow:
				case ChartPalette.OnBlack:
					ColorPalettes.ApplyPalette(control.Chart, (int) palette);
					break;

				case ChartPalette.Victorian:
				case ChartPalette.Web:
				case ChartPalette.WinXP:
				case ChartPalette.WinVista:
				case ChartPalette.Warm:
					ColorPalettes.ApplyPalette(control.Chart, (int) palette);
					break;

				case ChartPalette.Metro:
				case ChartPalette.iOS:
				case ChartPalette.Android:
				case ChartPalette.Lookout:
				case ChartPalette.Seawash:
				case ChartPalette.Activity:
					ColorPalettes.ApplyPalette(control.Chart, (int) palette);
					break;

				default:
					// Every value not named above goes to index 13. That includes Default, Modern
					// and any out-of-range integer cast to ChartPalette.
					ColorPalettes.ApplyPalette(control.Chart, 13);
					break;
			}
			// Invalidate only queues a repaint, so the new colors appear on the next paint cycle.
			control.Invalidate();
		}

		/// <summary>
		/// Sets the chart palette.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <param name="colors">The colors.</param>
		public static void SetChartPalette(TChart control, Color[] colors)
		{
			// Applies an explicit color list instead of a numbered palette.
			ColorPalettes.ApplyPalette(control.Chart, colors);
			// Refresh repaints at once, unlike Invalidate in the overload above.
			control.Refresh();
		}

		/// <summary>
		/// Gets the palette.
		/// </summary>
		/// <param name="theme">The theme.</param>
		public static ChartPalette GetPalette(ChartTheme theme)
		{
			// Only five themes are mapped; every other theme falls through to
			// ChartPalette.Default.
			switch (theme)
			{
				case ChartTheme.BlackIsBack:
					return ChartPalette.OnBlack;

				case ChartTheme.Business:
					return ChartPalette.Victorian;

				case ChartTheme.BlueSky:
					return ChartPalette.Pastels;

				case ChartTheme.Random:
					// Modern is not named in SetChartPalette's switch, so applying this result
					// there uses the fallback index 13.
					return ChartPalette.Modern;

				case ChartTheme.Web:
					return ChartPalette.Web;
			}
			return ChartPalette.Default;
		}

		/// <summary>
		/// Adds a the chart types to the control.
		/// </summary>
		/// <param name="control">The control.</param>
		[CLSCompliant(false)]
		public static void AddChartTypes(CommandBarControl control)
		{
			// Passing SurfaceMode makes the shared overload append both the 2D list and the
			// surface list.
			DataCharts.AddChartTypes(control, DataChartAttribute.SurfaceMode);
		}

		/// <summary>
		/// Adds a the chart types to the control.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <param name="attributes">The attributes.</param>
		[CLSCompliant(false)]
		public static void AddChartTypes(CommandBarControl control, DataChartAttribute attributes)
		{
			// Buttons are appended in this order, and the same 17 2D types head the list whatever
			// flags are passed.
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.FastLineChart, "Fast Line", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.LineChart, "Line", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.AreaChart, "Area", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.BarChart, "Bar", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.BezierChart, "Bezier", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.HistogramChart, "Histogram", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.VerticalBarChart, "Vertical Bar", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.HorizontalBarChart, "Horizontal Bar", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.ScatterChart, "Scatter", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.ArrowChart, "Arrow", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.PyramidChart, "Pyramid", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.VolumeChart, "Volume", CommandBarControlOption.None);
			// Donut starts a new visual group, which separates the round chart types from the
			// linear ones above.
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.DonutChart, "Donut", CommandBarControlOption.None | CommandBarControlOption.StartGroup);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.PieChart, "Pie", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.RadarChart, "Radar", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.PolarChart, "Polar", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.SmithChart, "Smith", CommandBarControlOption.None);

			// HasFlag is true only when every bit of SurfaceMode is set in attributes. Without it,
			// the menu ends after the 17 2D buttons.
			if (!attributes.HasFlag(DataChartAttribute.SurfaceMode))
			{
				return;
			}

			// The 11 surface and 3D buttons follow. Surface and Points each start a new group.
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.SurfaceChart, "Surface", CommandBarControlOption.None | CommandBarControlOption.StartGroup);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.TriSurfaceChart, "Tri-Surface", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.IsoSurfaceChart, "Iso-Surface", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.BubbleChart, "Bubble", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.ContourChart, "Contour", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.TowerChart, "Tower", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.PointsChart, "Points", CommandBarControlOption.None | CommandBarControlOption.StartGroup);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.VectorChart, "Vector", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.CandleChart, "Candle", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.GanttChart, "Gantt", CommandBarControlOption.None);
			control.AddEx(XTPControlType.xtpControlButton, CmdIds.HighLowChart, "High-Low", CommandBarControlOption.None);
		}

		/// <summary>
		/// Adds the chart types setting the checked and enabled states.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <param name="type">The type.</param>
		[CLSCompliant(false)]
		public static void AddChartTypes(CommandBarControl control, IDataChart type)
		{
			// The base kind flags pick which list is built, and the data chart flags decide
			// surface mode and one-dimension handling.
			var attributes = type.BaseTypeAttributes;
			var attributes2 = type.DataChartAttributes;
			
			// SeriesType takes priority; the two fallbacks are used only when it is Undefined.
			var chartType = type.SeriesType;
			if(chartType == ChartType.Undefined)
			{
				// In surface mode the surface type is taken, otherwise the plain chart type. If
				// the chosen type is not in the list built below, no button ends up checked. For
				// example, a Series-kind type in surface mode whose SurfaceType is Surface gets
				// the 2D list with nothing checked.
				chartType = (attributes2.HasFlag(DataChartAttribute.SurfaceMode)) ? type.SurfaceType : type.ChartType;
			}

			// These kinds are tested before the matrix kinds. A type that carries one of them and a
			// matrix kind as well gets this 2D list, even in surface mode.
			if ((attributes & (BaseTypeAttribute.Series | BaseTypeAttribute.Curve | BaseTypeAttribute.AggregatedCurve)) != 0)
			{
				// Checked is set from an equality test on each button, so only buttons whose type
				// matches the resolved chartType are marked.
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.FastLineChart, "Fast Line", CommandBarControlOption.None).Checked = (chartType == ChartType.FastLine);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.LineChart, "Line", CommandBarControlOption.None).Checked = (chartType == ChartType.Line);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.AreaChart, "Area", CommandBarControlOption.None).Checked = (chartType == ChartType.Area);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.BarChart, "Bar", CommandBarControlOption.None).Checked = (chartType == ChartType.Bar);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.BezierChart, "Bezier", CommandBarControlOption.None).Checked = (chartType == ChartType.Bezier);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.HistogramChart, "Histogram", CommandBarControlOption.None).Checked = (chartType == ChartType.Histogram);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.VerticalBarChart, "Vertical Bar", CommandBarControlOption.None).Checked = (chartType == ChartType.VerticalBar);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.HorizontalBarChart, "Horizontal Bar", CommandBarControlOption.None).Checked = (chartType == ChartType.HorizontalBar);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.ScatterChart, "Scatter", CommandBarControlOption.None).Checked = (chartType == ChartType.Scatter);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.ArrowChart, "Arrow", CommandBarControlOption.None).Checked = (chartType == ChartType.Arrow);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.PyramidChart, "Pyramid", CommandBarControlOption.None).Checked = (chartType == ChartType.Pyramid);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.VolumeChart, "Volume", CommandBarControlOption.None).Checked = (chartType == ChartType.Volume);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.DonutChart, "Donut", CommandBarControlOption.None | CommandBarControlOption.StartGroup).Checked = (chartType == ChartType.Donut);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.PieChart, "Pie", CommandBarControlOption.None).Checked = (chartType == ChartType.Pie);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.RadarChart, "Radar", CommandBarControlOption.None).Checked = (chartType == ChartType.Radar);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.PolarChart, "Polar", CommandBarControlOption.None).Checked = (chartType == ChartType.Polar);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.SmithChart, "Smith", CommandBarControlOption.None).Checked = (chartType == ChartType.Smith);

				// Returning here keeps the matrix and structure lists from being appended as well.
				return;
			}

			if ((attributes & (BaseTypeAttribute.Matrix | BaseTypeAttribute.Cube | BaseTypeAttribute.MultiDimension)) != 0)
			{
				// In surface mode, a matrix-kind type offers only the surface and 3D types. Otherwise it
				// falls through to the same 2D list as above.
				if (attributes2.HasFlag(DataChartAttribute.SurfaceMode))
				{
					// No StartGroup here, unlike the fixed surface list, so the first surface
					// button is not set off by a separator; Points still starts a group.
					control.AddEx(XTPControlType.xtpControlButton, CmdIds.SurfaceChart, "Surface", CommandBarControlOption.None).Checked = (chartType == ChartType.Surface);
					control.AddEx(XTPControlType.xtpControlButton, CmdIds.TriSurfaceChart, "Tri-Surface", CommandBarControlOption.None).Checked = (chartType == ChartType.TriSurface);
					control.AddEx(XTPControlType.xtpControlButton, CmdIds.IsoSurfaceChart, "Iso-Surface", CommandBarControlOption.None).Checked = (chartType == ChartType.IsoSurface);
					control.AddEx(XTPControlType.xtpControlButton, CmdIds.BubbleChart, "Bubble", CommandBarControlOption.None).Checked = (chartType == ChartType.Bubble);
					control.AddEx(XTPControlType.xtpControlButton, CmdIds.ContourChart, "Contour", CommandBarControlOption.None).Checked = (chartType == ChartType.Contour);
					control.AddEx(XTPControlType.xtpControlButton, CmdIds.TowerChart, "Tower", CommandBarControlOption.None).Checked = (chartType == ChartType.Tower);
					control.AddEx(XTPControlType.xtpControlButton, CmdIds.PointsChart, "Points", CommandBarControlOption.None | CommandBarControlOption.StartGroup).Checked = (chartType == ChartType.Points);
					control.AddEx(XTPControlType.xtpControlButton, CmdIds.VectorChart, "Vector", CommandBarControlOption.None).Checked = (chartType == ChartType.Vector);
					control.AddEx(XTPControlType.xtpControlButton, CmdIds.CandleChart, "Candle", CommandBarControlOption.None).Checked = (chartType == ChartType.Candle);
					control.AddEx(XTPControlType.xtpControlButton, CmdIds.GanttChart, "Gantt", CommandBarControlOption.None).Checked = (chartType == ChartType.Gantt);
					control.AddEx(XTPControlType.xtpControlButton, CmdIds.HighLowChart, "High-Low", CommandBarControlOption.None).Checked = (chartType == ChartType.HighLow);

					return;
				}

				// Outside surface mode a matrix-kind type gets the same 17 2D buttons, with the
				// same checks, as the Series branch.
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.FastLineChart, "Fast Line", CommandBarControlOption.None).Checked = (chartType == ChartType.FastLine);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.LineChart, "Line", CommandBarControlOption.None).Checked = (chartType == ChartType.Line);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.AreaChart, "Area", CommandBarControlOption.None).Checked = (chartType == ChartType.Area);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.BarChart, "Bar", CommandBarControlOption.None).Checked = (chartType == ChartType.Bar);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.BezierChart, "Bezier", CommandBarControlOption.None).Checked = (chartType == ChartType.Bezier);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.HistogramChart, "Histogram", CommandBarControlOption.None).Checked = (chartType == ChartType.Histogram);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.VerticalBarChart, "Vertical Bar", CommandBarControlOption.None).Checked = (chartType == ChartType.VerticalBar);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.HorizontalBarChart, "Horizontal Bar", CommandBarControlOption.None).Checked = (chartType == ChartType.HorizontalBar);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.ScatterChart, "Scatter", CommandBarControlOption.None).Checked = (chartType == ChartType.Scatter);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.ArrowChart, "Arrow", CommandBarControlOption.None).Checked = (chartType == ChartType.Arrow);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.PyramidChart, "Pyramid", CommandBarControlOption.None).Checked = (chartType == ChartType.Pyramid);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.VolumeChart, "Volume", CommandBarControlOption.None).Checked = (chartType == ChartType.Volume);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.DonutChart, "Donut", CommandBarControlOption.None | CommandBarControlOption.StartGroup).Checked = (chartType == ChartType.Donut);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.PieChart, "Pie", CommandBarControlOption.None).Checked = (chartType == ChartType.Pie);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.RadarChart, "Radar", CommandBarControlOption.None).Checked = (chartType == ChartType.Radar);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.PolarChart, "Polar", CommandBarControlOption.None).Checked = (chartType == ChartType.Polar);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.SmithChart, "Smith", CommandBarControlOption.None).Checked = (chartType == ChartType.Smith);

				return;
			}

			// If none of the tested flags is set, the menu is left unchanged.
			if (attributes.HasFlag(BaseTypeAttribute.Structure))
			{
				// A Structure type gets a mixed list of eight buttons, built without a return
				// since it is the last branch.
				var surface = control.AddEx(XTPControlType.xtpControlButton, CmdIds.SurfaceChart, "Surface", CommandBarControlOption.None);
				surface.Checked = (chartType == ChartType.Surface);
				// The four grid-based surface types are disabled when the data chart has the
				// OneDimension flag. They are still added and can show as checked.
				surface.Enabled = ((attributes2 & DataChartAttribute.OneDimension) == 0);

				var triSurface = control.AddEx(XTPControlType.xtpControlButton, CmdIds.TriSurfaceChart, "Tri-Surface", CommandBarControlOption.None);
				triSurface.Checked = (chartType == ChartType.TriSurface);
				triSurface.Enabled = ((attributes2 & DataChartAttribute.OneDimension) == 0);

				var isoSurface = control.AddEx(XTPControlType.xtpControlButton, CmdIds.IsoSurfaceChart, "Iso-Surface", CommandBarControlOption.None);
				isoSurface.Checked = (chartType == ChartType.IsoSurface);
				isoSurface.Enabled = ((attributes2 & DataChartAttribute.OneDimension) == 0);

				var contour = control.AddEx(XTPControlType.xtpControlButton, CmdIds.ContourChart, "Contour", CommandBarControlOption.None);
				contour.Checked = (chartType == ChartType.Contour);
				contour.Enabled = ((attributes2 & DataChartAttribute.OneDimension) == 0);

				// Tower, Vertical Bar, Points and Vector stay enabled even for one-dimension data.
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.TowerChart, "Tower", CommandBarControlOption.None).Checked = (chartType == ChartType.Tower);
				// Vertical Bar starts a group, which separates the 3D surface types above from the
				// point-based types below.
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.VerticalBarChart, "Vertical Bar", CommandBarControlOption.None | CommandBarControlOption.StartGroup).Checked = (chartType == ChartType.VerticalBar);

				control.AddEx(XTPControlType.xtpControlButton, CmdIds.PointsChart, "Points", CommandBarControlOption.None).Checked = (chartType == ChartType.Points);
				control.AddEx(XTPControlType.xtpControlButton, CmdIds.VectorChart, "Vector", CommandBarControlOption.None).Checked = (chartType == ChartType.Vector);
			}
		}
	}
}
