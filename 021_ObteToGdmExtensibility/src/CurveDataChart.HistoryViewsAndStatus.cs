/*
 * Fills the chart for the tenor-history and date-history views, maps view positions to tenor
 * labels, builds the left-axis unit title, and applies status changes from numeric codes to the
 * selected grid cells. Both chart fills write one point per curve date and column key. The x
 * position is the 1-based curve position and the depth is the 1-based key position. Unusable
 * values become transparent null points. They read `_DataContext` by position, so it must already
 * be filled in `_CurveDatas` order. ChangeStatus dispatches to ChangeCheckState, which checks
 * every selected cell against `PolicyControl` before it changes any of them.
 */
#nullable disable
namespace ObteTo.Gdm.Extensibility
{
	using ObteTo.DataLibrary;
	using ObteTo.Gdm;
	using ObteTo.Gdm.API;
	using ObteTo.Gdm.Base;
	using ObteTo.Gdm.Controls;
	using ObteTo.Gdm.Core;
	using Ixbetia.WinACL;
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using Steema.TeeChart.Drawing;

	public partial class CurveDataChart : UserControl, IDataChartExt
	{
		#region Support Methods

		/// <summary>
		/// Refills the existing first series rather than creating one. AutoRepaint is switched off
		/// so that each Add does not repaint, and one Refresh is done at the end. ArrangeIndexes
		/// runs before any values are read. Only Chart and Both modes touch the series.
		/// </summary>
		private void RedrawTenorHistoryChart() {
			using (new WaitCursor()) {
				DataChart.AutoRepaint = false;
				this.ArrangeIndexes();

				if (_ViewMode == DataChartViewMode.Chart || _ViewMode == DataChartViewMode.Both) {
					var series = _SeriesList[0];
					series.BeginUpdate();
					series.Clear();

					// With zero or one curve date the series is left cleared and empty, though
					// labels and refresh still follow.
					if (_CurveDatas.Count > 1) {
						var BottomLabels = DataChart.Axes.Bottom.Labels.Items;
						var DepthLabels = DataChart.Axes.Depth.Labels.Items;

						// A Custom3D series takes x, value and z, so each tenor gets its own depth
						// slot. Any other series type gets every tenor of a curve date at the same
						// x.
						if (series is Steema.TeeChart.Styles.Custom3D series3d) {
							for (var i = 0; i < _CurveDatas.Count; i++) {
								var dt = _DataContext[i];
								for (var t = 0; t < _ViewTenors.Count; t++) {
									var value = dt.GetValue(GetTenor(t));
									// NaN and both infinities all end as a null point coloured
									// transparent, which keeps the slot without drawing it. For
									// example, NaN at i=0, t=2 gives Add(1, null, 3, Transparent).
									if (!double.IsNegativeInfinity(value)) {
										if (!double.IsNaN(value) && !double.IsInfinity(value)) {
											series3d.Add(i + 1, value, t + 1);
										} else {
											series3d.Add(i + 1, null, t + 1, Color.Transparent);
										}
									} else {
										series3d.Add(i + 1, null, t + 1, Color.Transparent);
									}
									// Depth labels use t+1 so they line up with the z values added
									// above.
									var label = DepthLabels.Add(t + 1, GetTenor(t));
									label.Font.Size = 7;
								}
								// The bottom label is cast to TextShape so its font can be shrunk.
								// The date is formatted with the same _IndexFormat used for column
								// names.
								var ddt = (TextShape)BottomLabels.Add(i + 1, dt.OnDate.ToString(_IndexFormat));
								ddt.Font.Size = 7;
							}
						} else
						{
							for (var i = 0; i < _CurveDatas.Count; i++) {
								var dt = _DataContext[i];
								for (var t = 0; t < _ViewTenors.Count; t++) {
									var value = dt.GetValue(GetTenor(t));
									if (!double.IsNegativeInfinity(value)) {
										if (!double.IsNaN(value) && !double.IsInfinity(value)) {
											series.Add(i + 1, value);
										} else {
											series.Add(i + 1, null, Color.Transparent);
										}
									} else {
										series.Add(i + 1, null, Color.Transparent);
									}
									var label = DepthLabels.Add(t + 1, GetTenor(t));
									label.Font.Size = 7;
								}
								var ddt = (TextShape)BottomLabels.Add(i + 1, dt.OnDate.ToString(_IndexFormat));
								ddt.Font.Size = 7;
							}
						}
					}
					series.EndUpdate();
				}

				DataChart.AutoRepaint = true;
				DataChart.Refresh();
			}
		}

