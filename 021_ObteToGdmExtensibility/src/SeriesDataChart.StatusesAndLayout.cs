/*
 * Handles status editing on the grid's selected cells, the summary of their statuses, loading
 * statuses from the API and the layout of the band lists above the chart and grid panes. The
 * status methods share one rule: a grid row plus _ZoomOffset indexes _ViewIndexes to give the data
 * index for a ColumnInfo, and column 0 is always skipped. Every status change is all-or-nothing:
 * blocking cells are found first, and nothing is written if any exist. For layout, SetViewMode
 * moves the bands with RepositionBands and then calls RecalcLayout. RecalcLayout runs the three
 * resize handlers, and each one sizes the bands through SetBandListView only when its container
 * holds them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using Ixbetia.WinACL;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Security;

namespace ObteTo.Gdm.Extensibility
{
	public partial class SeriesDataChart : System.Windows.Forms.UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
	{
		internal partial class ActionInstance
		{
			private Action _Action;
			private ActionOption _Options;
		}

		#region Draw Statuses Highlights

		/// <summary>
		/// Changes the action state on the selected cells for all the data in the given series.
		/// </summary>
		/// <param name="state">The <see cref="ObteTo.DataLibrary.DataActionState"/> to set.</param>
		private void ChangeActionState(ObteTo.DataLibrary.DataActionState state)
		{
			// Nothing happens when statuses are hidden or no cell is selected. The method then
			// returns quietly, with no error dialog.
			if (!_Statuses.ShowStatuses || DataGrid.SelectedCells.Count == 0)
			{
				return;
			}

			// This query selects the blocking cells. A cell blocks when its column has statuses,
			// its status has not been changed yet, and the policy does not allow removing its
			// current action state. The query is lazy, so Any below stops at the first blocking
			// cell.
			var canChangeCurrent = DataGrid.SelectedCells.Cast<DataGridViewCell>()
				.Where(cell => cell.ColumnIndex > 0)
				.Select(cell => new { cell, info = (ColumnInfo)_ColumnList[cell.ColumnIndex] })
				.Where(b => b.info.HasStatuses && !b.info.HasStatusChanged(_ViewIndexes[b.cell.RowIndex + _ZoomOffset])
					&& !PolicyControl.CanDeleteDataActionState(b.info.GetActionState(_ViewIndexes[b.cell.RowIndex + _ZoomOffset])))
					.Select(b => b.cell);

			// A single blocking cell cancels the whole change, so the selection is never partly
			// updated.
			if (!canChangeCurrent.Any())
			{
				var change = false;

				foreach (var cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
				{
					var columnInfo = (ColumnInfo)_ColumnList[cell.ColumnIndex];
					if (columnInfo.HasStatuses)
					{
						// SetActionState receives both the data index and the visible grid row
						// index.
						columnInfo.SetActionState(_ViewIndexes[cell.RowIndex + _ZoomOffset], cell.RowIndex, state);
						change = true;
					}
				}

				// A selection made only of columns without statuses changes nothing, so the dirty
				// flag and the chart are left alone.
				if (!change)
				{
					return;
				}

				// The flag is recomputed from HasChanged rather than being forced to true.
				Changed = HasChanged();

				// The chart is redrawn only when the first entry of blStatuses is not selected.
				if (!blStatuses[0].Selected)
				{
					DrawDataChart();
				}
			}
			else
			{
				// String 229 is used when more than one cell is selected, otherwise 228. The count
				// includes any selected column-0 cells.
				ErrorDialog.Show(GenericError.Unknown, ResModule.LoadResString(DataGrid.SelectedCells.Count > 1 ? 229 : 228));
			}
		}

		/// <summary>
		/// Changes the delivery state on the selected cells for all the data in the given series.
		/// </summary>
		/// <param name="state">The <see cref="ObteTo.DataLibrary.DataDeliveryState"/> to set.</param>
		private void ChangeDeliveryState(ObteTo.DataLibrary.DataDeliveryState state)
		{
			if (!_Statuses.ShowStatuses || DataGrid.SelectedCells.Count == 0)
			{
				return;
			}

			// Same blocking test as for action states, but it checks whether the current delivery
			// state may be removed.
			var canChangeCurrent = DataGrid.SelectedCells.Cast<DataGridViewCell>()
				.Where(cell => cell.ColumnIndex > 0)
				.Select(cell => new { cell, info = (ColumnInfo)_ColumnList[cell.ColumnIndex] })
				.Where(b => b.info.HasStatuses && !b.info.HasStatusChanged(_ViewIndexes[b.cell.RowIndex + _ZoomOffset])
					&& !PolicyControl.CanDeleteDataDeliveryState(b.info.GetDeliveryState(_ViewIndexes[b.cell.RowIndex + _ZoomOffset])))
					.Select(b => b.cell);

			if (!canChangeCurrent.Any())
			{
				var change = false;

				foreach (var cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
				{
					var columnInfo = (ColumnInfo)_ColumnList[cell.ColumnIndex];
					// Unlike action states, a delivery state is written only to cells whose value
					// is missing. Present values in the selection are skipped.
					if (columnInfo.HasStatuses && columnInfo.IsMissing(_ViewIndexes[cell.RowIndex + _ZoomOffset]))
					{
						columnInfo.SetDeliveryState(_ViewIndexes[cell.RowIndex + _ZoomOffset], cell.RowIndex, state);
						change = true;
					}
				}

				if (!change)
				{
					return;
				}

				Changed = HasChanged();

				if (!blStatuses[0].Selected)
				{
					DrawDataChart();
				}
			}
			else
			{
				ErrorDialog.Show(GenericError.Unknown, ResModule.LoadResString(DataGrid.SelectedCells.Count > 1 ? 229 : 228));
			}
		}

		/// <summary>
		/// Changes the locked state on the selected cells for all the data in the given series.
		/// </summary>
		/// <param name="state">The locked state to set.</param>
		private void ChangeLockState(bool state)
		{
			if (!_Statuses.ShowStatuses || DataGrid.SelectedCells.Count == 0)
			{
				return;
			}

			// Locking is checked more strictly. For every unchanged cell with statuses, the lock,
			// check, action and delivery states are each tested. Any state that is not the default
			// (locked, not Unchecked, not Unapproved, not None) and that the policy forbids
			// removing blocks the change.
			var canChangeCurrent = true;

			foreach (var cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
			{
				var columnInfo = (ColumnInfo)_ColumnList[cell.ColumnIndex];
				if (columnInfo.HasStatuses && !columnInfo.HasStatusChanged(_ViewIndexes[cell.RowIndex + _ZoomOffset]))
				{
					// We only check lock state if we can change it, the other states are additional

					if (columnInfo.GetLockedState(_ViewIndexes[cell.RowIndex + _ZoomOffset])
						&& !PolicyControl.CanDeleteDataStatus(ObteTo.DataLibrary.DataStatus.Locked))
					{
						canChangeCurrent = false;
						break;
					}

					var ds = columnInfo.GetCheckState(_ViewIndexes[cell.RowIndex + _ZoomOffset]);
					if (ds != ObteTo.DataLibrary.DataCheckState.Unchecked
						&& !PolicyControl.CanDeleteDataCheckState(ds))
					{
						canChangeCurrent = false;
						break;
					}

					var da = columnInfo.GetActionState(_ViewIndexes[cell.RowIndex + _ZoomOffset]);
					if (da != ObteTo.DataLibrary.DataActionState.Unapproved
						&& !PolicyControl.CanDeleteDataActionState(da))
					{
						canChangeCurrent = false;
						break;
					}

					var dd = columnInfo.GetDeliveryState(_ViewIndexes[cell.RowIndex + _ZoomOffset]);
					if (dd != ObteTo.DataLibrary.DataDeliveryState.None
						&& !PolicyControl.CanDeleteDataDeliveryState(dd))
					{
						canChangeCurrent = false;
						break;
					}
				}
			}

			// The writing pass does not look at the previous checks. It sets the lock on every
			// selected non-index cell whose column has statuses.
			if (canChangeCurrent)
			{
				var change = false;

				foreach (var cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
				{
					var columnInfo = (ColumnInfo)_ColumnList[cell.ColumnIndex];
					if (columnInfo.HasStatuses)
					{
						columnInfo.SetLockedState(_ViewIndexes[cell.RowIndex + _ZoomOffset], cell.RowIndex, state);
						change = true;
					}
				}

				if (!change)
				{
					return;
				}

				Changed = HasChanged();

				if (!blStatuses[0].Selected)
				{
					DrawDataChart();
				}
			}
			else
			{
				ErrorDialog.Show(GenericError.Unknown, ResModule.LoadResString(DataGrid.SelectedCells.Count > 1 ? 229 : 228));
			}
		}

		/// <summary>
		/// Gets the statuses of the selected DataGridView cells.
		/// </summary>
		/// <param name="checkState">[out]A <see cref="ObteTo.DataLibrary.DataCheckState"/> value, <see cref="ObteTo.DataLibrary.DataCheckState.Unchecked"/> if there are more than one check state among the selected cells.</param>
		/// <param name="actionState">[out]A <see cref="ObteTo.DataLibrary.DataActionState"/> value, <see cref="ObteTo.DataLibrary.DataActionState.Unapproved"/> if there are more than one action state among the selected cells.</param>
		/// <param name="deliveryState">[out]A <see cref="ObteTo.DataLibrary.DataDeliveryState"/> value, <see cref="ObteTo.DataLibrary.DataDeliveryState.None"/> if there are more than one delivery state among the selected cells.</param>
		/// <param name="lockState">[out]The locked state, <c>false</c> if there are more than one locked state among the selected cells.</param>
		/// <param name="missingState">[out]A <strong>TriState</strong> value, <strong>TriState.Default</strong> if there are more than one missing state among the selected cells.</param>
		private void QuerySelStatuses(out ObteTo.DataLibrary.DataCheckState checkState,
				out ObteTo.DataLibrary.DataActionState actionState, out ObteTo.DataLibrary.DataDeliveryState deliveryState,
				out bool lockState, out TriState missingState)
		{
			// Each set collects the distinct values seen across the selected cells, one set per
			// kind of status.
			var checks = new HashSet<ObteTo.DataLibrary.DataCheckState>();
			var actions = new HashSet<ObteTo.DataLibrary.DataActionState>();
			var deliveries = new HashSet<ObteTo.DataLibrary.DataDeliveryState>();
			var missing = new HashSet<TriState>();
			var locked = new HashSet<bool>();

			foreach (var cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
			{
				var columnInfo = (ColumnInfo)_ColumnList[cell.ColumnIndex];
				if (columnInfo.HasStatuses)
				{
					var idx = _ViewIndexes[cell.RowIndex + _ZoomOffset];

					checks.Add(columnInfo.GetCheckState(idx));
					actions.Add(columnInfo.GetActionState(idx));
					deliveries.Add(columnInfo.GetDeliveryState(idx));
					locked.Add(columnInfo.GetLockedState(idx));
					missing.Add(columnInfo.IsMissing(idx) ? TriState.True : TriState.False);

					// Stay in the loop until find the combination of different statuses
					const int finality = 1;
					// Once every set holds at least two distinct values, no later cell can change
					// the result, so the loop stops. For example, after two cells that differ in
					// all five statuses, every Count is 2 and the loop breaks.
					if (checks.Count > finality && actions.Count > finality && deliveries.Count > finality && missing.Count > finality && locked.Count > finality)
					{
						break;
					}
				}
			}

			// A state is reported only when exactly one distinct value was found. With zero values
			// (no status cells selected) or several, the fallback comes from Enum<T>.Convert(-1).
			checkState = checks.Count == 1 ? checks.ElementAtOrDefault(0) : ObteTo.Gdm.Core.Enum<ObteTo.DataLibrary.DataCheckState>.Convert(-1);
			actionState = actions.Count == 1 ? actions.ElementAtOrDefault(0) : ObteTo.Gdm.Core.Enum<ObteTo.DataLibrary.DataActionState>.Convert(-1);
			deliveryState = deliveries.Count == 1 ? deliveries.ElementAtOrDefault(0) : ObteTo.Gdm.Core.Enum<ObteTo.DataLibrary.DataDeliveryState>.Convert(-1);
			missingState = missing.Count == 1 ? missing.ElementAtOrDefault(0) : TriState.Default;
			// lockState is true only when every considered cell is locked. Mixed or empty
			// selections give false.
			lockState = locked.Count == 1 && locked.ElementAtOrDefault(0);
		}

		/// <summary>
		/// Determines if statuses of any of the selected cells can be changed.
		/// </summary>
		private bool CanChangeStatuses()
		{
			if (!_Statuses.ShowStatuses || DataGrid.SelectedCells.Count == 0)
			{
				return false;
			}

			// Returns true as soon as one selected non-index cell belongs to a column that has
			// statuses and is not ReadOnly. The policy is not checked here.
			return DataGrid.SelectedCells.Cast<DataGridViewCell>()
				.Where(cell => cell.ColumnIndex > 0)
				.Select(cell => (ColumnInfo)_ColumnList[cell.ColumnIndex])
				.Any(info => info.HasStatuses && !info.ReadOnly);
		}

		#endregion

		#region Draw Status

		/// <summary>
		/// Sets the row height and cell padding to match the status display. With statuses shown,
		/// value, locked and edited cells keep 34 pixels on the left. MiddleCenter and BottomLeft
		/// alignments make rows 30 pixels tall and add 7 pixels of bottom padding. Other alignments
		/// keep 22-pixel rows.
		/// </summary>
		private void RecalcStatuses()
		{
			if (_Statuses.ShowStatuses)
			{
				var style = DataCharts.StatusesInfo.Alignment;
				if (style == DataGridViewContentAlignment.MiddleCenter || style == DataGridViewContentAlignment.BottomLeft)
				{
					DataGrid.RowTemplate.Height = 30;

					IndexCellStyle.Padding = new Padding(0, 0, 0, 7);
					ValueCellStyle.Padding = new Padding(34, 0, 8, 7); // Use a few pixels to maintain a minimal separation
					LockedCellStyle.Padding = new Padding(34, 0, 8, 7);
					EditedCellStyle.Padding = new Padding(34, 0, 8, 7);
				}
				else
				{
					DataGrid.RowTemplate.Height = 22;

					IndexCellStyle.Padding = new Padding(0, 0, 0, 0);
					ValueCellStyle.Padding = new Padding(34, 0, 8, 0); // Use a few pixels to maintain a minimal separation
					LockedCellStyle.Padding = new Padding(34, 0, 8, 0);
					EditedCellStyle.Padding = new Padding(34, 0, 8, 0);
				}
			}
			else
			{
				DataGrid.RowTemplate.Height = 22;

				IndexCellStyle.Padding = new Padding(0, 0, 0, 0);
				ValueCellStyle.Padding = new Padding(0, 0, 0, 0);
				LockedCellStyle.Padding = new Padding(0, 0, 0, 0);
				EditedCellStyle.Padding = new Padding(0, 0, 0, 0);
			}

			// With no rows in view, only the styles are updated.
			if (_ViewIndexes.Count <= 0)
			{
				return;
			}

			// RowTemplate only applies to rows created afterwards. Emptying the grid and restoring
			// RowCount rebuilds every row at the new height, and HighlightRange(0) runs while the
			// grid is empty.
			DataGrid.RowCount = 0;

			HighlightRange(0);

			DataGrid.RowCount = _ViewIndexes.Count;
		}

		/// <summary>
		/// _Statuses must be initialized before the bands are recolored and the grid is
		/// recalculated. Bands are found by the name of a DataCheckState value, and a missing band
		/// is skipped.
		/// </summary>
		private void InitializeStatuses()
		{
			_Statuses.Initialize(this);

			if (blStatuses.Count > 0)
			{
				// Sync band colors with current stored colors
				var band = blStatuses.FindByKey(ObteTo.DataLibrary.DataCheckState.Unchecked.ToString());
				if (band != null)
				{
					band.Color = DataCharts.StatusesInfo.UncheckedColor;
				}
				band = blStatuses.FindByKey(ObteTo.DataLibrary.DataCheckState.Plausible.ToString());
				if (band != null)
				{
					band.Color = DataCharts.StatusesInfo.PlausibleColor;
				}
				band = blStatuses.FindByKey(ObteTo.DataLibrary.DataCheckState.Valid.ToString());
				if (band != null)
				{
					band.Color = DataCharts.StatusesInfo.ValidColor;
				}
				band = blStatuses.FindByKey(ObteTo.DataLibrary.DataCheckState.Ignored.ToString());
				if (band != null)
				{
					band.Color = DataCharts.StatusesInfo.IgnoredColor;
				}
				band = blStatuses.FindByKey(ObteTo.DataLibrary.DataCheckState.Failed.ToString());
				if (band != null)
				{
					band.Color = DataCharts.StatusesInfo.FailedColor;
				}
			}

			RecalcStatuses();
		}

		/// <summary>
		/// Fetches statuses for the data columns when they are shown, or clears them when hidden,
		/// and then repaints the grid. With fewer than two columns there is no data column, so
		/// nothing is done.
		/// </summary>
		private void RedrawStatuses()
		{
			if (_ColumnList == null || _ColumnList.Count <= 1)
			{
				return;
			}

			// Pending UI messages are processed before the wait cursor appears.
			Application.DoEvents();

			using (new WaitCursor())
			{
				if (_Statuses.ShowStatuses)
				{
					var sourcesUri = new StringCollection();
					var columns = new SortedList<string, List<ColumnInfo>>();

					// Add information for each source (column)
					for (var i = 1; i < _ColumnList.Count; i++)
					{
						var columnInfo = (ColumnInfo)_ColumnList[i];
						// && binds tighter than ||, so a column qualifies when it is not Static,
						// or when it is Static and its formula is a formula URI.
						if (columnInfo.ResultType == DataResultType.Static && UriBase.IsFormulaUri(columnInfo.Formula)
							|| columnInfo.ResultType != DataResultType.Static)
						{
							var modelUri = new ModelUri(columnInfo.Uri);

							// Columns that share a model URI are grouped under one key, so the
							// model is requested once and every such column gets its statuses.
							if (!columns.ContainsKey(modelUri.GetUri()))
							{
								sourcesUri.Add(modelUri.GetUri());
								columns.Add(modelUri.GetUri(), new List<ColumnInfo>());
							}
							columns[modelUri.GetUri()].Add(columnInfo);
						}
					}

					// Ask for statuses to data base
					if (columns.Count > 0)
					{
						// Status and SeriesInfo are added to every source URI. Both are set to
						// ShowStatuses, which is true in this branch.
						sourcesUri = new StringCollection(UriBase.SetParameters(sourcesUri, new[] { "Status", "SeriesInfo" }, new object[] { _Statuses.ShowStatuses, _Statuses.ShowStatuses }));

						// A single API call fetches all grouped sources over _Range.
						var normeZas = ObteTo.DataLibrary.DataExtensions.GetSeries(API.GetNormeZas(sourcesUri, _Range)).ToArray();
						if (normeZas.Length > 0)
						{
							foreach (var gData in normeZas)
							{
								// Put back the original URI without "Status" parameter for future iterations
								gData.Properties.SetValue("ModelUri", UriBase.RemoveParameters(gData.ModelUri, new[] { "Status", "SeriesInfo" }));

								// We may not have requested all the series
								if (gData.HasStatuses && columns.ContainsKey(gData.ModelUri))
								{
									foreach (var target in columns[gData.ModelUri])
										target.SetStatuses(gData.Statuses, gData.StatusInfos);
								}
							}
						}
						else
						{
							// An empty result is reported only when the API holds an exception;
							// otherwise it is ignored.
							if (API.HasException)
							{
								RaiseOnException(this, API.Exception);
							}
						}
					}
				}
				else
				{
					// When statuses are hidden, only columns that currently have statuses are
					// cleared.
					for (var i = 1; i < _ColumnList.Count; i++)
					{
						var colInfo = (ColumnInfo)_ColumnList[i];
						if (colInfo.HasStatuses)
						{
							colInfo.ClearStatuses();
						}
					}
				}

				DataGrid.Refresh();
			}
		}

		#endregion

		#region Chart ViewMode & Layout

		/// <summary>
		/// Switches between the two range positions Small or Big.
		/// </summary>
		private void ToggleExRange()
		{
			// Only the weekday, day and hour bands follow ExtendedRange, and only when they hold
			// more than one entry. Year and month bands are never touched here.
			if (blWeekdays.Count > 1)
			{
				blWeekdays.Visible = ExtendedRange;
			}
			if (blDays.Count > 1)
			{
				blDays.Visible = ExtendedRange;
			}
			if (blHours.Count > 1)
			{
				blHours.Visible = ExtendedRange;
			}

			RecalcLayout();
		}

		/// <summary>
		/// Switches the Actions group on/off.
		/// </summary>
		private void ToggleActions()
		{
			blActions.Visible = ShowActions;

			RecalcLayout();
		}

		/// <summary>
		/// Toggles the chart's ViewMode.
		/// </summary>
		/// <param name="redraw">Set to <c>true</c> to redraw the chart's data.</param>
		private void ToggleViewMode(bool redraw)
		{
			// SetViewMode calls RecalcLayout, which suspends and resumes layout again inside this
			// outer pair.
			this.SuspendLayout();

			SetViewMode();

			this.ResumeLayout();

			if (redraw)
			{
				RedrawChart();
			}
		}

		private void SetViewMode()
		{
			// Pane 1410 holds the chart and pane 1411 holds the grid: Chart mode shows 1410 and
			// closes 1411, and the default case does the reverse. In Both mode each pane is docked
			// at half of pnlBase's width or height, depending on placement. The bands go to
			// pnlChart for Top, pnlGrid for Bottom, and this control for Left and Right.
			switch (_ViewMode)
			{
				case DataChartViewMode.Both:
					DkPane1.ShowPane(1410);
					DkPane1.ShowPane(1411);

					switch (_GridPlacement)
					{
						case DataGridPlacement.Top:
							RepositionBands(pnlChart);
							DkPane1.DockPane(1410, this.pnlBase.Width, this.pnlBase.Height / 2, XtremeDockingPane.DockingDirection.DockBottomOf);
							DkPane1.DockPane(1411, this.pnlBase.Width, this.pnlBase.Height / 2, XtremeDockingPane.DockingDirection.DockTopOf);
							break;

						case DataGridPlacement.Left:
							RepositionBands(this);
							DkPane1.DockPane(1410, this.pnlBase.Width / 2, this.pnlBase.Height, XtremeDockingPane.DockingDirection.DockRightOf);
							DkPane1.DockPane(1411, this.pnlBase.Width / 2, this.pnlBase.Height, XtremeDockingPane.DockingDirection.DockLeftOf);
							break;

						case DataGridPlacement.Right:
							RepositionBands(this);
							DkPane1.DockPane(1410, this.pnlBase.Width / 2, this.pnlBase.Height, XtremeDockingPane.DockingDirection.DockLeftOf);
							DkPane1.DockPane(1411, this.pnlBase.Width / 2, this.pnlBase.Height, XtremeDockingPane.DockingDirection.DockRightOf);
							break;

						case DataGridPlacement.Bottom:
							RepositionBands(pnlGrid);
							DkPane1.DockPane(1410, this.pnlBase.Width, this.pnlBase.Height / 2, XtremeDockingPane.DockingDirection.DockTopOf);
							DkPane1.DockPane(1411, this.pnlBase.Width, this.pnlBase.Height / 2, XtremeDockingPane.DockingDirection.DockBottomOf);
							break;
					}
					break;

				case DataChartViewMode.Chart:
					RepositionBands(pnlChart);
					DkPane1.ShowPane(1410);
					DkPane1.ClosePane(1411);
					break;

				default:
					RepositionBands(pnlGrid);
					DkPane1.ShowPane(1411);
					DkPane1.ClosePane(1410);
					break;
			}

			RecalcLayout();
		}

		private void RepositionBands(Control parent)
		{
			// blYears stands for the whole group. If it is already in the parent, all bands are
			// assumed to be there. Adding a control to a new Controls collection removes it from
			// its old parent.
			if (parent.Controls.Contains(blYears))
			{
				return;
			}

			parent.Controls.Add(blYears);
			parent.Controls.Add(blMonths);
			parent.Controls.Add(blWeekdays);
			parent.Controls.Add(blDays);
			parent.Controls.Add(blHours);
			parent.Controls.Add(blStatuses);
			parent.Controls.Add(blActions);

			// Each band is brought to the front in turn, so the z-order ends with blActions on
			// top.
			blYears.BringToFront();
			blMonths.BringToFront();
			blWeekdays.BringToFront();
			blDays.BringToFront();
			blHours.BringToFront();
			blStatuses.BringToFront();
			blActions.BringToFront();
		}

		public void RecalcLayout()
		{
			this.SuspendLayout();

			// The control itself is resized first so pnlBase gets its bounds before the two panels
			// are laid out.
			SeriesDataChart_Resize(this, EventArgs.Empty);
			pnlChart_Resize(pnlChart, EventArgs.Empty);
			pnlGrid_Resize(pnlGrid, EventArgs.Empty);

			this.ResumeLayout();
		}

		private void pnlChart_Resize(System.Object sender, System.EventArgs e)
		{
			// Only the container that holds blYears reserves band height. The chart is inset by
			// one pixel on every side.
			var bandsHeight = pnlChart.Controls.Contains(blYears) ? SetBandListView(pnlChart.Width) : 0;
			DataChart.SetBounds(1, bandsHeight + 1, pnlChart.Width - 2, pnlChart.Height - bandsHeight - 2);
		}

		private void pnlGrid_Resize(System.Object sender, System.EventArgs e)
		{
			var bandsHeight = pnlGrid.Controls.Contains(blYears) ? SetBandListView(pnlGrid.Width) : 0;
			// The grid starts one pixel above the bottom of the bands and is one pixel taller, so
			// it overlaps the last band's bottom edge. With no bands it starts at y = -1.
			DataGrid.SetBounds(0, bandsHeight - 1, pnlGrid.Width, pnlGrid.Height - bandsHeight + 1);
		}

		private void SeriesDataChart_Resize(object sender, EventArgs e)
		{
			var bandsHeight = this.Controls.Contains(blYears) ? SetBandListView(this.Width) : 0;
			pnlBase.SetBounds(0, bandsHeight, this.Width, this.Height - bandsHeight);
		}

		/// <summary>
		/// Stacks each shown band from the top and returns the height used. Each band is 15 pixels
		/// tall but the stack advances by 14, so adjacent bands overlap by one pixel. With three
		/// shown bands they sit at 0, 14 and 28, and the method returns 42. Bands that are not
		/// shown keep their old bounds.
		/// </summary>
		private int SetBandListView(int panelWidth)
		{
			int yCount = 0;

			if (blYears.Shown)
			{
				blYears.SetBounds(0, yCount, panelWidth, 15);
				yCount += 14;
			}
			if (blMonths.Shown)
			{
				blMonths.SetBounds(0, yCount, panelWidth, 15);
				yCount += 14;
			}
			if (blWeekdays.Shown)
			{
				blWeekdays.SetBounds(0, yCount, panelWidth, 15);
				yCount += 14;
			}
			if (blDays.Shown)
			{
				blDays.SetBounds(0, yCount, panelWidth, 15);
				yCount += 14;
			}
			if (blHours.Shown)
			{
				blHours.SetBounds(0, yCount, panelWidth, 15);
				yCount += 14;
			}
			if (blStatuses.Shown)
			{
				blStatuses.SetBounds(0, yCount, panelWidth, 15);
				yCount += 14;
			}
			if (blActions.Shown)
			{
				blActions.SetBounds(0, yCount, panelWidth, 15);
				yCount += 14;
			}

			return yCount;
		}

		#endregion

		private void pnlGrid_DragDrop(object sender, DragEventArgs e)
		{
			// Drops are ignored in preview mode.
			if (PreviewMode)
			{
				return;
			}

			var args = new IdeDragNodeEventArgs(e);
			if (args.HasDragUris)
			{
				// Only drags that carry URIs add models. Other drops do nothing.
				AddModels(args.DragUris);
			}
		}

		private void pnlGrid_DragOver(object sender, DragEventArgs e)
		{
			if (PreviewMode)
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			var args = new IdeDragNodeEventArgs(e);
			// The cursor accepts the drag only when the drag carries URIs. In that case the
			// source's allowed effects are reused.
			e.Effect = args.HasDragUris ? e.AllowedEffect : DragDropEffects.None;
		}
	}
}
