/*
 * Builds the grid's column sets for the curve, shape and contract views, shows or hides the band
 * strips above the chart and grid, and lays out the two docking panes. The Show/Hide helpers
 * change a band's visibility and then call RecalcLayout, which runs the three resize handlers;
 * whichever container currently hosts the bands stacks them with SetBandListView and places its
 * content below them. SetViewMode docks panes 1410 and 1411 and moves the bands into the container
 * that should carry them. SyncLiveCurveData applies a live curve update to the viewed curve,
 * either redrawing everything or patching values in place. Dropping nodes on the grid panel adds
 * curves.
 */
using ObteTo.Gcb.API;
using Curve = ObteTo.Gcb.API.Curve;
using Curves = ObteTo.Gcb.API.Curves;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XtremeDockingPane;

namespace ObteTo.Gcb.Extensibility
{
	public partial class CurveDataChart : UserControl, IDataChartExt, ICmdHandler, ISubscriber, IMsgProcessor
	{
		private enum ViewKind
		{
			Curves,
			Products,
			Shapes
		}

		/// <summary>
		/// Rebuilds the tenor band from the category flags of the given tenors. The old selection
		/// is read before Clear, so it can be reapplied to the rebuilt list. An "All" entry always
		/// goes first, followed by each flag that is set other than None and All.
		/// </summary>
		private void InitializeTenors(string[] tenors)
		{
			_Tenors = tenors;
			TenorCategory tenorCategories = BaseGlobals.GetTenorCategories(_Tenors);
			int[] selectedIds = blTenors.SelectedIds;
			blTenors.Clear();
			blTenors.Add((int)TenorCategory.All, TenorCategory.All.ToString(), BandList.BandState.Selected);
			// A zero flag set means none of the tenors fall into a known category, so the band is
			// hidden rather than left with only "All".
			if (tenorCategories != 0)
			{
				foreach (TenorCategory item in Enum.GetValues(typeof(TenorCategory)).Cast<TenorCategory>().Where((TenorCategory ev) => ev.EqualsNone<TenorCategory>(TenorCategory.None, TenorCategory.All) && tenorCategories.HasFlag(ev)))
				{
					blTenors.Add((int)item, item.ToString());
				}
				blTenors.SetSelectedByIds(selectedIds, true);
				// Index 0 is the "All" entry added above. If it was selected, or if no earlier id
				// survived the rebuild, every entry is selected.
				if (blTenors.SelectedCount == 0 || blTenors[0].Selected)
				{
					blTenors.SelectAll();
				}
				ShowTenors();
			}
			else
			{
				HideTenors();
			}
		}