		/// <summary>
		/// Builds the grid with one row per curve and one column per index date, restoring saved
		/// widths, and then in chart modes creates a fresh series through DataCharts.AddNewChart.
		/// The series is filled like the tenor history, but with `_Indexes` as the depth keys.
		/// </summary>
		private void DrawDateHistoryView(OrderedDictionary stateInfos) {
			using (new WaitCursor()) {
				var column = DataGrid.Columns[0];
				column.Name = "Curve";
				column.HeaderText = "Curve";

				// Appends one context per curve in `_CurveDatas` order. The chart loops below rely
				// on `_DataContext[i]` matching curve i.
				foreach (var c in _CurveDatas) {
					_DataContext.Add(new CurveDataContext(this, c, null, null));
				}

				foreach (var index in _Indexes) {
					var info = new ColumnInfo(this, _DataContext, null, index, index.ToString(_IndexFormat));
					// Saved state is looked up by the formatted index date. A missing key yields
					// null from OrderedDictionary, and the column then keeps its default width.
					var stateInfo = stateInfos[info.Name] as DataCharts.ColumnStateInfo;
					// Read-only is forced before the style is chosen, so report and preview
					// columns get LockedCellStyle.
					if ((ReportMode || PreviewMode)) {
						info.ReadOnly = true;
					}

					info.DefaultCellStyle = info.ReadOnly ? this.LockedCellStyle : this.ValueCellStyle;
					info.FillWeight = 1;
					if (stateInfo != null) {
						info.Width = stateInfo.Width;
					}
					_ColumnList.Add(info);
				}
				DataGrid.RowCount = _CurveDatas.Count;

				// Grid-only mode returns here without touching AutoRepaint or the chart.
				if (_ViewMode != DataChartViewMode.Chart &&
					_ViewMode != DataChartViewMode.Both) return;

				DataChart.AutoRepaint = false;
				var series = DataCharts.AddNewChart(_SeriesList, _SurfaceType, _Options);
				// Axis titles are set on the chart itself, so they replace whatever an earlier
				// view left there.
				DataChart.Axes.Bottom.Title.Text = "Curve Date";
				DataChart.Axes.Depth.Title.Text = "Delivery Dates";

				series.BeginUpdate();
				series.Title = "Date History";
				if (_CurveDatas.Count > 1) {
					var BottomLabels = DataChart.Axes.Bottom.Labels.Items;
					var DepthLabels = DataChart.Axes.Depth.Labels.Items;

					if (series is Steema.TeeChart.Styles.Custom3D series3d) {
						for (var i = 0; i < _CurveDatas.Count; i++) {
							var dt = _DataContext[i];
							for (var t = 0; t < _Indexes.Length; t++) {
								var value = dt.GetValue(_Indexes[t]);
								if (!double.IsNegativeInfinity(value)) {
									if (!double.IsNaN(value) && !double.IsInfinity(value)) {
										series3d.Add(i + 1, value, t + 1);
									} else {
										series3d.Add(i + 1, null, t + 1, Color.Transparent);
									}
								} else {
									series3d.Add(i + 1, null, t + 1, Color.Transparent);
								}
								var label = DepthLabels.Add(t + 1, _Indexes[t].ToString(_IndexFormat));
								label.Font.Size = 7;
							}
							var ddt = (TextShape)BottomLabels.Add(i + 1, dt.OnDate.ToString(_IndexFormat));
							ddt.Font.Size = 7;
						}
					} else
					{
						for (var i = 0; i < _CurveDatas.Count; i++) {
							var dt = _DataContext[i];
							for (var t = 0; t < _Indexes.Length; t++) {
								var value = dt.GetValue(_Indexes[t]);
								if (!double.IsNegativeInfinity(value)) {
									if (!double.IsNaN(value) && !double.IsInfinity(value)) {
										series.Add(i + 1, value);
									} else {
										series.Add(i + 1, null, Color.Transparent);
									}
								} else {
									series.Add(i + 1, null, Color.Transparent);
								}
								var label = DepthLabels.Add(t + 1, _Indexes[t].ToString(_IndexFormat));
								label.Font.Size = 7;
							}
							var ddt = (TextShape)BottomLabels.Add(i + 1, dt.OnDate.ToString(_IndexFormat));
							ddt.Font.Size = 7;
						}
					}
				}
				series.EndUpdate();
				DataChart.AutoRepaint = true;
				DataChart.Refresh();
			}
		}

