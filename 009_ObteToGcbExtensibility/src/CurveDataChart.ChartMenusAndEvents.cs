/*
 * Builds the right-click popup menus for the chart and the grid, and handles the chart's mouse,
 * wheel and key events. Mouse down and mouse up hit-test the chart and store the point and the
 * part in _ChartHitPoint and _ChartHitInfo. The chart menu reads these to decide whether to add
 * the series-only items, and it resets them once the popup returns. Mouse move moves a
 * NearestPoint tool onto the hovered series and builds a tooltip for that point, looking the value
 * up through _ViewIndexes or _ViewTenors. Both menus are filled into Dialogs.CmdPopup, which is
 * cleared before and after use, and they send execution and state queries to ExecCommand and
 * UpdateCommand.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Ixbetia.WinACL;
using XtremeCommandBars;
using XtremeReportControl;
using Steema.TeeChart;
using Steema.TeeChart.Interpolate;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Extras;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.UI;

namespace ObteTo.Gcb.Extensibility
{
	public partial class CurveDataChart : UserControl, IDataChartExt
	{
		#region Context Menu Implementation

		/// <summary>
		/// Returns without showing anything until the control is initialized, or when DisableMenu
		/// is set. The Color and Hide items depend on _ChartHitInfo, so a mouse handler must set it
		/// before this runs.
		/// </summary>
		private void ShowChartMenu()
		{
			if (!Initialized || DisableMenu)
			{
				return;
			}

			CommandBar menu = Dialogs.CmdPopup;
			// The popup object is reused for both menus, so it is emptied first to drop items left
			// from an earlier menu.
			menu.Clear();

			if (!PreviewMode && _ViewKind == ViewKind.Curves)
			{
				// The label depends only on the first view curve's Uri: if it already carries
				// conversion parameters the item reads Edit, otherwise Apply. Both labels map to
				// AppCmdPerf, and with no curves the Apply label is used.
				if (_ViewCurves.Count > 0 && new API.CurveUri(_ViewCurves[0].Uri).HasConversionParameters)
				{
					menu.AddEx(XTPControlType.xtpControlButton, CurveDataChartCommand.AppCmdPerf, "Edit &Conversion...", CommandBarControlOption.BeginGroup);
				}
				else
				{
					menu.AddEx(XTPControlType.xtpControlButton, CurveDataChartCommand.AppCmdPerf, "Apply &Conversion...", CommandBarControlOption.BeginGroup);
				}
			}

			menu.AddEx(XTPControlType.xtpControlButton, CurveDataChartCommand.AppCmdConfig, "&Settings...", CommandBarControlOption.BeginGroup);
			DataCharts.AddChartTypes(menu.AddEx(XTPControlType.xtpControlButtonPopup, CurveDataChartCommand.AppMnuChartType, "&Type"), this);
			DataCharts.AddChartThemes(menu.AddEx(XTPControlType.xtpControlButtonPopup, CurveDataChartCommand.AppMnuChartTheme, "&Theme"), this);
			DataCharts.AddChartPalettes(menu.AddEx(XTPControlType.xtpControlButtonPopup, CurveDataChartCommand.AppMnuChartPalette, "&Palette"), this);

			// The color submenu is offered only when the click hit a series, so the chosen color
			// has a series to apply to.
			if (_ChartHitInfo.Part == ChartClickedPartStyle.Series)
			{
				Dialogs.CreateColorSelector(menu.AddEx(XTPControlType.xtpControlButtonPopup, CurveDataChartCommand.AppMnuChartSeriesColor, "&Color", CommandBarControlOption.PopupIsColorMenu));
			}

			// The View submenu is added in every case; the items below it depend on DisableView,
			// the view mode and live update support.
			CommandBarControl viewMenu = menu.AddEx(XTPControlType.xtpControlButtonPopup, CommonDialogsCommand.FrameworkCmdPopupSubMenuId, "&View");

			if (!DisableView)
			{
				viewMenu.AddEx(XTPControlType.xtpControlButton, CurveDataChartCommand.AppCmdChart, "&Chart", CommandBarControlOption.RadioCheck);
				DataCharts.AddGridPlacements(viewMenu.AddEx(XTPControlType.xtpControlSplitButtonPopup, CurveDataChartCommand.AppCmdChartGrid, "&Grid", CommandBarControlOption.RadioCheck), this);
			}

			// These options only affect the drawn chart, so they appear in Chart and Both modes
			// but not in grid-only mode.
			if (_ViewMode == DataChartViewMode.Chart || _ViewMode == DataChartViewMode.Both)
			{
				viewMenu.AddEx(XTPControlType.xtpControlButton, CurveDataChartCommand.AppCmdChartLegends, "&Legends", CommandBarControlOption.Checked);
				viewMenu.AddEx(XTPControlType.xtpControlButton, CurveDataChartCommand.AppCmdChartLabels, "&Labels", CommandBarControlOption.RadioCheck);
				viewMenu.AddEx(XTPControlType.xtpControlButton, CurveDataChartCommand.AppCmdChart3D, "&3D View", CommandBarControlOption.Checked);
				viewMenu.AddEx(XTPControlType.xtpControlButton, CurveDataChartCommand.AppCmdChartFreeRotate, "&Free Rotate", CommandBarControlOption.RadioCheck);
			}

			if (SupportsLiveUpdates)
			{
				viewMenu.AddEx(XTPControlType.xtpControlButton, AppCommand.LiveUpdates, "&Live Updates", CommandBarControlOption.Checked);
			}

			// Hide needs three things: the curve set is not fixed, the mode is Chart alone rather
			// than Both, and the click hit a series.
			if (!_Attributes.HasFlag(DataChartAttribute.FixedNumberOfCurves) && ViewMode == DataChartViewMode.Chart && _ChartHitInfo.Part == ChartClickedPartStyle.Series)
			{
				menu.AddEx(XTPControlType.xtpControlButton, FrameworkCommand.Series_Hide, "Hide");
			}

			if (!PreviewMode)
			{
				menu.AddEx(XTPControlType.xtpControlButton, CommonDialogsCommand.FrameworkCmdCopyUri, "Copy Uri", CommandBarControlOption.BeginGroup);
				menu.AddEx(XTPControlType.xtpControlButton, CommonDialogsCommand.FrameworkCmdPasteUri, "Paste Uri");
			}

			menu.AddEx(XTPControlType.xtpControlButton, CommonDialogsCommand.FrameworkCmdCopyPicture, "Copy as &Picture", CommandBarControlOption.BeginGroup);
			menu.AddEx(XTPControlType.xtpControlButton, CommonDialogsCommand.FrameworkCmdExportExcel, "&Export to Excel");

			// In preview mode only Remove All can be added here, and only outside report mode.
			// Refresh is also left out when the number of curves is fixed, and Save is enabled
			// only while Changed is true.
			if (!PreviewMode)
			{
				if (!ReportMode && !_Attributes.HasFlag(DataChartAttribute.FixedNumberOfCurves))
				{
					menu.AddEx(XTPControlType.xtpControlButton, DesktopCommand.DesktopCmdRefresh, "&Refresh");
				}

				if (_ViewKind == ViewKind.Products)
				{
					menu.AddEx(XTPControlType.xtpControlButton, CommonDialogsCommand.FrameworkCmdSave, "Save", CommandBarControlOption.BeginGroup).Enabled = Changed;
				}

				if (!ReportMode)
				{
					menu.AddEx(XTPControlType.xtpControlButton, CommonDialogsCommand.FrameworkCmdRemoveAll, "Remove All", CommandBarControlOption.BeginGroup);
				}
			}
			else
			{
				if (!ReportMode)
				{
					menu.AddEx(XTPControlType.xtpControlButton, CommonDialogsCommand.FrameworkCmdRemoveAll, "Remove All", CommandBarControlOption.BeginGroup);
				}
			}

			menu.AddEx(XTPControlType.xtpControlButton, CommonDialogsCommand.FrameworkCmdProcessLog, "Process &Log", CommandBarControlOption.BeginGroup);
			menu.AddEx(XTPControlType.xtpControlButton, CommonDialogsCommand.CmdProperties, "&Properties");

			// Runs UpdateCommand over every item before the popup opens, so checked and enabled
			// states match the current chart.
			IdeMenus.UpdateActions(menu.Controls, UpdateCommand);

			// The first callback runs a picked command through ExecCommand, and the second answers
			// state queries through UpdateCommand.
			menu.ShowPopup(args =>
			{
				ExecCommand(new IdeCmdExecuteEventArgs(args));

			}, args =>
			{
				UpdateCommand(new IdeCmdUpdateEventArgs(args));
			});

			menu.Clear();

			// Hit state is cleared after ShowPopup returns, so a later menu or GetHitSeries call
			// does not reuse this click.
			_ChartHitPoint = Point.Empty;
			_ChartHitInfo = default;
		}

		#endregion

		#region Grid Context Menu Implementation

		/// <summary>
		/// Compared with the chart menu, this one has no Type, Theme, Palette, Color or Hide items,
		/// and it adds a Columns submenu and Copy Table. It also leaves the chart hit state
		/// untouched, and it shows Refresh even when the number of curves is fixed.
		/// </summary>
		private void ShowGridMenu()
		{
			if (!Initialized || DisableMenu)
			{
				return;
			}

			CommandBar menu = Dialogs.CmdPopup;
			menu.Clear();

			if (!PreviewMode && _ViewKind == ViewKind.Curves)
			{
				if (_ViewCurves.Count > 0 && new API.CurveUri(_ViewCurves[0].Uri).HasConversionParameters)
				{
					menu.AddEx(XTPControlType.xtpControlButton, CurveDataChartCommand.AppCmdPerf, "Edit &Conversion...", CommandBarControlOption.BeginGroup);
				}
				else
				{
					menu.AddEx(XTPControlType.xtpControlButton, CurveDataChartCommand.AppCmdPerf, "Apply &Conversion...", CommandBarControlOption.BeginGroup);
				}
			}

			CommandBarControl viewMenu = menu.AddEx(XTPControlType.xtpControlButtonPopup, CommonDialogsCommand.FrameworkCmdPopupSubMenuId, "&View");

			// A separator is placed before View only when there are series; with none, View is the
			// first item in the menu.
			viewMenu.BeginGroup = (_SeriesList.Count > 0);

			if (!DisableView)
			{
				viewMenu.AddEx(XTPControlType.xtpControlButton, CurveDataChartCommand.AppCmdChart, "&Chart", CommandBarControlOption.RadioCheck);
				DataCharts.AddGridPlacements(viewMenu.AddEx(XTPControlType.xtpControlSplitButtonPopup, CurveDataChartCommand.AppCmdChartGrid, "&Grid", CommandBarControlOption.RadioCheck), this);

				if (_ViewKind == ViewKind.Curves)
				{
					CommandBarControl viewMenuColumns = viewMenu.AddEx(XTPControlType.xtpControlButtonPopup, CurveDataChartCommand.AppCmdChartColumns, "&Columns", CommandBarControlOption.BeginGroup);

					// Frozen columns are not listed, so they cannot be hidden from here. Each
					// item's check mirrors the column's Visible flag, and its Parameter carries
					// the column Name.
					foreach (DataGridViewColumn col in _ColumnList.Cast<DataGridViewColumn>().Where(cl => cl.Frozen == false))
					{
						// The command id is offset from the column index, so each column gets its
						// own id; for example, column index 3 gives -278.
						CommandBarControl i = viewMenuColumns.AddEx(XTPControlType.xtpControlButton, -281 + col.Index, col.HeaderText, CommandBarControlOption.RadioCheck);
						i.Checked = col.Visible;
						i.Parameter = col.Name;
					}
				}
			}

			if (SupportsLiveUpdates)
			{
				viewMenu.AddEx(XTPControlType.xtpControlButton, AppCommand.LiveUpdates, "&Live Updates", CommandBarControlOption.Checked);
			}

			if (!PreviewMode)
			{
				menu.AddEx(XTPControlType.xtpControlButton, CommonDialogsCommand.FrameworkCmdCopyUri, "Copy Uri", CommandBarControlOption.BeginGroup);
				menu.AddEx(XTPControlType.xtpControlButton, CommonDialogsCommand.FrameworkCmdPasteUri, "Paste Uri");
			}

			menu.AddEx(XTPControlType.xtpControlButton, CommonDialogsCommand.FrameworkCmdCopyTable, "Copy Table", CommandBarControlOption.BeginGroup);
			menu.AddEx(XTPControlType.xtpControlButton, CommonDialogsCommand.FrameworkCmdExportExcel, "&Export to Excel");

			if (!PreviewMode)
			{
				if (!ReportMode)
				{
					menu.AddEx(XTPControlType.xtpControlButton, DesktopCommand.DesktopCmdRefresh, "&Refresh");
				}

				if (_ViewKind == ViewKind.Products)
				{
					menu.AddEx(XTPControlType.xtpControlButton, CommonDialogsCommand.FrameworkCmdSave, "Save", CommandBarControlOption.BeginGroup).Enabled = Changed;
				}

				if (!ReportMode)
				{
					menu.AddEx(XTPControlType.xtpControlButton, CommonDialogsCommand.FrameworkCmdRemoveAll, "Remove All", CommandBarControlOption.BeginGroup);
				}
			}
			else
			{
				if (!ReportMode)
				{
					menu.AddEx(XTPControlType.xtpControlButton, CommonDialogsCommand.FrameworkCmdRemoveAll, "Remove All", CommandBarControlOption.BeginGroup);
				}
			}

			menu.AddEx(XTPControlType.xtpControlButton, CommonDialogsCommand.FrameworkCmdProcessLog, "Process &Log", CommandBarControlOption.BeginGroup);
			menu.AddEx(XTPControlType.xtpControlButton, CommonDialogsCommand.CmdProperties, "&Properties");

			IdeMenus.UpdateActions(menu.Controls, UpdateCommand);

			menu.ShowPopup(args =>
			{
				ExecCommand(new IdeCmdExecuteEventArgs(args));

			}, args =>
			{
				UpdateCommand(new IdeCmdUpdateEventArgs(args));
			});

			menu.Clear();
		}

		#endregion

		#region Chart Event Handlers

		/// <summary>
		/// Stores the hit point and part, and marks the chart as the hit origin. A right-click
		/// opens the chart menu unless Shift is held.
		/// </summary>
		private void DataChart_MouseUp(object sender, MouseEventArgs e)
		{
			_ChartHitPoint = e.Location;
			_ChartHitInfo = DataChartExtensions.HitTest(DataChart, e.Location);

			_HitOrigin = DataChartViewMode.Chart;

			if (e.Button == MouseButtons.Right && !GdmGlobals.IsShiftPressed)
			{
				ShowChartMenu();
			}
		}

		/// <summary>
		/// Records the same hit state on press, so code that runs between press and release sees
		/// where the press landed.
		/// </summary>
		private void DataChart_MouseDown(object sender, MouseEventArgs e)
		{
			_ChartHitPoint = e.Location;
			_ChartHitInfo = DataChartExtensions.HitTest(DataChart, e.Location);

			_HitOrigin = DataChartViewMode.Chart;
		}

		private void DataChart_MouseMove(object sender, MouseEventArgs e)
		{
			// Skips the work while the cursor stays on the point that built the current tooltip,
			// or when the chart has no series.
			if (_ChartTipHit.Equals(e.Location) || (_SeriesList.Count == 0))
			{
				return;
			}

			ChartClickedPart hitInfo = DataChartExtensions.HitTest(DataChart, e.Location);

			if (hitInfo.Part == ChartClickedPartStyle.Series && hitInfo.ASeries != null)
			{
				// When the hover moves to a different series, the tool is pointed at it, its point
				// is reset to 0, and its pen and brush take the series color.
				if (_SeriesPointTool.Series == null || !(_SeriesPointTool.Series).Equals(hitInfo.ASeries))
				{
					_SeriesPointTool.Point = 0;
					_SeriesPointTool.Pen.Color = hitInfo.ASeries.Color;
					_SeriesPointTool.Brush.Color = hitInfo.ASeries.Color;
					_SeriesPointTool.Series = hitInfo.ASeries;
					_SeriesPointTool.Active = true;
				}

				// A tooltip is built only when none is showing and the tool has a point. A Custom
				// series with Smoothed set falls through to MouseLeave, so it gets no tooltip.
				if (!_ChartToolTip.IsVisible && _SeriesPointTool.Point > -1)
				{
					if (!(hitInfo.ASeries is Custom) || !((Custom)hitInfo.ASeries).Smoothed)
					{
						_ChartTipHit = e.Location;

						_ChartToolTip.Active = true;
						_ChartToolTip.ToolTipTitle = "Curve Details";

						StringBuilder tip = new StringBuilder(512);

						// This branch is checked before the view kind, so whenever _ViewIndexes
						// has entries it is used. The tool's point maps through it, so point 2
						// with _ViewIndexes[2] equal to 7 shows _Indexes[7] and _Values[7].
						if (_ViewIndexes.Count > 0)
						{
							int index = _SeriesPointTool.Point;
							string currency = _ContractDataSeries?.Currency;
							string unit = _ContractDataSeries?.Units;

							tip.AppendLine(string.Format("Name: {0}", hitInfo.ASeries.Title));

							// Shows both currency and unit when both are set, otherwise whichever
							// one is present; with neither, no line is written.
							if (!string.IsNullOrEmpty(currency) && !string.IsNullOrEmpty(unit))
							{
								tip.AppendLine(string.Format("Currency/Unit: {0}/{1}", currency, unit));
							}
							else if (!string.IsNullOrEmpty(currency))
							{
								tip.AppendLine(string.Format("Currency: {0}", currency));
							}
							else if (!string.IsNullOrEmpty(unit))
							{
								tip.AppendLine(string.Format("Unit: {0}", unit));
							}

							tip.AppendLine();
							tip.AppendLine(string.Format("Index: {0}", _Indexes[_ViewIndexes[index]].ToString(_IndexFormat)));
							tip.Append(string.Format("Value: {0}", _Values[_ViewIndexes[index]]));
						}
						else if (_ViewKind == ViewKind.Curves)
						{
							string currency = _ViewCurves[0].Currency;
							string units = _ViewCurves[0].Units;

							tip.AppendLine(string.Format("Uri: {0}", _ViewCurves[0].Uri));

							if (!string.IsNullOrEmpty(currency) && !string.IsNullOrEmpty(units))
							{
								tip.AppendLine(string.Format("Currency/Unit: {0}/{1}", currency, units));
							}
							else if (!string.IsNullOrEmpty(currency))
							{
								tip.AppendLine(string.Format("Currency: {0}", currency));
							}
							else if (!string.IsNullOrEmpty(units))
							{
								tip.AppendLine(string.Format("Unit: {0}", units));
							}

							// When tenors are loaded, the point maps through _ViewTenors to an
							// entry in _CurveTenors; otherwise the index path above is used.
							if (_CurveTenors != null)
							{
								int tenorIndex = _ViewTenors[_SeriesPointTool.Point];

								tip.AppendLine();
								tip.AppendLine(string.Format("Tenor: {0}", _CurveTenors[tenorIndex].Tenor));
								tip.AppendLine(string.Format("Relative: {0}", _CurveTenors[tenorIndex].Relative));
								tip.AppendLine(string.Format("Absolute: {0}", _CurveTenors[tenorIndex].Absolute));
								tip.AppendLine(string.Format("Expiry: {0}", _CurveTenors[tenorIndex].Expiry.ToString(_IndexFormat)));
								tip.Append(string.Format("Value: {0}", _CurveTenors[tenorIndex].Value));
							}
							else
							{
								int index = _SeriesPointTool.Point;

								tip.AppendLine();
								tip.AppendLine(string.Format("Index: {0}", _Indexes[_ViewIndexes[index]].ToString(_IndexFormat)));
								tip.Append(string.Format("Value: {0}", _Values[_ViewIndexes[index]]));
							}
						}
						else if (_ViewKind == ViewKind.Products)
						{
							// For products, _ViewTenors maps the point to an entry in
							// _ContractValues.
							int valueIndex = _ViewTenors[_SeriesPointTool.Point];

							tip.AppendLine(string.Format("Name: {0}", _ContractData.Code));
							tip.AppendLine();
							tip.AppendLine(string.Format("Tenor: {0}", _ContractValues[valueIndex].PeriodCode));
							tip.AppendLine(string.Format("Relative: {0}", _ContractValues[valueIndex].RelativeTenor));
							tip.Append(string.Format("Value: {0}", _ContractValues[valueIndex].Value));
						}

						_ChartToolTip.ToolTipText = tip.ToString();
						// Returning here keeps the tooltip up; every other path through this
						// branch clears it through MouseLeave.
						return;
					}
				}

				DataChart_MouseLeave(DataChart, EventArgs.Empty);
				return;
			}

			DataChart_MouseLeave(DataChart, EventArgs.Empty);
		}

		/// <summary>
		/// Clears the data tooltip, the point tool and _ChartTipHit, so the next mouse move builds
		/// a fresh tooltip instead of being skipped.
		/// </summary>
		private void DataChart_MouseLeave(object sender, EventArgs e)
		{
			ResetToolTips(DataChartToolTipType.Data);
			ResetSeriesPointTool();
			_ChartTipHit = Point.Empty;
		}

		private void DataChart_MouseWheel(object sender, MouseEventArgs e)
		{
			if (_SeriesList.Count > 0)
			{
				// Zooms only when the event point lies within the bounds from DataChart.Location
				// to its Width and Height. A wheel-up Delta zooms to 110 percent and any other
				// Delta to 90.
				if (e.X >= DataChart.Location.X && e.X <= DataChart.Size.Width && e.Y >= DataChart.Location.Y && e.Y <= DataChart.Size.Height)
				{
					DataChart.Zoom.ZoomPercent(e.Delta > 0 ? 110 : 90);
				}
			}
		}

		private void DataChart_KeyUp(object sender, KeyEventArgs e)
		{
			// Alt+F5 reloads the data, but only when more than one Uri is cached.
			if (_CachedUris.Count > 1 && e.Modifiers == Keys.Alt && e.KeyCode == Keys.F5)
			{
				ReloadData();
			}
		}

		private void DataChart_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// A double-click opens the chart settings at the clicked point.
			ShowChartSettings(e.Location);
		}

		#endregion

		#region Chart Utility Methods

		/// <summary>
		/// Gets the index to the specified series from the series collection.
		/// </summary>
		private int FindSeriesIndex(Series series)
		{
			return _SeriesList.IndexOf(series);
		}

		/// <summary>
		/// Gets the series where the context menu is being displayed.
		/// </summary>
		private Series GetHitSeries()
		{
			// Returns null unless the last hit landed on a series; after ShowChartMenu resets the
			// hit state, this also returns null.
			if (_ChartHitInfo.Part != ChartClickedPartStyle.Series)
			{
				return null;
			}
			return _ChartHitInfo.ASeries;
		}

		/// <summary>
		/// Initializes the series point tool.
		/// </summary>
		private void InitializeSeriesPointTool()
		{
			// The tool is created only once, so later calls do nothing. It starts inactive and
			// stays so until MouseMove assigns it a series.
			if (_SeriesPointTool != null)
			{
				return;
			}

			DataChart.Tools.Add(_SeriesPointTool = new NearestPoint
			{
				DrawLine = false,
				Brush = { Visible = true },
				Pen = { Width = 1, Style = System.Drawing.Drawing2D.DashStyle.Solid },
				Direction = NearestPointDirection.Vertical,
				Style = NearestPointStyles.Circle,
				Size = 3,
				Active = false
			});
		}

		/// <summary>
		/// Resets the series point tool.
		/// </summary>
		private void ResetSeriesPointTool()
		{
			// Does nothing if the tool has not been created yet, so this can run before
			// InitializeSeriesPointTool.
			if (_SeriesPointTool == null)
			{
				return;
			}

			_SeriesPointTool.Active = false;
			_SeriesPointTool.Series = null;
			_SeriesPointTool.Point = 0;
		}

		/// <summary>
		/// Clears out the chart.
		/// </summary>
		private void ClearChart()
		{
			// The point tool is reset first, so it no longer refers to a series that is about to
			// be removed.
			ResetSeriesPointTool();

			DataChart.Series.RemoveAllSeries();
			DataChart.Series.Clear(true);

			// The zoom history is cleared and then Undo is called, so the cleared chart starts
			// with no zoom applied.
			DataChart.Zoom.HistorySteps.Clear();
			DataChart.Zoom.Undo();

			DataChart.Header.Text = string.Empty;
			DataChart.Axes.Left.Title.Text = string.Empty;
			DataChart.Axes.Bottom.Title.Text = string.Empty;

			DataChart.Axes.Bottom.Labels.Items.Clear();
			DataChart.Axes.Depth.Title.Text = string.Empty;
			DataChart.Axes.Depth.Labels.Items.Clear();

			// Hit state is cleared too, so a menu opened on the empty chart offers no series-only
			// items.
			_ChartHitPoint = Point.Empty;
			_ChartHitInfo = default;
		}

		#endregion
	}
}