		/// <summary>
		/// Updates that carry an exception or have no forward tenors are dropped. When nothing is
		/// being viewed, the update is copied into the stored curve with the same Uri, if one
		/// exists.
		/// </summary>
		private void SyncLiveCurveData(Curve lv)
		{
			if (lv == null || lv.HasException || !lv.HasForwardCurve || !lv.ForwardCurve.HasTenors)
			{
				return;
			}
			Curve curve = _ViewCurves?.FirstOrDefault();
			if (curve == null)
			{
				_Curves.Find(((Gcb.API.CurveInfo)lv).Uri)?.CopyFrom(lv);
				return;
			}
			// Only an update for the viewed curve applies, matched on both Uri and Profile
			// ignoring case, and only when that curve already has tenors.
			if (!curve.HasForwardCurve || !curve.ForwardCurve.HasTenors || string.Compare(((Gcb.API.CurveInfo)lv).Uri, ((Gcb.API.CurveInfo)curve).Uri, StringComparison.OrdinalIgnoreCase) != 0 || string.Compare(((Gcb.API.CurveInfo)lv).Profile, ((Gcb.API.CurveInfo)curve).Profile, StringComparison.OrdinalIgnoreCase) != 0)
			{
				return;
			}
			CurveTenors tenors = lv.ForwardCurve.Tenors;
			// Tenors are compared by position. For example, stored 1M,2M,3M against live 1M,3M,6M
			// differ at index 1, so the chart is rebuilt with DrawDataChart, because the existing
			// points no longer line up with tenors.
			if (((System.Collections.ObjectModel.Collection<CurveTenor>)(object)_CurveTenors).Count != ((System.Collections.ObjectModel.Collection<CurveTenor>)(object)tenors).Count || _CurveTenors.Select((CurveTenor ct, int i) => new KeyValuePair<string, int>(ct.Tenor, i)).Any((KeyValuePair<string, int> kv) => string.Compare(kv.Key, ((System.Collections.ObjectModel.Collection<CurveTenor>)(object)tenors)[kv.Value].Tenor, StringComparison.OrdinalIgnoreCase) != 0))
			{
				curve.CopyFrom(lv);
				DrawDataChart();
				return;
			}
			// The tenor layout is unchanged, so the new values are copied and the grid is
			// repainted from the refreshed _CurveTenors without rebuilding rows.
			curve.CopyFrom(lv);
			_CurveTenors = curve.ForwardCurve.Tenors;
			DataGrid.Invalidate();
			// Chart points are patched in place only when _ViewMode is 0, or is Chart with exactly
			// one series. Any other case keeps the grid repaint alone.
			if (_ViewMode != 0 && (_ViewMode != DataChartViewMode.Chart || ((System.Collections.CollectionBase)(object)_SeriesList).Count != 1))
			{
				return;
			}
			Steema.TeeChart.Styles.Series series = _SeriesList[0];
			series.BeginUpdate();
			// _ViewTenors maps each point index to a tenor index. The loop stops at whichever is
			// shorter, the view list or the series.
			for (int index = 0; index < _ViewTenors.Count && index < series.Count; index++)
			{
				double value = ((System.Collections.ObjectModel.Collection<CurveTenor>)(object)_CurveTenors)[_ViewTenors[index]].Value;
				// Negative infinity makes the point null and transparent. NaN and positive
				// infinity only make it null. Every other value replaces Y.
				if (!double.IsNegativeInfinity(value))
				{
					if (!double.IsNaN(value) && !double.IsInfinity(value))
					{
						series[index].Y = value;
					}
					else
					{
						series.SetNull(index);
					}
				}
				else
				{
					series.SetNull(index);
					((Steema.TeeChart.Styles.SeriesPoint)series[index]).Color = Color.Transparent;
				}
			}
			series.EndUpdate();
		}