		/// <summary>
		/// Maps a view position through `_ViewTenors` into the label array picked by `_TenorKind`.
		/// For example, `_ViewTenors[2]`=5 under Relatives returns `_Relatives[5]`. Any kind other
		/// than Absolutes or Relatives falls back to `_Tenors`.
		/// </summary>
		private string GetTenor(int index) {
			switch (_TenorKind) {
				case TenorViewKind.Absolutes: return _Absolutes[_ViewTenors[index]];
				case TenorViewKind.Relatives: return _Relatives[_ViewTenors[index]];
				default: return _Tenors[_ViewTenors[index]];
			}
		}

		/// <summary>
		/// Returns the whole array for the current kind, without the `_ViewTenors` selection that
		/// GetTenor applies.
		/// </summary>
		private string[] GetTenors() {
			switch (_TenorKind) {
				case TenorViewKind.Absolutes: return _Absolutes;
				case TenorViewKind.Relatives: return _Relatives;
				default: return _Tenors;
			}
		}

		/// <summary>
		/// Collects distinct "Currency/Unit" pairs from view data without exceptions. Only Curve
		/// base types count, except in the Dates view, which takes any type. The pairs are joined
		/// one per line into the left axis title, so EUR/MWh twice and USD/bbl once give two lines.
		/// </summary>
		private void ShowCurrencyAndUnits(CurveViewKind kind) {
			var list = new List<string>();
			foreach (var viewData in _ViewDatas.Where(gd => !gd.HasException && (gd.BaseType == BaseType.Curve || kind == CurveViewKind.Dates))) {
				var value = ObteTo.Gdm.Core.Strings.Trim(viewData.Properties.GetValue("Currency", true)) + "/" + ObteTo.Gdm.Core.Strings.Trim(viewData.Properties.GetValue("Unit", true));
				// A bare "/" means both properties were empty, so it is skipped. The Contains
				// check keeps each pair once.
				if (value.Equals("/") == false && list.Contains(value) == false) {
					list.Add(value);
				}
			}
			DataChart.Axes.Left.Title.Text = list.Count > 0 ? string.Join(Environment.NewLine, list.ToArray()) : string.Empty;
		}

