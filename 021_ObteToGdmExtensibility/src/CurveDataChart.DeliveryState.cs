/*
 * Sets a delivery state on the grid's selected cells in two passes. A check pass rejects the whole
 * change if any affected cell's state is not marked as changed and PolicyControl refuses to delete
 * it. An apply pass then writes the new state. How a grid cell maps to a column's data point
 * depends on _ViewKind: either through the row, via _Indexes or GetTenor, or through the row plus
 * a position that IndexOf finds. After any write, Changed is recomputed and the chart is redrawn
 * unless blStatuses[0] is selected.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility
{
	public partial class CurveDataChart : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
	{
		/// <summary>
		/// Changes the delivery state of the selected cells.
		/// </summary>
		private void ChangeDeliveryState(DataDeliveryState state)
		{
			// Hidden statuses or an empty selection end the call silently, with no error dialog.
			if (!this._Statuses.ShowStatuses || DataGrid.SelectedCells.Count == 0)
				return;

			// One failing cell is enough to block the whole change, so a selection is never
			// written partly.
			var ok = true;
			switch (_ViewKind)
			{
				case CurveViewKind.Dates:
					// Column 0 is skipped in every view. A cell fails only when its column has
					// statuses, its current state is not already marked as changed, and policy
					// does not allow deleting that state. Cells whose state was already changed
					// can therefore be overwritten freely.
					if (
						DataGrid.SelectedCells.Cast<DataGridViewCell>()
							.Where(cell => cell.ColumnIndex > 0)
							.Select(cell => new { cell, info = (ColumnInfo)_ColumnList[cell.ColumnIndex] })
							.Where(
								b => b.info.HasStatuses && !b.info.HasStatusChanged(_Indexes[b.cell.RowIndex]) && !PolicyControl.CanDeleteDataDeliveryState(
									b.info.GetDeliveryState(_Indexes[b.cell.RowIndex])))
							.Select(b => b.cell)
							.Any())
					{
						ok = false;
					}
					break;
				case CurveViewKind.Tenors:
					if (
						DataGrid.SelectedCells.Cast<DataGridViewCell>()
							.Where(cell => cell.ColumnIndex > 0)
							.Select(cell => new { cell, info = (ColumnInfo)_ColumnList[cell.ColumnIndex] })
							.Where(
								b =>
									b.info.HasStatuses && !b.info.HasStatusChanged(GetTenor(b.cell.RowIndex)) &&
									!PolicyControl.CanDeleteDataDeliveryState(b.info.GetDeliveryState(GetTenor(b.cell.RowIndex))))
							.Select(b => b.cell)
							.Any())
					{
						ok = false;
					}
					break;
				// In these views a point is found by row plus a position that IndexOf returns for
				// the column's tenor. ColumnIndex - 1 offsets column 0, and a ps of -1 means no
				// point, so the cell is skipped rather than failing.
				case CurveViewKind.DatePoints:
				case CurveViewKind.TenorHistory:
					if (
						DataGrid.SelectedCells.Cast<DataGridViewCell>()
							.Where(cell => cell.ColumnIndex > 0)
							.Select(cell => new { cell, info = (ColumnInfo)_ColumnList[cell.ColumnIndex] })
							.Where(b => b.info.ContainsStatuses(b.cell.RowIndex))
							.Select(b => new { b, ps = b.info.IndexOf(b.cell.RowIndex, GetTenor(b.cell.ColumnIndex - 1)) })
							.Where(
								b =>
									b.ps > -1 && !b.b.info.HasStatusChanged(b.b.cell.RowIndex, b.ps) &&
									!PolicyControl.CanDeleteDataDeliveryState(b.b.info.GetDeliveryState(b.b.cell.RowIndex, b.ps)))
							.Select(b => b.b.cell).Any())
					{
						ok = false;
					}
					break;
				// This is the same lookup as the case above, except that the column's key comes
				// from _Indexes instead of GetTenor.
				case CurveViewKind.DateHistory:
					if (
						DataGrid.SelectedCells.Cast<DataGridViewCell>()
							.Where(cell => cell.ColumnIndex > 0)
							.Select(cell => new { cell, info = (ColumnInfo)_ColumnList[cell.ColumnIndex] })
							.Where(b => b.info.ContainsStatuses(b.cell.RowIndex))
							.Select(b => new { b, ps = b.info.IndexOf(b.cell.RowIndex, _Indexes[b.cell.ColumnIndex - 1]) })
							.Where(
								b =>
									b.ps > -1 && !b.b.info.HasStatusChanged(b.b.cell.RowIndex, b.ps) &&
									!PolicyControl.CanDeleteDataDeliveryState(b.b.info.GetDeliveryState(b.b.cell.RowIndex, b.ps)))
							.Select(b => b.b.cell)
							.Any())
					{
						ok = false;
					}
					break;
			}
			// When the check fails, an update-constraint error is shown, with its resource message
			// chosen by whether more than one cell is selected.
			if (ok)
			{
				var changed = false;
				// In the apply pass, the Dates and Tenors views write only cells whose point
				// IsMissing, so other cells that passed the check are left unchanged.
				switch (_ViewKind)
				{
					case CurveViewKind.Dates:
						foreach (var cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
						{
							var info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
							if (info.HasStatuses && info.IsMissing(_Indexes[cell.RowIndex]))
							{
								info.SetDeliveryState(_Indexes[cell.RowIndex], cell.RowIndex, state);
								changed = true;
							}
						}
						break;
					case CurveViewKind.Tenors:
						foreach (var cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
						{
							var info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
							if (info.HasStatuses && info.IsMissing(GetTenor(cell.RowIndex)))
							{
								info.SetDeliveryState(GetTenor(cell.RowIndex), cell.RowIndex, state);
								changed = true;
							}
						}
						break;
					case CurveViewKind.DatePoints:
					case CurveViewKind.TenorHistory:
						foreach (var cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
						{
							var info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
							if (info.ContainsStatuses(cell.RowIndex))
							{
								var ps = info.IndexOf(cell.RowIndex, GetTenor(cell.ColumnIndex - 1));
								if (ps > -1)
								{
									info.SetDeliveryState(cell.RowIndex, ps, state);
									changed = true;
								}
							}
						}
						break;
					case CurveViewKind.DateHistory:
						foreach (var cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
						{
							var info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
							if (info.ContainsStatuses(cell.RowIndex))
							{
								var ps = info.IndexOf(cell.RowIndex, _Indexes[cell.ColumnIndex - 1]);
								if (ps > -1)
								{
									info.SetDeliveryState(cell.RowIndex, ps, state);
									changed = true;
								}
							}
						}
						break;
				}
				// If no cell qualified, nothing is recomputed or redrawn.
				if (!changed)
					return;
				// Changed is re-evaluated through HasChanged rather than simply set to true.
				Changed = HasChanged();

				if (!blStatuses[0].Selected)
					DrawDataChart();
			}
			else
				ErrorDialog.Show(GenericError.UpdateConstraint, ResModule.LoadResString(DataGrid.SelectedCells.Count > 1 ? 229 : 228));
		}
	}
}