		/// <summary>
		/// More than three columns means the curve column set is already present, since the shape
		/// set has two and the contract set has three. The grid is rebuilt with fourteen read-only
		/// columns; Expiry, End, FairValueCompliance, Status, FailedStatus, PriceType and PctChange
		/// start hidden.
		/// </summary>
		private void ShowCurveColumns()
		{
			if (DataGrid.Columns.Count > 3)
			{
				return;
			}
			HideTimeZones();
			DataGrid.Columns.Clear();
			DataGrid.Columns.Add((DataGridViewColumn)new DataGridViewTextBoxColumn
			{
				Name = "Tenor",
				HeaderText = "Tenor",
				ValueType = typeof(string),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
				FillWeight = 1f,
				ReadOnly = true,
				Width = 120,
				Frozen = true
			});
			DataGrid.Columns.Add((DataGridViewColumn)new DataGridViewTextBoxColumn
			{
				Name = "Relative",
				HeaderText = "Relative",
				ValueType = typeof(string),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
				FillWeight = 1f,
				ReadOnly = true,
				Width = 120
			});
			DataGrid.Columns.Add((DataGridViewColumn)new DataGridViewTextBoxColumn
			{
				Name = "Absolute",
				HeaderText = "Absolute",
				ValueType = typeof(string),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
				FillWeight = 1f,
				ReadOnly = true,
				Width = 120
			});
			DataGrid.Columns.Add((DataGridViewColumn)new DataGridViewTextBoxColumn
			{
				Name = "Expiry",
				HeaderText = "Expiry",
				ValueType = typeof(DateTime),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
				FillWeight = 1f,
				ReadOnly = true,
				Width = 120,
				Visible = false
			});
			DataGrid.Columns.Add((DataGridViewColumn)new DataGridViewTextBoxColumn
			{
				Name = "Start",
				HeaderText = "Start",
				ValueType = typeof(DateTime),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
				FillWeight = 1f,
				ReadOnly = true,
				Width = 120
			});
			DataGrid.Columns.Add((DataGridViewColumn)new DataGridViewTextBoxColumn
			{
				Name = "End",
				HeaderText = "End",
				ValueType = typeof(DateTime),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
				FillWeight = 1f,
				ReadOnly = true,
				Width = 120,
				Visible = false
			});
			DataGrid.Columns.Add((DataGridViewColumn)new DataGridViewTextBoxColumn
			{
				Name = "Value",
				HeaderText = "Value",
				ValueType = typeof(double),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
				DefaultCellStyle = ValueCellStyle,
				FillWeight = 1f,
				ReadOnly = true,
				Width = 120
			});
			DataGrid.Columns.Add((DataGridViewColumn)new DataGridViewTextBoxColumn
			{
				Name = "Change",
				HeaderText = "Change",
				ValueType = typeof(double),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
				DefaultCellStyle = ValueCellStyle,
				FillWeight = 1f,
				ReadOnly = true,
				Width = 120
			});
			DataGrid.Columns.Add((DataGridViewColumn)new DataGridViewTextBoxColumn
			{
				Name = "Source",
				HeaderText = "Source",
				ValueType = typeof(string),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
				FillWeight = 1f,
				ReadOnly = true,
				Width = 120
			});
			DataGrid.Columns.Add((DataGridViewColumn)new DataGridViewTextBoxColumn
			{
				Name = "FairValueCompliance",
				HeaderText = "Fair Value Compliance",
				ValueType = typeof(int),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
				DefaultCellStyle = ValueCellStyle,
				FillWeight = 1f,
				ReadOnly = true,
				Width = 120,
				Visible = false
			});
			DataGrid.Columns.Add((DataGridViewColumn)new DataGridViewTextBoxColumn
			{
				Name = "Status",
				HeaderText = "Status",
				ValueType = typeof(string),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
				FillWeight = 1f,
				ReadOnly = true,
				Width = 300,
				Visible = false
			});
			DataGrid.Columns.Add((DataGridViewColumn)new DataGridViewTextBoxColumn
			{
				Name = "FailedStatus",
				HeaderText = "Failed Status",
				ValueType = typeof(string),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
				FillWeight = 1f,
				ReadOnly = true,
				Width = 300,
				Visible = false
			});
			DataGrid.Columns.Add((DataGridViewColumn)new DataGridViewTextBoxColumn
			{
				Name = "PriceType",
				HeaderText = "Price Type",
				ValueType = typeof(string),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
				FillWeight = 1f,
				ReadOnly = true,
				Width = 300,
				Visible = false
			});
			DataGrid.Columns.Add((DataGridViewColumn)new DataGridViewTextBoxColumn
			{
				Name = "PctChange",
				HeaderText = "Percentage Change",
				ValueType = typeof(double),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
				DefaultCellStyle = ValueCellStyle,
				FillWeight = 1f,
				ReadOnly = true,
				Width = 120,
				Visible = false
			});
			// Saved grid state is restored only after all columns exist, because Clear discarded
			// any state the previous columns held.
			SettingsManager.RestoreState(DataGrid);
		}