		/// <summary>
		/// Maps numeric status codes to state changes. Codes 2 and 32 both set Plausible, and 128
		/// and 256 both set Rereleased. The state flag matters only for 2048 (true clears delivery
		/// to None, false marks it Unavailable) and 64 (the lock is set to its inverse). Unknown
		/// codes do nothing.
		/// </summary>
		private void ChangeStatus(int status, bool state) {
			switch (status) {
				case 2:
					ChangeCheckState(DataCheckState.Plausible);
					return;

				case 8:
					ChangeCheckState(DataCheckState.Unchecked);
					return;

				case 4:
					ChangeCheckState(DataCheckState.Ignored);
					return;

				case 32:
					ChangeCheckState(DataCheckState.Plausible);
					return;

				case 16:
					ChangeCheckState(DataCheckState.Valid);
					return;

				case 128:
					ChangeActionState(DataActionState.Rereleased);
					return;

				case 256:
					ChangeActionState(DataActionState.Rereleased);
					return;

				case 512:
					ChangeActionState(DataActionState.Unapproved);
					return;

				case 2048:
					ChangeDeliveryState(state ? DataDeliveryState.None : DataDeliveryState.Unavailable);
					return;

				case 64:	// LockState
					ChangeLockState(!state);
					return;
			}
		}

