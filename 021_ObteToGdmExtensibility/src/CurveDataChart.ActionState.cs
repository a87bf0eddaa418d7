/*
 * Applies a new action state to the status entries behind the selected grid cells, as an
 * all-or-nothing change. A first pass checks every affected cell against the policy and sets ok to
 * false on any refusal. A second pass writes the state only if that pass found none. Each pass
 * finds a cell's entry by the same view-kind rules. Rows map through _Indexes or GetTenor in the
 * Dates and Tenors views, while the history and point views search the row's entries by a key
 * taken from the column.
 */
using System;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Controls;
using Ixbetia.WinACL;
using ObteTo.Gdm.Core;
using System.Linq;
using ObteTo.Gdm.Dialogs;

namespace ObteTo.Gdm.Extensibility
{
	public partial class CurveDataChart:UserControl, IDataChartExt
	{
		/// <summary>
		/// Does nothing if statuses are hidden or no cell is selected. On refusal it shows an
		/// error; otherwise it updates Changed and may redraw.
		/// </summary>
		private void ChangeActionState(DataActionState state)
		{
			if (!_Statuses.ShowStatuses || DataGrid.SelectedCells.Count == 0)
				return;
			// Column 0 is skipped in both passes. A cell blocks the change only if its status is
			// unchanged and the policy refuses to delete its current action state. Cells whose
			// status was already changed are not checked against the policy.
			bool ok = true;
			switch (_ViewKind)
			{
				case CurveViewKind.Dates:
					if (DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0)
						.Select(cell => new
						{
							cell,
							info = (ColumnInfo)_ColumnList[cell.ColumnIndex]
						}).Where(b => b.info.HasStatuses && !b.info.HasStatusChanged(_Indexes[b.cell.RowIndex]) &&
						              !PolicyControl.CanDeleteDataActionState(
							              b.info.GetActionState(_Indexes[b.cell.RowIndex]))).Select(b => b.cell).Any())
						ok = false;
					break;
				case CurveViewKind.Tenors:
					if (DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0)
						.Select(cell => new
						{
							cell,
							info = (ColumnInfo)_ColumnList[cell.ColumnIndex]
						}).Where(b => b.info.HasStatuses && !b.info.HasStatusChanged(GetTenor(b.cell.RowIndex)) &&
						              !PolicyControl.CanDeleteDataActionState(
							              b.info.GetActionState(GetTenor(b.cell.RowIndex)))).Select(b => b.cell).Any())
						ok = false;
					break;
				// Here the key comes from the column. Column c uses tenor GetTenor(c - 1), and
				// IndexOf finds that tenor's position among the row's entries. A result of -1
				// means there is no entry, so the cell is ignored.
				case CurveViewKind.DatePoints:
				case CurveViewKind.TenorHistory:
					if (DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0)
						.Select(cell => new
						{
							cell,
							info = (ColumnInfo)_ColumnList[cell.ColumnIndex]
						}).Where(b => b.info.ContainsStatuses(b.cell.RowIndex)).Select(b => new
						{
							b.cell,
							b.info,
							ps = b.info.IndexOf(b.cell.RowIndex, GetTenor(b.cell.ColumnIndex - 1))
						}).Where(b => b.ps > -1 && !b.info.HasStatusChanged(b.cell.RowIndex, b.ps) &&
						              !PolicyControl.CanDeleteDataActionState(b.info.GetActionState(b.cell.RowIndex, b.ps)))
						.Select(b => b.cell).Any())
						ok = false;
					break;
				case CurveViewKind.DateHistory:
					// For example, a cell at row 3, column 2 searches row 3 for _Indexes[1].
					if (DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0)
						.Select(cell => new
						{
							cell,
							info = (ColumnInfo)_ColumnList[cell.ColumnIndex]
						}).Where(b => b.info.ContainsStatuses(b.cell.RowIndex)).Select(b => new
						{
							b.cell,
							b.info,
							ps = b.info.IndexOf(b.cell.RowIndex, _Indexes[b.cell.ColumnIndex - 1])
						}).Where(b => b.ps > -1 && !b.info.HasStatusChanged(b.cell.RowIndex, b.ps) &&
						              !PolicyControl.CanDeleteDataActionState(b.info.GetActionState(b.cell.RowIndex, b.ps)))
						.Select(b => b.cell).Any())
						ok = false;
					break;
			}
			// If any cell was refused, nothing is written. The error message resource differs for
			// one selected cell and for several.
			if (ok)
			{
				// Records whether at least one entry was written.
				bool f = false;
				switch (_ViewKind)
				{
					case CurveViewKind.Dates:
						foreach (var cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
						{
							ColumnInfo info=(ColumnInfo)_ColumnList[cell.ColumnIndex];
							if (info.HasStatuses)
							{
								info.SetActionState(_Indexes[cell.RowIndex], cell.RowIndex, state);
								f = true;
							}
						}
						break;
					case CurveViewKind.Tenors:
						foreach (var cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
						{
							ColumnInfo info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
							if (info.HasStatuses)
							{
								info.SetActionState(GetTenor(cell.RowIndex), cell.RowIndex, state);
								f = true;
							}
						}
						break;
					case CurveViewKind.DatePoints:
					case CurveViewKind.TenorHistory:
						foreach (var cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
						{
							ColumnInfo info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
							if (info.ContainsStatuses(cell.RowIndex))
							{
								int n = info.IndexOf(cell.RowIndex, GetTenor(cell.ColumnIndex-1));
								if (n > -1)
								{
									info.SetActionState(cell.RowIndex, n, state);
									f = true;
								}
							}
						}
						break;
					case CurveViewKind.DateHistory:
						foreach (var cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
						{
							ColumnInfo info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
							if (info.ContainsStatuses(cell.RowIndex))
							{
								int n = info.IndexOf(cell.RowIndex, _Indexes[cell.ColumnIndex - 1]);
								if (n > -1)
								{
									info.SetActionState(cell.RowIndex, n, state);
									f = true;
								}
							}
						}
						break;
				}
				// If no selected cell had a status entry, Changed is left as it was and nothing is
				// redrawn.
				if (!f)
					return;
				// Changed is recomputed from the data as a whole, not just set to true.
				Changed = HasChanged();
				// The chart is redrawn only when the first status button is not selected.
				if (!blStatuses[0].Selected)
					DrawDataChart();
			}
			else
				ErrorDialog.Show(GenericError.UpdateDenied,
					ResModule.LoadResString(DataGrid.SelectedCells.Count > 1 ? 229 : 228));
		}

	}
}