		/// <summary>
		/// Two columns means the shape set is already built. Shapes use the time-zone band and no
		/// tenor band, and the date picker is hidden whenever Behavior is not 0.
		/// </summary>
		private void ShowShapeColumns()
		{
			if (DataGrid.Columns.Count == 2)
			{
				return;
			}
			ShowTimeZones();
			HideTenors();
			if (Behavior != 0 && DatePkr.Visible)
			{
				DatePkr.Visible = false;
				RecalcLayout();
			}
			DataGrid.Columns.Clear();
			DataGrid.Columns.Add((DataGridViewColumn)new DataGridViewTextBoxColumn
			{
				Name = "Index",
				HeaderText = "Index",
				ValueType = typeof(DateTime),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
				FillWeight = 1f,
				ReadOnly = true,
				Width = 120,
				Frozen = true
			});
			DataGrid.Columns.Add((DataGridViewColumn)new DataGridViewTextBoxColumn
			{
				Name = "Value",
				HeaderText = "Value",
				ValueType = typeof(double),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
				DefaultCellStyle = ValueCellStyle,
				FillWeight = 1f,
				Width = 120,
				ReadOnly = ReadOnly || PreviewMode || (_Product != null && string.Compare(_Product.Source, "DATAHUB", StringComparison.OrdinalIgnoreCase) != 0 && string.Compare(_Product.Source, "PERSONAL", StringComparison.OrdinalIgnoreCase) != 0)
			});
		}

		/// <summary>
		/// Three columns means the contract set is already built. The date picker is shown whenever
		/// Behavior is not 0, which is the reverse of the shape view.
		/// </summary>
		private void ShowContractColumns()
		{
			if (DataGrid.Columns.Count == 3)
			{
				return;
			}
			HideTimeZones();
			if (Behavior != 0 && !DatePkr.Visible)
			{
				DatePkr.Visible = true;
				RecalcLayout();
			}
			DataGrid.Columns.Clear();
			DataGrid.Columns.Add((DataGridViewColumn)new DataGridViewTextBoxColumn
			{
				Name = "Tenor",
				HeaderText = "Tenor",
				ValueType = typeof(string),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
				FillWeight = 1f,
				ReadOnly = true,
				Width = 120,
				Frozen = true
			});
			DataGrid.Columns.Add((DataGridViewColumn)new DataGridViewTextBoxColumn
			{
				Name = "Relative",
				HeaderText = "Relative",
				ValueType = typeof(string),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
				FillWeight = 1f,
				ReadOnly = true,
				Width = 120
			});
			DataGrid.Columns.Add((DataGridViewColumn)new DataGridViewTextBoxColumn
			{
				Name = "Value",
				HeaderText = "Value",
				ValueType = typeof(double),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
				DefaultCellStyle = ValueCellStyle,
				FillWeight = 1f,
				Width = 120,
				ReadOnly = ReadOnly || PreviewMode || (_Product != null && string.Compare(_Product.Source, "DATAHUB", StringComparison.OrdinalIgnoreCase) != 0 && string.Compare(_Product.Source, "PERSONAL", StringComparison.OrdinalIgnoreCase) != 0)
			});
		}

		/// <summary>
		/// Each Show/Hide helper calls RecalcLayout only when visibility actually changes, so
		/// repeated calls cost nothing.
		/// </summary>
		private void ShowProfiles()
		{
			if (!blProfiles.Visible)
			{
				blProfiles.Visible = true;
				RecalcLayout();
			}
		}

		private void HideProfiles()
		{
			if (blProfiles.Visible)
			{
				blProfiles.Visible = false;
				RecalcLayout();
			}
		}

		private void ShowTenors()
		{
			if (!blTenors.Visible)
			{
				blTenors.Visible = true;
				RecalcLayout();
			}
		}

		private void HideTenors()
		{
			if (blTenors.Visible)
			{
				blTenors.Visible = false;
				RecalcLayout();
			}
		}

		private void ShowTimeZones()
		{
			if (!blTimeZones.Visible)
			{
				blTimeZones.Visible = true;
				RecalcLayout();
			}
		}

		private void HideTimeZones()
		{
			if (blTimeZones.Visible)
			{
				blTimeZones.Visible = false;
				RecalcLayout();
			}
		}