		/// <summary>
		/// Does nothing when statuses are hidden or no cell is selected. A check pass decides
		/// whether the change is allowed, then an apply pass writes it. Column 0 is skipped in both
		/// passes.
		/// </summary>
		private void ChangeCheckState(DataCheckState state) {
			if (_Statuses.ShowStatuses == false
				|| DataGrid.SelectedCells.Count == 0) return;
			var reset = true;

			// Each view kind resolves a cell to a status key differently. Dates use
			// `_Indexes[row]` and Tenors use GetTenor(row). DatePoints and TenorHistory look up a
			// position with IndexOf(row, GetTenor(col-1)), and DateHistory uses IndexOf(row,
			// `_Indexes[col-1]`).
			switch (_ViewKind) {
				case CurveViewKind.Dates:
					// A cell blocks the change only if it has statuses, its status is unchanged so
					// far, and the policy refuses to delete its current check state. One such cell
					// blocks the whole selection.
					if (DataGrid.SelectedCells.Cast<DataGridViewCell>()
						.Where(cell => cell.ColumnIndex > 0)
						.Select(cell => new { cell, info = (CurveDataChart.ColumnInfo)_ColumnList[cell.ColumnIndex] })
						.Where(b => b.info.HasStatuses && b.info.HasStatusChanged(_Indexes[b.cell.RowIndex]) == false &&
							this.PolicyControl.CanDeleteDataCheckState(b.info.GetCheckState(_Indexes[b.cell.RowIndex])) == false)
						.Select(b => b.cell).Any()) {
						reset = false;
					}
					break;

				case CurveViewKind.Tenors:
					if (DataGrid.SelectedCells.Cast<DataGridViewCell>()
						.Where(cell => cell.ColumnIndex > 0)
						.Select(cell => new { cell, info = (CurveDataChart.ColumnInfo)_ColumnList[cell.ColumnIndex] })
						.Where(b => b.info.HasStatuses && b.info.HasStatusChanged(GetTenor(b.cell.RowIndex)) == false &&
							this.PolicyControl.CanDeleteDataCheckState(b.info.GetCheckState(GetTenor(b.cell.RowIndex))) == false)
						.Select(b => b.cell).Any()) {
						reset = false;
					}
					break;

				case CurveViewKind.DatePoints:
				case CurveViewKind.TenorHistory:
					if (DataGrid.SelectedCells.Cast<DataGridViewCell>()
						.Where(cell => cell.ColumnIndex > 0)
						.Select(cell => new { cell, info = (CurveDataChart.ColumnInfo)_ColumnList[cell.ColumnIndex] })
						.Where(b => b.info.ContainsStatuses(b.cell.RowIndex))
						.Select(b => new { item = b, ps = b.info.IndexOf(b.cell.RowIndex, GetTenor(b.cell.ColumnIndex - 1)) })
						.Where(b => b.ps > -1 && b.item.info.HasStatusChanged(b.item.cell.RowIndex, b.ps) == false &&
							this.PolicyControl.CanDeleteDataCheckState(b.item.info.GetCheckState(b.item.cell.RowIndex, b.ps)) == false)
						.Select(b => b.item.cell).Any()) {
						reset = false;
					}
					break;

				case CurveViewKind.DateHistory:
					if (DataGrid.SelectedCells.Cast<DataGridViewCell>()
						.Where(cell => cell.ColumnIndex > 0)
						.Select(cell => new { cell, info = (CurveDataChart.ColumnInfo)_ColumnList[cell.ColumnIndex] })
						.Where(b => b.info.ContainsStatuses(b.cell.RowIndex))
						.Select(b => new { item = b, ps = b.info.IndexOf(b.cell.RowIndex, _Indexes[b.cell.ColumnIndex - 1]) })
						.Where(b => b.ps > -1 && b.item.info.HasStatusChanged(b.item.cell.RowIndex, b.ps) == false &&
							this.PolicyControl.CanDeleteDataCheckState(b.item.info.GetCheckState(b.item.cell.RowIndex, b.ps)) == false)
						.Select(b => b.item.cell).Any()) {
						reset = false;
					}
					break;
			}

			// Apply pass: sets the state on each eligible cell, using the same key resolution as
			// the check pass.
			if (reset) {
				// set new status
				var dataChange = false;

				switch (_ViewKind) {
					case CurveViewKind.Dates:
						foreach (var cell in DataGrid.SelectedCells
							.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0)) {
							var info = (CurveDataChart.ColumnInfo)_ColumnList[cell.ColumnIndex];
							if (info.HasStatuses) {
								info.SetCheckState(_Indexes[cell.RowIndex], cell.RowIndex, state);
								dataChange = true;
							}
						}
						break;

					case CurveViewKind.Tenors:
						foreach (var cell in DataGrid.SelectedCells
							.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0)) {
							var info = (CurveDataChart.ColumnInfo)_ColumnList[cell.ColumnIndex];
							if (info.HasStatuses) {
								info.SetCheckState(GetTenor(cell.RowIndex), cell.RowIndex, state);
								dataChange = true;
							}
						}
						break;

					case CurveViewKind.DatePoints:
					case CurveViewKind.TenorHistory:
						foreach (var cell in DataGrid.SelectedCells
							.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0)) {
							var info = (CurveDataChart.ColumnInfo)_ColumnList[cell.ColumnIndex];
							if (info.ContainsStatuses(cell.RowIndex)) {
								var ps = info.IndexOf(cell.RowIndex, GetTenor(cell.ColumnIndex - 1));
								if (ps > -1) {
									info.SetCheckState(cell.RowIndex, ps, state);
									dataChange = true;
								}
							}
						}
						break;

					case CurveViewKind.DateHistory:
						foreach (var cell in DataGrid.SelectedCells
							.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0)) {
							var info = (CurveDataChart.ColumnInfo)_ColumnList[cell.ColumnIndex];
							if (info.ContainsStatuses(cell.RowIndex)) {
								var ps = info.IndexOf(cell.RowIndex, _Indexes[cell.ColumnIndex - 1]);
								if (ps > -1) {
									info.SetCheckState(cell.RowIndex, ps, state);
									dataChange = true;
								}
							}
						}
						break;
				}

				// If no selected cell carried statuses, nothing was written and nothing is
				// redrawn. Otherwise Changed is recomputed, and the chart is redrawn only when the
				// first entry of blStatuses is not selected.
				if (dataChange == false) return;
				Changed = HasChanged();
				if (blStatuses[0].Selected == false)
					DrawDataChart();

			} else {
				// The warning text depends on the selection size: resource 229 for several cells,
				// 228 for one.
				ErrorDialog.Show(
					GenericError.Unknown,
					ResModule.LoadResString(DataGrid.SelectedCells.Count > 1 ? 229 : 228),
					TaskDialogIcon.Warning,
					TaskDialogButton.OK);
			}
		}
		#endregion
	}
}
#nullable restore
