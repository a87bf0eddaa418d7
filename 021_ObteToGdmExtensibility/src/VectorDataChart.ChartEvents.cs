/*
 * Handles the chart's mouse, keyboard, zoom and drag events in a vector data control, and builds
 * the right-click popup menus for both the chart and the grid. Mouse-down and mouse-up hit-test
 * the chart and store the result in _ChartHitInfo and _ChartHitPoint, which ShowChartMenu, the key
 * handlers and the drag-point handler read later. Both menus fill the shared CmdPopup from
 * Dialogs, show it with ExecCommand and UpdateCommand as callbacks, then clear it. Zooming sets
 * _ZoomOffset, the chart point index shown in grid row 0, which is subtracted to turn point
 * indexes into grid rows. Mouse movement drives a nearest-point marker and a tooltip, and both are
 * reset when the mouse leaves.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using XtremeCommandBars;
using ChartClickedPart = Steema.TeeChart.ChartClickedPart;
using Point = System.Drawing.Point;

namespace ObteTo.Gdm.Extensibility
{
	public partial class VectorDataChart : UserControl, IDataChartExt
	{
		#region Events

		#region Chart Events

		/// <summary>
		/// Builds the chart context menu from the last hit test, whose series may be null when the
		/// click missed every series. Items appear or are enabled according to ReportMode,
		/// PreviewMode, DisableView, the view mode and the clicked series' attribute flags. After
		/// ShowPopup returns, the menu is cleared and the stored hit point and hit info are reset
		/// to empty values.
		/// </summary>
		private void ShowChartMenu()
		{
			if (!Initialized || DisableMenu) return;

			var attributes = GetColAttributes(_ChartHitInfo.ASeries);

			var cmdBar = ((ObteTo.Gdm.Dialogs.CommonDialogs) Dialogs).CmdPopup;
			// Both menus share this popup, so it is emptied before it is filled and again after it
			// is shown.
			cmdBar.Clear();

			if (!ReportMode)
				cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Range, "&Range Picker...");

			if (!PreviewMode)
			{
				// When a conversion already exists, the Edit item is always enabled. Otherwise the
				// Apply item is enabled only when the attributes carry CanConvert.
				if (attributes.HasFlag(DataChartAttribute.Conversion))
					cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Convert, "Edit &Conversion...", CommandBarControlOption.BeginGroup);
				else
					cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Convert, "Apply &Conversion...", CommandBarControlOption.BeginGroup).Enabled =
						attributes.HasFlag(DataChartAttribute.CanConvert);

				// The formula item uses the raw command id 905 and is added only when the
				// attributes carry the Formula flag.
				if (attributes.HasFlag(DataChartAttribute.Formula))
					cmdBar.AddEx(XTPControlType.xtpControlButton, 905,
						string.Format("{0} &Formula...", attributes.HasFlag(DataChartAttribute.Formula) ? "Edit" : "Apply"));
			}

			cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.ChartSettings, "&Settings...", CommandBarControlOption.BeginGroup);

			// The Type, Theme and Palette submenus are filled by DataCharts helpers, which are
			// given this control.
			DataCharts.AddChartTypes(cmdBar.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.ChartType, "&Type"), this);
			DataCharts.AddChartThemes(cmdBar.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.ChartTheme, "&Theme"), this);
			DataCharts.AddChartPalettes(cmdBar.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.ChartPalette, "&Palette"), this);

			// The color picker is offered only when the right-click landed on a series.
			if (_ChartHitInfo.Part == ChartClickedPartStyle.Series)
				((ObteTo.Gdm.Dialogs.CommonDialogs) Dialogs).CreateColorSelector(cmdBar.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.PenColor, "&Color"), CommandBarControlOption.None | CommandBarControlOption.Toggleable);

			// The View popup is always added, even when DisableView leaves out its Chart and Grid
			// toggles.
			var viewctl = cmdBar.AddEx(XTPControlType.xtpControlButtonPopup, 0, "&View");

			if (!DisableView)
			{
				viewctl.AddEx(XTPControlType.xtpControlButton, CmdIds.Chart, "&Chart", CommandBarControlOption.Toggleable);
				DataCharts.AddGridPlacements(viewctl.AddEx(XTPControlType.xtpControlSplitButtonPopup, CmdIds.Grid, "&Grid", CommandBarControlOption.Toggleable), this);
			}

			// The legend, label, 3D and rotation toggles are added only while the chart is
			// visible, either alone or together with the grid.
			if (_ViewMode == DataChartViewMode.Chart || _ViewMode == DataChartViewMode.Both)
			{
				viewctl.AddEx(XTPControlType.xtpControlButton, CmdIds.Legends, "&Legends", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);
				viewctl.AddEx(XTPControlType.xtpControlButton, CmdIds.Labels, "&Labels", CommandBarControlOption.Toggleable);
				viewctl.AddEx(XTPControlType.xtpControlButton, CmdIds.View3D, "&3D View", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);
				viewctl.AddEx(XTPControlType.xtpControlButton, CmdIds.FreeRotate, "&Free Rotate", CommandBarControlOption.Toggleable);
			}

			viewctl.AddEx(XTPControlType.xtpControlButton, CmdIds.Actions, "&Actions", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);
			viewctl.AddEx(XTPControlType.xtpControlButton, CmdIds.Statuses, "&Statuses", CommandBarControlOption.Toggleable);

			if (SupportsLiveUpdates)
				viewctl.AddEx(XTPControlType.xtpControlButton, CmdIds.LiveDataUpdates, "&Live Updates", CommandBarControlOption.Toggleable);

			viewctl.AddEx(XTPControlType.xtpControlButton, CmdIds.ExtendedRange, "&Extended Range", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);

			if (!PreviewMode)
			{
				cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.CopyUri, "Copy Uri", CommandBarControlOption.BeginGroup);
				cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.PasteUri, "Paste Uri");
			}

			cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.ChartToPicture, "Copy as &Picture", CommandBarControlOption.BeginGroup);
			cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.ExportToExcel, "&Export to Excel");

			if (!PreviewMode)
			{
				cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.CorrectionReport, "C&orrection Report");
				// With a clicked series, Revert and Save follow that series' Changed flag.
				// Otherwise they follow the control-wide Changed property.
				cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Revert, "Re&vert", CommandBarControlOption.BeginGroup).Enabled =
					_ChartHitInfo.ASeries != null ? attributes.HasFlag(DataChartAttribute.Changed) : Changed;

				// Refresh needs at least one series and a non-static column.
				if (!ReportMode)
					cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, "&Refresh").Enabled =
						(_SeriesList.Count > 0 && !attributes.HasFlag(DataChartAttribute.Static));

				cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Save, "Save", CommandBarControlOption.BeginGroup).Enabled =
					_ChartHitInfo.ASeries != null ? attributes.HasFlag(DataChartAttribute.Changed) : Changed;

				// viewctl is reused here for the Save To popup, which is enabled only when a
				// non-static series was clicked.
				viewctl = cmdBar.AddEx(XTPControlType.xtpControlPopup, CmdIds.SaveAs, "Save To");
				viewctl.Enabled = _ChartHitInfo.ASeries != null && !attributes.HasFlag(DataChartAttribute.Static);
				viewctl.AddEx(XTPControlType.xtpControlButton, CmdIds.NewModel, "&New Model...");
				viewctl.AddEx(XTPControlType.xtpControlButton, CmdIds.Model, "&Existing Model...");

				if (!ReportMode)
				{
					// Remove needs a click on a series part whose column is not static. Remove All
					// is always enabled.
					cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Delete, "Remove", CommandBarControlOption.BeginGroup).Enabled =
						_ChartHitInfo.Part == ChartClickedPartStyle.Series && !attributes.HasFlag(DataChartAttribute.Static);

					cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteAll, "Remove All");
				}
			}
			else if (!ReportMode)
				cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteAll, "Remove All", CommandBarControlOption.BeginGroup);

			cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Properties, "&Properties", CommandBarControlOption.BeginGroup).Enabled =
				_ChartHitInfo.Part == ChartClickedPartStyle.Series && !attributes.HasFlag(DataChartAttribute.Static);

			// UpdateActions receives the menu's controls and UpdateCommand before the popup opens.
			// ShowPopup then routes chosen items to ExecCommand and update requests to
			// UpdateCommand.
			IdeMenus.UpdateActions(cmdBar.Controls, UpdateCommand);

			cmdBar.ShowPopup(c => ExecCommand(new IdeCmdExecuteEventArgs(c)), c => UpdateCommand(new IdeCmdUpdateEventArgs(c)));
			cmdBar.Clear();

			_ChartHitPoint = Point.Empty;
			_ChartHitInfo = new ChartClickedPart();
		}

		/// <summary>
		/// Grid counterpart of ShowChartMenu. Attributes come from the hit column, and the status
		/// and revert checks run before the menu is built. It adds a Change Status submenu and Copy
		/// Table in place of Copy as Picture. It does not reset the grid hit info afterwards.
		/// </summary>
		private void ShowGridMenu()
		{
			if (!Initialized || DisableMenu) return;

			var attributes = GetColAttributes(_GridHitInfo.ColumnIndex);

			var statusChange = CanChangeStatuses();
			var revert = CanRevertChanges();

			var cmdBar = ((ObteTo.Gdm.Dialogs.CommonDialogs) Dialogs).CmdPopup;
			cmdBar.Clear();

			if (!ReportMode)
				cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Range, "&Range Picker...");

			CommandBarControl viewctl;
			if (!PreviewMode)
			{
				if (attributes.HasFlag(DataChartAttribute.Conversion))
					cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Convert, "Edit &Conversion...", CommandBarControlOption.BeginGroup);
				else
					cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Convert, "Apply &Conversion...", CommandBarControlOption.BeginGroup).Enabled =
						attributes.HasFlag(DataChartAttribute.CanConvert);

				if (attributes.HasFlag(DataChartAttribute.Formula))
					cmdBar.AddEx(XTPControlType.xtpControlButton, 905,
						string.Format("{0} &Formula...", attributes.HasFlag(DataChartAttribute.Formula) ? "Edit" : "Apply"));

				// Change Status is enabled only when the selection allows status changes and the
				// policy control permits status updates. Only then are the selection's current
				// statuses queried and used to fill its submenu.
				viewctl = cmdBar.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.ChangeStatuses, "Change Status", CommandBarControlOption.BeginGroup);
				viewctl.Enabled = statusChange && Extensions.CanUpdateDataStatuses(PolicyControl);

				if (viewctl.Enabled)
				{
					DataCheckState check;
					DataActionState action;
					DataDeliveryState delivery;
					bool fill;
					TriState display;

					QuerySelStatuses(out check, out action, out delivery, out fill, out display);
					DataChartsExt.AddDataStatusCmds(viewctl, PolicyControl, check, action, delivery, fill, display);
				}
			}

			// The color picker appears only when the hit row index is -1 and the column has a
			// chart.
			if (_GridHitInfo.RowIndex == -1 && attributes.HasFlag(DataChartAttribute.HasChart))
				((ObteTo.Gdm.Dialogs.CommonDialogs) Dialogs).CreateColorSelector(cmdBar.AddEx(XTPControlType.xtpControlButtonPopup, CmdIds.PenColor, "&Color"), CommandBarControlOption.None | CommandBarControlOption.Toggleable);

			viewctl = cmdBar.AddEx(XTPControlType.xtpControlButtonPopup, 0, "&View");
			// View starts a new group exactly when the color picker above was not added, so the
			// two never sit in separate groups.
			viewctl.BeginGroup = _GridHitInfo.RowIndex != -1 || !attributes.HasFlag(DataChartAttribute.HasChart);

			if (!DisableView)
			{
				viewctl.AddEx(XTPControlType.xtpControlButton, CmdIds.Chart, "&Chart", CommandBarControlOption.Toggleable);
				DataCharts.AddGridPlacements(viewctl.AddEx(XTPControlType.xtpControlSplitButtonPopup, CmdIds.Grid, "&Grid", CommandBarControlOption.Toggleable), this);
			}

			viewctl.AddEx(XTPControlType.xtpControlButton, CmdIds.Actions, "&Actions", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);
			viewctl.AddEx(XTPControlType.xtpControlButton, CmdIds.Statuses, "&Statuses", CommandBarControlOption.Toggleable);

			if (SupportsLiveUpdates)
				viewctl.AddEx(XTPControlType.xtpControlButton, CmdIds.LiveDataUpdates, "&Live Updates", CommandBarControlOption.Toggleable);

			viewctl.AddEx(XTPControlType.xtpControlButton, CmdIds.ExtendedRange, "&Extended Range", CommandBarControlOption.BeginGroup | CommandBarControlOption.Toggleable);

			if (!PreviewMode)
			{
				cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.CopyUri, "Copy Uri", CommandBarControlOption.BeginGroup);
				cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.PasteUri, "Paste Uri");
			}

			cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.CopyTable, "Copy Table", CommandBarControlOption.BeginGroup);
			cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.ExportToExcel, "&Export to Excel");

			if (!PreviewMode)
			{
				cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.CorrectionReport, "C&orrection Report");
				cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Revert, "Re&vert", CommandBarControlOption.BeginGroup).Enabled = revert;

				if (!ReportMode)
					cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, "&Refresh").Enabled =
						(_ColumnList.Count > 1 && !attributes.HasFlag(DataChartAttribute.Static));

				// A column index of 0 is handled like no column: Save falls back to the
				// control-wide Changed, and Save To below is disabled.
				cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Save, "Save", CommandBarControlOption.BeginGroup).Enabled =
					_GridHitInfo.ColumnIndex > 0 ? attributes.HasFlag(DataChartAttribute.Changed) : Changed;

				viewctl = cmdBar.AddEx(XTPControlType.xtpControlPopup, CmdIds.SaveAs, "Save To");
				viewctl.Enabled = _GridHitInfo.ColumnIndex > 0 && !attributes.HasFlag(DataChartAttribute.Static);
				viewctl.AddEx(XTPControlType.xtpControlButton, CmdIds.NewModel, "&New Model...");
				viewctl.AddEx(XTPControlType.xtpControlButton, CmdIds.Model, "&Existing Model...");

				if (!ReportMode)
				{
					cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Delete, "Remove", CommandBarControlOption.BeginGroup).Enabled =
						attributes.HasFlag(DataChartAttribute.HasData) && !attributes.HasFlag(DataChartAttribute.Static);

					cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteAll, "Remove All");
				}
			}
			else if (!ReportMode)
				cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteAll, "Remove All", CommandBarControlOption.BeginGroup);

			cmdBar.AddEx(XTPControlType.xtpControlButton, CmdIds.Properties, "&Properties", CommandBarControlOption.BeginGroup).Enabled =
				attributes.HasFlag(DataChartAttribute.HasData) && !attributes.HasFlag(DataChartAttribute.Static);

			IdeMenus.UpdateActions(cmdBar.Controls, UpdateCommand);

			cmdBar.ShowPopup(c => ExecCommand(new IdeCmdExecuteEventArgs(c)), c => UpdateCommand(new IdeCmdUpdateEventArgs(c)));
			cmdBar.Clear();
		}

		/// <summary>
		/// Re-hit-tests the release point, marks the chart as the hit origin and cancels any drag.
		/// A Shift+left click on a series point selects the matching grid cell, whose row is the
		/// point index minus _ZoomOffset. For example, point 120 with an offset of 100 selects row
		/// 20. The click is ignored when it missed a series, or when the point lies before the zoom
		/// window. It is also ignored when the series is a smoothed Custom series. A right click
		/// without Shift opens the chart menu.
		/// </summary>
		private void DataChart_MouseUp(object sender, MouseEventArgs e)
		{
			_ChartHitPoint = e.Location;
			_ChartHitInfo = DataChart.HitTest(e.Location);

			_HitOrigin = DataChartViewMode.Chart;
			ResetDragPoint();

			if (e.Button == MouseButtons.Left && GdmGlobals.IsShiftPressed && _SeriesList.Count > 0)
			{
				if (_ChartHitInfo.Part != ChartClickedPartStyle.Series ||
					_ChartHitInfo.PointIndex <= -1 ||
					(_ChartHitInfo.PointIndex - _ZoomOffset) <= -1 ||
					_ChartHitInfo.ASeries is Custom && ((Custom) _ChartHitInfo.ASeries).Smoothed)
					return;

				DataGrid.EnsureRowVisible(_ChartHitInfo.PointIndex - _ZoomOffset);
				DataGrid.CurrentCell = DataGrid[FindColumnIndex(_ChartHitInfo.ASeries), _ChartHitInfo.PointIndex - _ZoomOffset];
			}
			else if (e.Button == MouseButtons.Right && !GdmGlobals.IsShiftPressed)
				ShowChartMenu();
		}

		private void DataChart_Zoomed(object sender, EventArgs e)
		{
			if (_SeriesList == null || _SeriesList.Count == 0) return;

			using (new WaitCursor())
			{
				// The chart is redrawn first, so the visible indexes read below reflect the new
				// zoom.
				DataChart.Refresh();

				// When zoomed, the grid shows only the visible span of the first series. For
				// example, a first visible index of 100 and a last of 150 gives an offset of 100
				// and 51 rows. A negative span gives 0 rows.
				if (_SeriesList[0].FirstVisibleIndex > 0)
				{
					_ZoomOffset = _SeriesList[0].FirstVisibleIndex;

					var count = _SeriesList[0].LastVisibleIndex - _ZoomOffset + 1;
					DataGrid.RowCount = count > -1 ? count : 0;
				}
				else
				{
					_ZoomOffset = 0;
					// Unzoomed, the grid shows one row for every view index.
					DataGrid.RowCount = _ViewIndexes.Count;
				}

				DataGrid.Refresh();
				// After the row count changes, the grid is scrolled back to its first row.
				ScrollToView(0);
			}
		}

		/// <summary>
		/// Ctrl+Shift over a series point turns the drag tool on only if CanChangeValue allows
		/// editing that point's column and view index. Any other key press turns it off.
		/// </summary>
		private void DataChart_KeyDown(object sender, KeyEventArgs e)
		{
			if (_DragPointTool == null) return;

			if (e.Control && e.Shift && _ChartHitInfo.Part == ChartClickedPartStyle.Series &&
				_ChartHitInfo.ASeries != null && _ChartHitInfo.PointIndex > -1)
				_DragPointTool.Active = CanChangeValue(FindColumnIndex(_ChartHitInfo.ASeries), _ViewIndexes[_ChartHitInfo.PointIndex]);
			else
				ResetDragPoint();
		}

		/// <summary>
		/// Every key release ends dragging. Alt+F5 reloads the data when more than one column
		/// exists.
		/// </summary>
		private void DataChart_KeyUp(object sender, KeyEventArgs e)
		{
			ResetDragPoint();
			if (_ColumnList.Count > 1 && (e.Modifiers == Keys.Alt && e.KeyCode == Keys.F5))
				ReloadData();
		}

		/// <summary>
		/// Copies the dragged point's new Y value, rounded to two decimals, into the grid cell for
		/// that series' column at row index minus _ZoomOffset. For example, Y 12.3456 at index 105
		/// with an offset of 100 writes 12.35 to row 5. The drag is ignored when no series was hit,
		/// or when the point lies before the zoom window.
		/// </summary>
		private void DragPointTool_DragPoint(DragPoint sender, int index)
		{
			if (_ChartHitInfo.Part != ChartClickedPartStyle.Series ||
				_ChartHitInfo.ASeries == null ||
				(index - _ZoomOffset) <= -1) return;

			var ci = (ColumnInfo) _ColumnList[FindColumnIndex(_ChartHitInfo.ASeries)];
			DataGrid[ci.Index, index - _ZoomOffset].Value = Math.Round(_ChartHitInfo.ASeries[index].Y, 2);
		}


		/// <summary>
		/// Stores the hit under the press, so that the key handlers and the drag handler act on the
		/// series under the cursor.
		/// </summary>
		private void DataChart_MouseDown(object sender, MouseEventArgs e)
		{
			_ChartHitPoint = e.Location;
			_ChartHitInfo = DataChart.HitTest(e.Location);

			_HitOrigin = DataChartViewMode.Chart;
		}

		/// <summary>
		/// Does nothing when the mouse is still where the tooltip was opened or when no series
		/// exist. Over a series point, the nearest-point marker moves to that series and is
		/// recolored only when the series changes. A tooltip is built only while none is visible.
		/// If one is already visible, everything is reset, so the next move builds a fresh tooltip.
		/// </summary>
		private void DataChart_MouseMove(object sender, MouseEventArgs e)
		{
			if (_ChartTipHit.Equals(e.Location) || _SeriesList.Count == 0) return;

			var chartpart = DataChart.HitTest(e.Location);
			if (chartpart.Part == ChartClickedPartStyle.Series && chartpart.ASeries != null)
			{
				var ci = (ColumnInfo) _ColumnList[FindColumnIndex(chartpart.ASeries)];

				if (_SeriesPointTool.Series == null || !_SeriesPointTool.Series.Equals(chartpart.ASeries))
				{
					_SeriesPointTool.Pen.Color = chartpart.ASeries.Color;
					_SeriesPointTool.Brush.Color = chartpart.ASeries.Color;
					_SeriesPointTool.Series = chartpart.ASeries;
					_SeriesPointTool.Active = true;
				}

				_SeriesPointTool.Point = chartpart.PointIndex;

				if (!_ChartToolTip.IsVisible)
				{
					_ChartTipHit = e.Location;
					_ChartToolTip.Active = true;

					_ChartToolTip.ToolTipTitle = "Vector Details";

					var tooltiptext = ci.ToolTipText;
					if (chartpart.PointIndex > -1)
					{
						// Smoothed Custom series get no index or value lines. For other series,
						// the point index maps through _ViewIndexes to a data row, which supplies
						// the label from _Indexes and the value from the column.
						if (!(chartpart.ASeries is Custom) || !((Custom) chartpart.ASeries).Smoothed)
							tooltiptext += string.Format("\r\nIndex: {0}\r\nValue: {1}", _Indexes[_ViewIndexes[chartpart.PointIndex]], ci.GetValue(_ViewIndexes[chartpart.PointIndex]));
					}

					_ChartToolTip.ToolTipText = tooltiptext;
				}
				else
					DataChart_MouseLeave(DataChart, EventArgs.Empty);
			}
			else
				DataChart_MouseLeave(DataChart, EventArgs.Empty);
		}

		/// <summary>
		/// Hides the chart tooltip and detaches the marker. Clearing _ChartTipHit keeps the next
		/// move from being skipped as unchanged.
		/// </summary>
		private void DataChart_MouseLeave(object sender, EventArgs e)
		{
			ResetToolTips(DataChartToolTipType.Chart);
			ResetSeriesPointTool();
			_ChartTipHit = Point.Empty;
		}

		/// <summary>
		/// A positive wheel delta zooms in by ZoomPercent(110) and a negative or zero delta zooms
		/// out by ZoomPercent(90). The lower bounds test the chart's Location, and the upper bounds
		/// test its Size.
		/// </summary>
		private void DataChart_MouseWheel(object sender, MouseEventArgs e)
		{
			if (_SeriesList.Count > 0)
			{
				if (e.X >= DataChart.Location.X)
					if (e.X <= DataChart.Size.Width)
						if (e.Y >= DataChart.Location.Y)
							if (e.Y <= DataChart.Size.Height)
								DataChart.Zoom.ZoomPercent(e.Delta > 0 ? 110 : 90);
			}
		}

		/// <summary>
		/// A double-click opens the chart settings for the clicked location.
		/// </summary>
		private void DataChart_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			ShowChartSettings(e.Location);
		}

		#endregion

		#region DragPoint

		/// <summary>
		/// Turns off the drag tool and restores the arrow cursor. It does nothing when no drag tool
		/// exists.
		/// </summary>
		private void ResetDragPoint()
		{
			if (_DragPointTool == null) return;
			_DragPointTool.Active = false;
			DataChart.Cursor = Cursors.Arrow;
		}

		#endregion

		#region Series Point

		/// <summary>
		/// Creates the nearest-point marker once and adds it to the chart's tools in an inactive
		/// state: a size-3 circle searched vertically, with no connecting line. Later calls do
		/// nothing.
		/// </summary>
		private void InitializeSeriesPointTool()
		{
			if (_SeriesPointTool != null) return;

			DataChart.Tools.Add(_SeriesPointTool = new NearestPoint
			{
				DrawLine = false,
				Brush = {Visible = true},
				Pen = {Width = 1, Style = DashStyle.Solid},
				Direction = NearestPointDirection.Vertical,
				Style = NearestPointStyles.Circle,
				Size = 3,
				Active = false
			});
		}

		/// <summary>
		/// Detaching the series makes the next hover in MouseMove reassign the series and recolor
		/// the marker.
		/// </summary>
		private void ResetSeriesPointTool()
		{
			if (_SeriesPointTool == null) return;
			_SeriesPointTool.Active = false;
			_SeriesPointTool.Series = null;
			_SeriesPointTool.Point = 0;
		}

		#endregion

		#endregion
	}
}