		/// <summary>
		/// The date picker is shown only for Forward and Historical behaviour, and the layout is
		/// recomputed because band heights change.
		/// </summary>
		private void ToggleBehavior()
		{
			DatePkr.Visible = Behavior == DataChartBehavior.Forward || Behavior == DataChartBehavior.Historical;
			RecalcLayout();
		}

		/// <summary>
		/// Suspending layout lets the docking and band moves in SetViewMode apply as one layout
		/// pass.
		/// </summary>
		private void ToggleViewMode()
		{
			SuspendLayout();
			SetViewMode();
			ResumeLayout();
		}

		/// <summary>
		/// Pane 1410 is the one kept in Chart mode and 1411 the one kept in the other single mode.
		/// In Both, each pane gets half of pnlBase; for example, 800x600 with the grid on Top gives
		/// two 800x300 panes.
		/// </summary>
		private void SetViewMode()
		{
			if (_ViewMode == DataChartViewMode.Both)
			{
				DkPane1.ShowPane(1410);
				DkPane1.ShowPane(1411);
				switch (_GridPlacement)
				{
				case DataGridPlacement.Top:
					// With the grid on top, the bands move to pnlChart. With it at the bottom,
					// they move to pnlGrid. Left and Right put them on the control itself so they
					// span both panes.
					RepositionBands(pnlChart);
					DkPane1.DockPane(1410, pnlBase.Width, pnlBase.Height / 2, DockingDirection.xtpPaneDockBottom, 0);
					DkPane1.DockPane(1411, pnlBase.Width, pnlBase.Height / 2, DockingDirection.xtpPaneDockTop, 0);
					break;
				case DataGridPlacement.Left:
					RepositionBands(this);
					DkPane1.DockPane(1410, pnlBase.Width / 2, pnlBase.Height, DockingDirection.xtpPaneDockRight, 0);
					DkPane1.DockPane(1411, pnlBase.Width / 2, pnlBase.Height, DockingDirection.xtpPaneDockLeft, 0);
					break;
				case DataGridPlacement.Right:
					RepositionBands(this);
					DkPane1.DockPane(1410, pnlBase.Width / 2, pnlBase.Height, DockingDirection.xtpPaneDockLeft, 0);
					DkPane1.DockPane(1411, pnlBase.Width / 2, pnlBase.Height, DockingDirection.xtpPaneDockRight, 0);
					break;
				case DataGridPlacement.Bottom:
					RepositionBands(pnlGrid);
					DkPane1.DockPane(1410, pnlBase.Width, pnlBase.Height / 2, DockingDirection.xtpPaneDockTop, 0);
					DkPane1.DockPane(1411, pnlBase.Width, pnlBase.Height / 2, DockingDirection.xtpPaneDockBottom, 0);
					break;
				}
			}
			else if (_ViewMode == DataChartViewMode.Chart)
			{
				RepositionBands(pnlChart);
				DkPane1.ShowPane(1410);
				DkPane1.ClosePane(1411);
			}
			else
			{
				RepositionBands(pnlGrid);
				DkPane1.ShowPane(1411);
				DkPane1.ClosePane(1410);
			}
			// Layout is recomputed after the bands may have changed parent, so the new host
			// reserves their height.
			RecalcLayout();
		}

		/// <summary>
		/// DatePkr stands in for the whole band group: if the parent already holds it, every band
		/// is there. Otherwise all six are added, which moves them from their old parent, and
		/// brought to front in order so the stacking stays the same.
		/// </summary>
		private void RepositionBands(Control parent)
		{
			if (!parent.Controls.Contains((Control)DatePkr))
			{
				parent.Controls.Add((Control)(object)blProfiles);
				parent.Controls.Add((Control)DatePkr);
				parent.Controls.Add((Control)blTenors);
				parent.Controls.Add((Control)blTimeZones);
				parent.Controls.Add((Control)blYears);
				parent.Controls.Add((Control)blMonths);
				blProfiles.BringToFront();
				DatePkr.BringToFront();
				blTenors.BringToFront();
				blTimeZones.BringToFront();
				blYears.BringToFront();
				blMonths.BringToFront();
			}
		}

