using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using RL = ObteTo.Gdm.Extensibility.ResModule;

namespace ObteTo.Gdm.Extensibility
{
	public partial class CurveDataChart : UserControl
	{
#region Events Handling

		private void ChangeLockState(bool state)
		{
			if (!_Statuses.ShowStatuses || (DataGrid.SelectedCells.Count == 0))
			{
				return;
			}

			bool Accessible = true;

			switch (_ViewKind)
			{
				case CurveViewKind.Dates:
				{
					if ((from cell in DataGrid.SelectedCells.Cast<DataGridViewCell>() where (cell.ColumnIndex > 0) select new { cell, info = (ColumnInfo)_ColumnList[cell.ColumnIndex] } into b where (b.info.HasStatuses) && (!b.info.HasStatusChanged(_Indexes[b.cell.RowIndex])) && (b.info.GetLockedState(_Indexes[b.cell.RowIndex])) && (!PolicyControl.CanDeleteDataStatus(DataStatus.Unchecked)) select b.cell).Any())
					{
						Accessible = false;
					}

					break;
				}
				case CurveViewKind.Tenors:
				{
					if ((from cell in DataGrid.SelectedCells.Cast<DataGridViewCell>() where (cell.ColumnIndex > 0) select new { cell, info = (ColumnInfo)_ColumnList[cell.ColumnIndex], tenor = GetTenor(cell.RowIndex) } into b where (b.info.HasStatuses) && (!b.info.HasStatusChanged(b.tenor)) && (b.info.GetLockedState(b.tenor)) && (!PolicyControl.CanDeleteDataStatus(DataStatus.Unchecked)) select b.info).Any())
					{
						Accessible = false;
					}

					break;
				}
				case CurveViewKind.DatePoints:
				case CurveViewKind.TenorHistory:
				{
					if ((from cell in DataGrid.SelectedCells.Cast<DataGridViewCell>() where (cell.ColumnIndex > 0) select new { cell, info = (ColumnInfo)_ColumnList[cell.ColumnIndex], tenor = GetTenor(cell.ColumnIndex - 1) } into b where (b.info.ContainsStatuses(b.cell.RowIndex)) && (!b.info.HasStatusChanged(b.cell.RowIndex, b.tenor)) && (b.info.GetLockedState(b.cell.RowIndex, b.tenor)) && (!PolicyControl.CanDeleteDataStatus(DataStatus.Unchecked)) select b.cell).Any())
					{
						Accessible = false;
					}

					break;
				}
				case CurveViewKind.DateHistory:
				{
					if ((from cell in DataGrid.SelectedCells.Cast<DataGridViewCell>() where (cell.ColumnIndex > 0) select new { cell, info = (ColumnInfo)_ColumnList[cell.ColumnIndex], index = _Indexes[cell.ColumnIndex - 1] } into b where (b.info.ContainsStatuses(b.cell.RowIndex)) && (!b.info.HasStatusChanged(b.cell.RowIndex, b.index)) && (b.info.GetLockedState(b.cell.RowIndex, b.index)) && (!PolicyControl.CanDeleteDataStatus(DataStatus.Unchecked)) select b.cell).Any())
					{
						Accessible = false;
					}

					break;
				}
			}

			if (Accessible)
			{
				bool Modify = false;

				switch (_ViewKind)
				{
					case CurveViewKind.Dates:
					{
						foreach (var cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
						{
							var info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
							if (info.HasStatuses)
							{
								info.SetLockedState(_Indexes[cell.RowIndex], cell.RowIndex, state);
								Modify = true;
							}
						}

						break;
					}
					case CurveViewKind.Tenors:
					{
						foreach (var cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
						{
							var info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
							if (info.HasStatuses)
							{
								info.SetLockedState(GetTenor(cell.RowIndex), cell.RowIndex, state);
								Modify = true;
							}
						}

						break;
					}
					case CurveViewKind.DatePoints:
					case CurveViewKind.TenorHistory:
					{
						foreach (var cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
						{
							var info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
							if (info.ContainsStatuses(cell.RowIndex))
							{
								int columnIndex = info.IndexOf(cell.RowIndex, GetTenor(cell.ColumnIndex - 1));
								if (columnIndex > -1)
								{
									info.SetLockedState(cell.RowIndex, columnIndex, state);
									Modify = true;
								}
							}
						}

						break;
					}
					case CurveViewKind.DateHistory:
					{
						foreach (var cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
						{
							var info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
							if (info.ContainsStatuses(cell.RowIndex))
							{
								int columnIndex = info.IndexOf(cell.RowIndex, _Indexes[cell.ColumnIndex - 1]);
								if (columnIndex > -1)
								{
									info.SetLockedState(cell.RowIndex, columnIndex, state);
									Modify = true;
								}
							}
						}

						break;
					}
				}

				if (Modify)
				{
					Changed = HasChanged();

					if (!blStatuses[0].Selected)
					{
						DrawDataChart();
					}
				}
			}
			else
			{
				ObteTo.Gdm.ErrorDialog.Show(GenericError.Unknown, RL.LoadResString((DataGrid.SelectedCells.Count > 1) ? 229 : 228));
			}
		}

		private void QuerySelStatuses(out DataCheckState checkState, out DataActionState actionState, out DataDeliveryState deliveryState, out bool lockState, out TriState missingState)
		{
			HashSet<DataCheckState> chkStates = new HashSet<DataCheckState>();
			HashSet<DataActionState> actStates = new HashSet<DataActionState>();
			HashSet<DataDeliveryState> devStates = new HashSet<DataDeliveryState>();
			HashSet<TriState> miStates = new HashSet<TriState>();
			HashSet<bool> lockStates = new HashSet<bool>();

			switch (_ViewKind)
			{
				case CurveViewKind.Dates:
				case CurveViewKind.Tenors:
					foreach (var cell in DataGrid.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.ColumnIndex > 0))
					{
						var info = (ColumnInfo)_ColumnList[cell.ColumnIndex];
						if (info.HasStatuses)
						{
							int columnIndex = _ViewKind switch
							{
								CurveViewKind.Dates => info.IndexOf(_Indexes[cell.RowIndex]),
								CurveViewKind.Tenors => info.IndexOf(GetTenor(cell.RowIndex)),
								_ => -1,
							};

							if (columnIndex > -1)
							{
								chkStates.Add(((DataChartsExt.ColumnBaseExt)info).GetCheckState(columnIndex));
								actStates.Add(((DataChartsExt.ColumnBaseExt)info).GetActionState(columnIndex));
								devStates.Add(((DataChartsExt.ColumnBaseExt)info).GetDeliveryState(columnIndex));
								lockStates.Add(((DataChartsExt.ColumnBaseExt)info).GetLockedState(columnIndex));
								miStates.Add(((DataChartsExt.ColumnBaseExt)info).IsMissing(columnIndex) ? TriState.True : TriState.False);
							}

							if ((chkStates.Count > 1) && (actStates.Count > 1) && (devStates.Count > 1) && (miStates.Count > 1) && (lockStates.Count > 1))
							{
								break;
							}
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
							int columnIndex = info.IndexOf(cell.RowIndex, GetTenor(cell.ColumnIndex - 1));
							if (columnIndex > -1)
							{
								chkStates.Add(info.GetCheckState(cell.RowIndex, columnIndex));
								actStates.Add(info.GetActionState(cell.RowIndex, columnIndex));
								devStates.Add(info.GetDeliveryState(cell.RowIndex, columnIndex));
								lockStates.Add(info.GetLockedState(cell.RowIndex, columnIndex));
								miStates.Add(info.IsMissing(cell.RowIndex, columnIndex) ? TriState.True : TriState.False);
							}

							if ((chkStates.Count > 1) && (actStates.Count > 1) && (devStates.Count > 1) && (miStates.Count > 1) && (lockStates.Count > 1))
							{
								break;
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
							int columnIndex = info.IndexOf(cell.RowIndex, _Indexes[cell.ColumnIndex - 1]);
							if (columnIndex > -1)
							{
								chkStates.Add(info.GetCheckState(cell.RowIndex, columnIndex));
								actStates.Add(info.GetActionState(cell.RowIndex, columnIndex));
								devStates.Add(info.GetDeliveryState(cell.RowIndex, columnIndex));
								lockStates.Add(info.GetLockedState(cell.RowIndex, columnIndex));
								miStates.Add(info.IsMissing(cell.RowIndex, columnIndex) ? TriState.True : TriState.False);
							}

							if ((chkStates.Count > 1) && (actStates.Count > 1) && (devStates.Count > 1) && (miStates.Count > 1) && (lockStates.Count > 1))
							{
								break;
							}
						}
					}
					break;
			}

			checkState = (chkStates.Count == 1) ? chkStates.ElementAtOrDefault(0) : Enum<DataCheckState>.Convert(-1);
			actionState = (actStates.Count == 1) ? actStates.ElementAtOrDefault(0) : Enum<DataActionState>.Convert(-1);
			deliveryState = (devStates.Count == 1) ? devStates.ElementAtOrDefault(0) : Enum<DataDeliveryState>.Convert(-1);
			missingState = (miStates.Count == 1) ? miStates.ElementAtOrDefault(0) : TriState.Default;
			lockState = (lockStates.Count == 1) ? lockStates.ElementAtOrDefault(0) : false;
		}

#endregion

#region Private Methods

		private bool CanChangeStatuses()
		{
			bool CanModify = false;

			if (_Statuses.ShowStatuses && (DataGrid.SelectedCells.Count > 0))
			{
				switch (_ViewKind)
				{
					case CurveViewKind.Dates:
					case CurveViewKind.Tenors:
						if ((from cell in DataGrid.SelectedCells.Cast<DataGridViewCell>() where (cell.ColumnIndex > 0) select (ColumnInfo)_ColumnList[cell.ColumnIndex] into info where (info.HasStatuses) && (!((DataGridViewBand)info).ReadOnly) select info).Any())
						{
							CanModify = true;
						}

						break;
					case CurveViewKind.DatePoints:
					case CurveViewKind.TenorHistory:
						if ((from cell in DataGrid.SelectedCells.Cast<DataGridViewCell>() where (cell.ColumnIndex > 0) select new { cell, info = (ColumnInfo)_ColumnList[cell.ColumnIndex] } into b where (b.info.ContainsStatuses(b.cell.RowIndex)) select b.cell).Any())
						{
							CanModify = true;
						}

						break;
					case CurveViewKind.DateHistory:
						if ((from cell in DataGrid.SelectedCells.Cast<DataGridViewCell>() where (cell.ColumnIndex > 0) select new { cell, info = (ColumnInfo)_ColumnList[cell.ColumnIndex] } into b where (b.info.ContainsStatuses(b.cell.RowIndex)) select b.cell).Any())
						{
							CanModify = true;
						}

						break;
				}
			}

			return CanModify;
		}

		private void RecalcStatuses()
		{
			if (_Statuses.ShowStatuses || ShowTenorSources)
			{
				switch (DataCharts.StatusesInfo.Alignment)
				{
					case DataGridViewContentAlignment.MiddleCenter:
					case DataGridViewContentAlignment.BottomLeft:
						DataGrid.RowTemplate.Height = 30;
						IndexCellStyle.Padding = new Padding(0, 0, 0, 7);
						ValueCellStyle.Padding = new Padding(34, 0, 8, 7);
						LockedCellStyle.Padding = new Padding(34, 0, 8, 7);
						EditedCellStyle.Padding = new Padding(34, 0, 8, 7);
						break;
					default:
						DataGrid.RowTemplate.Height = 22;
						IndexCellStyle.Padding = new Padding(0, 0, 0, 0);
						ValueCellStyle.Padding = new Padding(34, 0, 8, 0);
						LockedCellStyle.Padding = new Padding(34, 0, 8, 0);
						EditedCellStyle.Padding = new Padding(34, 0, 8, 0);
						break;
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
		}

		private void InitializeStatuses()
		{
			_Statuses.Initialize(this);

			BandList.BandInfo Band;

			if (blStatuses.Count > 0)
			{
				Band = blStatuses.FindByKey(DataCheckState.Unchecked.ToString());
				if (Band != null)
				{
					Band.Color = DataCharts.StatusesInfo.UncheckedColor;
				}

				Band = blStatuses.FindByKey(DataCheckState.Plausible.ToString());
				if (Band != null)
				{
					Band.Color = DataCharts.StatusesInfo.PlausibleColor;
				}

				Band = blStatuses.FindByKey(DataCheckState.Valid.ToString());
				if (Band != null)
				{
					Band.Color = DataCharts.StatusesInfo.ValidColor;
				}

				Band = blStatuses.FindByKey(DataCheckState.Ignored.ToString());
				if (Band != null)
				{
					Band.Color = DataCharts.StatusesInfo.IgnoredColor;
				}

				Band = blStatuses.FindByKey(DataCheckState.Failed.ToString());
				if (Band != null)
				{
					Band.Color = DataCharts.StatusesInfo.FailedColor;
				}
			}

			RecalcStatuses();
		}

		private void RedrawStatuses()
		{
			DataGrid.Refresh();
		}

		private void ShowTenors()
		{
			if (blTenors.Visible)
			{
				return;
			}

			blTenors.Visible = true;
			RecalcLayout();
		}

		private void HideTenors()
		{
			if (!blTenors.Visible)
			{
				return;
			}

			blTenors.Visible = false;
			RecalcLayout();
		}
#endregion
	}
}