		/// <summary>
		/// All three handlers run every time. Each reserves band height only if its container holds
		/// DatePkr, so exactly the current host leaves room and the others get 0. The base panel is
		/// sized first, so the inner panels see its new size.
		/// </summary>
		public void RecalcLayout()
		{
			SuspendLayout();
			CurveDataChart_Resize(this, EventArgs.Empty);
			pnlChart_Resize(pnlChart, EventArgs.Empty);
			pnlGrid_Resize(pnlGrid, EventArgs.Empty);
			ResumeLayout();
		}

		private void pnlChart_Resize(object sender, EventArgs e)
		{
			// The chart is inset one pixel on every side below the bands.
			int bandsHeight = (pnlChart.Controls.Contains(DatePkr) ? SetBandListView(pnlChart.Width) : 0);
			DataChart.SetBounds(1, bandsHeight + 1, pnlChart.Width - 2, pnlChart.Height - bandsHeight - 2);
		}

		private void pnlGrid_Resize(object sender, EventArgs e)
		{
			int bandsHeight = (pnlGrid.Controls.Contains(DatePkr) ? SetBandListView(pnlGrid.Width) : 0);
			// The grid starts one pixel above the bands' bottom edge and is one pixel taller, so
			// the borders overlap.
			DataGrid.SetBounds(0, bandsHeight - 1, pnlGrid.Width, pnlGrid.Height - bandsHeight + 1);
		}

		private void CurveDataChart_Resize(object sender, EventArgs e)
		{
			int bandsHeight = (Controls.Contains(DatePkr) ? SetBandListView(Width) : 0);
			pnlBase.SetBounds(0, bandsHeight, Width, Height - bandsHeight);
		}

		/// <summary>
		/// Stacks the shown bands top-down, each 15 pixels tall but advancing by 14 so adjacent
		/// borders overlap. The date picker advances by its own height minus one. For example, with
		/// profiles and tenors shown, profiles sit at 0, tenors at 14, and the method returns 28.
		/// </summary>
		private int SetBandListView(int panelWidth)
		{
			int top = 0;
			if (blProfiles.Shown)
			{
				blProfiles.SetBounds(0, top, panelWidth, 15);
				// Profiles are always first, so assigning 14 here gives the same result as adding
				// it to 0.
				top = 14;
			}
			if (DatePkr.Shown)
			{
				DatePkr.SetBounds(0, top, panelWidth, 15);
				top += DatePkr.Height - 1;
			}
			if (blTenors.Shown)
			{
				blTenors.SetBounds(0, top, panelWidth, 15);
				top += 14;
			}
			if (blTimeZones.Shown)
			{
				blTimeZones.SetBounds(0, top, panelWidth, 15);
				top += 14;
			}
			if (blYears.Shown)
			{
				blYears.SetBounds(0, top, panelWidth, 15);
				top += 14;
			}
			if (blMonths.Shown)
			{
				blMonths.SetBounds(0, top, panelWidth, 15);
				top += 14;
			}
			return top;
		}

		/// <summary>
		/// Only drops that carry URIs add curves. Any other payload is ignored.
		/// </summary>
		private void pnlGrid_DragDrop(object sender, DragEventArgs e)
		{
			IdeDragNodeEventArgs ideDragNodeEventArgs = new IdeDragNodeEventArgs(e);
			if (ideDragNodeEventArgs.HasDragUris)
			{
				AddCurves(ideDragNodeEventArgs.DragUris);
			}
		}

		private void pnlGrid_DragOver(object sender, DragEventArgs e)
		{
			if (!PreviewMode)
			{
				// Outside preview mode, a drag carrying URIs is offered whatever effects the
				// source allows, and any other drag gets none. In preview mode every drop is
				// refused.
				e.Effect = (DragDropEffects)(new IdeDragNodeEventArgs(e).HasDragUris ? ((int)e.AllowedEffect) : 0);
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}
	}
}
