/*
 * Per-column state and edit tracking for the curve data chart's grid and chart. Each column wraps
 * a list of curve data contexts, one per grid row. A column is keyed either by a delivery date or
 * by a tenor label, and the two constructors choose which. Public calls name a cell by date or
 * tenor and are resolved to a position, either in the column's own label arrays or in a row
 * context's own index, before they reach the status and value stores. Every state change, revert
 * or commit ends by passing the current Changed value to SetChanged and redrawing or refreshing,
 * so the grid, the chart and the changed flag stay in step.
 */
#region References

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Resources;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Events;
using Steema.TeeChart.Tools;
using DataCheckState = ObteTo.DataLibrary.DataCheckState;

#endregion

namespace ObteTo.Gdm.Extensibility
{
	public partial class CurveDataChart : UserControl, IAppExt, IApp, ObteTo.Gdm.API.IGdmAPI, ObteTo.Gdm.API.IGdmBaseAPI, IDataChartExt, IDataChart, ObteTo.Gdm.Base.IPersistence, IMsgProcessor, ObteTo.Gdm.API.ISubscriber, ICmdHandler
	{
		#region (Internal) Classes

		internal partial class ColumnInfo : DataChartsExt.ColumnBaseExt
		{
			#region Constructor/Destructors

			/// <summary>
			/// Label arrays start empty rather than null, so Array.IndexOf and GetTenorIndex calls
			/// against them return -1 (not found) instead of failing.
			/// </summary>
			private readonly DateTime[] _Indexes = new DateTime[0];
			private readonly string[] _Tenors = new string[0];
			private readonly string[] _Absolutes = new string[0];
			private readonly string[] _Relatives = new string[0];

			/// <summary>
			/// Date-keyed column: the delivery date becomes the key that ValuesChanged looks up in
			/// each row. data must be non-empty, because data[0] supplies the base curve and the
			/// column-level revertible values; an empty list makes data[0] throw.
			/// </summary>
			public ColumnInfo(CurveDataChart host, List<CurveDataContext> data, Steema.TeeChart.Styles.Series series, DateTime deliveryDate, String title)
				: base(BaseType.Curve, data[0].CurveData, series)
			{
				_Host = host;
				_Data = data;
				_RevertibleValues = data[0].CurveData.Values;
				_DeliveryDate = deliveryDate;
				_ViewKind = CurveViewKind.Dates;
				Name = title;
				HeaderText = title;

				if (HasChart)
					Series.Title = title;
			}

			/// <summary>
			/// Tenor-keyed column: same as the date constructor, but it sets the tenor key and
			/// Tenors view kind, which switches ValuesChanged to tenor lookups.
			/// </summary>
			public ColumnInfo(CurveDataChart host, List<CurveDataContext> data, Steema.TeeChart.Styles.Series series, String tenor, String title)
				: base(BaseType.Curve, data[0].CurveData, series)
			{
				_Host = host;
				_Data = data;
				_RevertibleValues = data[0].CurveData.Values;
				_Tenor = tenor;
				_ViewKind = CurveViewKind.Tenors;
				Name = title;
				HeaderText = title;

				if (HasChart)
					Series.Title = title;
			}
			#endregion

			#region Override Methods

			/// <summary>
			/// Restores pending status edits for one date across all rows. Each row resolves the
			/// date against its own index, so the same date may sit at different positions in
			/// different rows. Rows without statuses are skipped.
			/// </summary>
			public void RevertAllStatuses(DateTime index)
			{
				for (Int32 row = 0; row < _Data.Count; row++)
				{
					if (_Data[row].HasStatuses)
					{
						var col = IndexOf(row, index);

						if (col > -1 && _Data[row].RevertibleStatuses.HasChanged(col))
							_Data[row].RevertibleStatuses.Revert(col);
					}
				}

				// One grid refresh after the loop rather than one per row; SetChanged then
				// republishes the changed flag, which may have cleared.
				DataGridView.Refresh();
				SetChanged(Changed);
			}

			public void RevertAllStatuses(String tenor)
			{
				for (Int32 row = 0; row < _Data.Count; row++)
				{
					if (_Data[row].HasStatuses)
					{
						var col = IndexOf(row, tenor);

						if (col > -1 && _Data[row].RevertibleStatuses.HasChanged(col))
							_Data[row].RevertibleStatuses.Revert(col);
					}
				}

				DataGridView.Refresh();
				SetChanged(Changed);
			}

			public void SetCheckState(DateTime index, Int32 rowIndex, DataCheckState state)
			{
				// Column-level overload: the date is resolved against this column's own date
				// labels, and the result is passed to the base class as a column position.
				var colIndex = IndexOf(index);

				if (colIndex > -1)
					base.SetCheckState(colIndex, rowIndex, state);
			}

			public void SetCheckState(Int32 rowIndex, DateTime index, Int32 dataIndex, DataCheckState state)
			{
				// Rows without a statuses array are silently ignored rather than indexed.
				if (!ContainsStatuses(rowIndex))
					return;

				var colIndex = IndexOf(rowIndex, index);

				// Resolves to the (rowIndex, dataIndex, state) overload below, with the row's own
				// position for the date as dataIndex.
				if (colIndex > -1)
					SetCheckState(rowIndex, colIndex, state);
			}

			public void SetCheckState(Int32 rowIndex, Int32 dataIndex, DataCheckState state)
			{
				if (!ContainsStatuses(rowIndex))
					return;

				// DataStatuses.SetCheckState returns the combined status value with the check part
				// replaced. It must be written back into the row's array, or the change is lost.
				// The action, delivery and locked setters below follow the same pattern.
				_Data[rowIndex].Statuses[dataIndex] = DataStatuses.SetCheckState(_Data[rowIndex].Statuses[dataIndex], state);

				SetChanged(Changed);
				// Redraws the whole column, then the affected row.
				Redraw();
				Redraw(rowIndex);
			}

			public void SetCheckState(String tenor, Int32 rowIndex, DataCheckState state)
			{
				// Tenor lookup depends on the host's current TenorView; see IndexOf(String).
				var colIndex = IndexOf(tenor);

				if (colIndex > -1)
					base.SetCheckState(colIndex, rowIndex, state);
			}

			public void SetCheckState(Int32 rowIndex, String tenor, Int32 dataIndex, DataCheckState state)
			{
				if (!ContainsStatuses(rowIndex))
					return;

				var colIndex = IndexOf(rowIndex, tenor);

				if (colIndex > -1)
					SetCheckState(rowIndex, colIndex, state);
			}

			public void SetActionState(DateTime index, Int32 rowIndex, DataActionState state)
			{
				var colIndex = IndexOf(index);

				if (colIndex > -1)
					base.SetActionState(colIndex, rowIndex, state);
			}

			public void SetActionState(Int32 rowIndex, DateTime index, Int32 dataIndex, DataActionState state)
			{
				if (!ContainsStatuses(rowIndex))
					return;

				var colIndex = IndexOf(rowIndex, index);

				if (colIndex > -1)
					SetActionState(rowIndex, colIndex, state);
			}

			public void SetActionState(Int32 rowIndex, Int32 dataIndex, DataActionState state)
			{
				if (!ContainsStatuses(rowIndex))
					return;

				_Data[rowIndex].Statuses[dataIndex] = DataStatuses.SetActionState(_Data[rowIndex].Statuses[dataIndex], state);

				SetChanged(Changed);
				Redraw();
				Redraw(rowIndex);
			}

			public void SetActionState(String tenor, Int32 rowIndex, DataActionState state)
			{
				var colIndex = IndexOf(tenor);

				if (colIndex > -1)
					base.SetActionState(colIndex, rowIndex, state);
			}

			public void SetActionState(Int32 rowIndex, String tenor, Int32 dataIndex, DataActionState state)
			{
				if (!ContainsStatuses(rowIndex))
					return;

				var colIndex = IndexOf(rowIndex, tenor);

				if (colIndex > -1)
					SetActionState(rowIndex, colIndex, state);
			}

			public void SetDeliveryState(DateTime index, Int32 rowIndex, DataDeliveryState state)
			{
				var colIndex = IndexOf(index);

				if (colIndex > -1)
					base.SetDeliveryState(colIndex, rowIndex, state);
			}

			public void SetDeliveryState(Int32 rowIndex, DateTime index, Int32 dataIndex, DataDeliveryState state)
			{
				if (!ContainsStatuses(rowIndex))
					return;

				var colIndex = IndexOf(rowIndex, index);

				if (colIndex > -1)
					SetDeliveryState(rowIndex, colIndex, state);
			}

			public void SetDeliveryState(Int32 rowIndex, Int32 dataIndex, DataDeliveryState state)
			{
				if (!ContainsStatuses(rowIndex))
					return;

				_Data[rowIndex].Statuses[dataIndex] = DataStatuses.SetDeliveryState(_Data[rowIndex].Statuses[dataIndex], state);

				SetChanged(Changed);
				Redraw();
				Redraw(rowIndex);
			}

			public void SetDeliveryState(String tenor, Int32 rowIndex, DataDeliveryState state)
			{
				var colIndex = IndexOf(tenor);

				if (colIndex > -1)
					base.SetDeliveryState(colIndex, rowIndex, state);
			}

			public void SetDeliveryState(Int32 rowIndex, String tenor, Int32 dataIndex, DataDeliveryState state)
			{
				if (!ContainsStatuses(rowIndex))
					return;

				var colIndex = IndexOf(rowIndex, tenor);

				if (colIndex > -1)
					SetDeliveryState(rowIndex, colIndex, state);
			}

			public void SetLockedState(DateTime index, Int32 rowIndex, Boolean state)
			{
				var colIndex = IndexOf(index);

				if (colIndex > -1)
					base.SetLockedState(colIndex, rowIndex, state);
			}

			public void SetLockedState(Int32 rowIndex, DateTime index, Int32 dataIndex, Boolean state)
			{
				if (!ContainsStatuses(rowIndex))
					return;

				var colIndex = IndexOf(rowIndex, index);

				if (colIndex > -1)
					SetLockedState(rowIndex, colIndex, state);
			}

			public void SetLockedState(Int32 rowIndex, Int32 dataIndex, Boolean state)
			{
				if (!ContainsStatuses(rowIndex))
					return;

				_Data[rowIndex].Statuses[dataIndex] = DataStatuses.SetLockedState(_Data[rowIndex].Statuses[dataIndex], state);

				SetChanged(Changed);
				Redraw();
				Redraw(rowIndex);
			}

			public void SetLockedState(String tenor, Int32 rowIndex, Boolean state)
			{
				var colIndex = IndexOf(tenor);

				if (colIndex > -1)
					base.SetLockedState(colIndex, rowIndex, state);
			}

			public void SetLockedState(Int32 rowIndex, String tenor, Int32 dataIndex, Boolean state)
			{
				if (!ContainsStatuses(rowIndex))
					return;

				var colIndex = IndexOf(rowIndex, tenor);

				if (colIndex > -1)
					SetLockedState(rowIndex, colIndex, state);
			}

			/// <summary>
			/// Getters keyed by date or tenor return a neutral default when the key is absent:
			/// Unchecked, Unapproved, None or false, depending on the state kind.
			/// </summary>
			public DataCheckState GetCheckState(DateTime index)
			{
				var colIndex = IndexOf(index);
				return colIndex > -1 ? GetCheckState(colIndex) : DataCheckState.Unchecked;
			}

			public DataCheckState GetCheckState(Int32 rowIndex, DateTime index)
			{
				var colIndex = IndexOf(rowIndex, index);
				return colIndex > -1 ? GetCheckState(rowIndex, colIndex) : DataCheckState.Unchecked;
			}

			/// <summary>
			/// Position overloads index the row's statuses directly with no bounds or null check,
			/// so callers must pass a resolved, valid position.
			/// </summary>
			public DataCheckState GetCheckState(Int32 rowIndex, Int32 index)
			{
				return DataStatuses.GetCheckState(_Data[rowIndex].Statuses[index]);
			}

			public DataCheckState GetCheckState(String tenor)
			{
				var index = IndexOf(tenor);
				return index > -1 ? GetCheckState(index) : DataCheckState.Unchecked;
			}

			public DataCheckState GetCheckState(Int32 rowIndex, String tenor)
			{
				var index = IndexOf(rowIndex, tenor);
				return index > -1 ? GetCheckState(rowIndex, index) : DataCheckState.Unchecked;
			}

			public DataActionState GetActionState(DateTime index)
			{
				var colIndex = IndexOf(index);
				return colIndex > -1 ? GetActionState(colIndex) : DataActionState.Unapproved;
			}

			public DataActionState GetActionState(Int32 rowIndex, DateTime index)
			{
				var colIndex = IndexOf(rowIndex, index);
				return colIndex > -1 ? GetActionState(rowIndex, colIndex) : DataActionState.Unapproved;
			}

			public DataActionState GetActionState(Int32 rowIndex, Int32 index)
			{
				return DataStatuses.GetActionState(_Data[rowIndex].Statuses[index]);
			}

			public DataActionState GetActionState(String tenor)
			{
				var index = IndexOf(tenor);
				return index > -1 ? GetActionState(index) : DataActionState.Unapproved;
			}

			public DataActionState GetActionState(Int32 rowIndex, String tenor)
			{
				var index = IndexOf(rowIndex, tenor);
				return index > -1 ? GetActionState(rowIndex, index) : DataActionState.Unapproved;
			}

			public DataMultiSourceCheckState GetMultiSourceCheckState(DateTime index)
			{
				var colIndex = IndexOf(index);
				return colIndex > -1 ? GetMultiSourceCheckState(colIndex) : DataMultiSourceCheckState.Unchecked;
			}

			public DataMultiSourceCheckState GetMultiSourceCheckState(Int32 rowIndex, DateTime index)
			{
				var colIndex = IndexOf(rowIndex, index);
				return colIndex > -1 ? GetMultiSourceCheckState(rowIndex, colIndex) : DataMultiSourceCheckState.Unchecked;
			}

			public DataMultiSourceCheckState GetMultiSourceCheckState(Int32 rowIndex, Int32 index)
			{
				return DataStatuses.GetMultiSourceCheckState(_Data[rowIndex].Statuses[index]);
			}

			public DataMultiSourceCheckState GetMultiSourceCheckState(String tenor)
			{
				var index = IndexOf(tenor);
				return index > -1 ? GetMultiSourceCheckState(index) : DataMultiSourceCheckState.Unchecked;
			}

			public DataMultiSourceCheckState GetMultiSourceCheckState(Int32 rowIndex, String tenor)
			{
				var index = IndexOf(rowIndex, tenor);
				return index > -1 ? GetMultiSourceCheckState(rowIndex, index) : DataMultiSourceCheckState.Unchecked;
			}

			public DataDeliveryState GetDeliveryState(DateTime index)
			{
				var colIndex = IndexOf(index);
				return colIndex > -1 ? GetDeliveryState(colIndex) : DataDeliveryState.None;
			}

			public DataDeliveryState GetDeliveryState(Int32 rowIndex, DateTime index)
			{
				var colIndex = IndexOf(rowIndex, index);
				return colIndex > -1 ? GetDeliveryState(rowIndex, colIndex) : DataDeliveryState.None;
			}

			public DataDeliveryState GetDeliveryState(Int32 rowIndex, Int32 index)
			{
				return DataStatuses.GetDeliveryState(_Data[rowIndex].Statuses[index]);
			}

			public DataDeliveryState GetDeliveryState(String tenor)
			{
				var index = IndexOf(tenor);
				return index > -1 ? GetDeliveryState(index) : DataDeliveryState.None;
			}

			public DataDeliveryState GetDeliveryState(Int32 rowIndex, String tenor)
			{
				var index = IndexOf(rowIndex, tenor);
				return index > -1 ? GetDeliveryState(rowIndex, index) : DataDeliveryState.None;
			}

			public Boolean GetLockedState(DateTime index)
			{
				var colIndex = IndexOf(index);
				// The && short-circuits, so a missing date yields false without touching the
				// statuses.
				return colIndex > -1 && GetLockedState(colIndex);
			}

			public Boolean GetLockedState(Int32 rowIndex, DateTime index)
			{
				var colIndex = IndexOf(rowIndex, index);
				return colIndex > -1 && GetLockedState(rowIndex, colIndex);
			}

			public Boolean GetLockedState(Int32 rowIndex, Int32 index)
			{
				return DataStatuses.GetLockedState(_Data[rowIndex].Statuses[index]);
			}

			public Boolean GetLockedState(String tenor)
			{
				var index = IndexOf(tenor);
				return index > -1 && GetLockedState(index);
			}

			public Boolean GetLockedState(Int32 rowIndex, String tenor)
			{
				var index = IndexOf(rowIndex, tenor);
				return index > -1 && GetLockedState(rowIndex, index);
			}

			public override void CommitValues(String reason)
			{
				// With row contexts, each context commits its own values. Otherwise only the
				// column-level store is committed and the base commit runs.
				if (_Data != null)
				{
					foreach (var data in _Data)
						data.CommitValues(reason);

					DataGridView.Refresh();
					SetChanged(Changed);
				}
				else
				{
					_RevertibleValues.Commit();
					base.CommitValues(reason);
				}
			}

			public override Boolean ValuesChanged
			{
				get
				{
					// Pairs each row context with its position for this column's key (tenor or
					// delivery date, per _ViewKind), drops pairs where the key is absent (-1), and
					// reports true if any remaining position has a pending change. Example: with
					// three rows where only row 2 holds the tenor and it is edited, the result is
					// true.
					return _Data != null
						? _Data.Select(ctx => new { ctx = ctx, ps = _ViewKind == CurveViewKind.Tenors ? ctx.IndexOf(_Tenor) : ctx.IndexOf(_DeliveryDate) }).Where(b => b.ps > -1 && b.ctx.RevertibleValues.HasChanged(b.ps)).Select(b => b.ctx).Any()
						: _RevertibleValues.Changed;
				}
			}

			/// <summary>
			/// Column-level overloads consult the value store captured from data[0] at
			/// construction. The row overloads consult each row's own context.
			/// </summary>
			public Boolean HasValueChanged(DateTime index)
			{
				var colIndex = IndexOf(index);
				return colIndex > -1 && _RevertibleValues.HasChanged(colIndex);
			}

			public Boolean HasValueChanged(Int32 rowIndex, DateTime index)
			{
				var colIndex = IndexOf(rowIndex, index);
				return colIndex > -1 && HasValueChanged(rowIndex, colIndex);
			}

			public Boolean HasValueChanged(Int32 rowIndex, Int32 index)
			{
				return _Data[rowIndex].RevertibleValues.HasChanged(index);
			}

			public Boolean HasValueChanged(String tenor)
			{
				var index = IndexOf(tenor);
				return index > -1 && _RevertibleValues.HasChanged(index);
			}

			public Boolean HasValueChanged(Int32 rowIndex, String tenor)
			{
				var index = IndexOf(rowIndex, tenor);
				return index > -1 && HasValueChanged(rowIndex, index);
			}

			public Double GetOldValue(DateTime index)
			{
				var colIndex = IndexOf(index);
				// NegativeInfinity marks a date that is not in this column, as distinct from a
				// real old value.
				return colIndex > -1 ? _RevertibleValues.OldValue(colIndex) : Double.NegativeInfinity;
			}

			public Double GetOldValue(Int32 rowIndex, DateTime index)
			{
				var colIndex = IndexOf(rowIndex, index);
				return colIndex > -1 ? GetOldValue(rowIndex, colIndex) : Double.NegativeInfinity;
			}

			public Double GetOldValue(Int32 rowIndex, Int32 index)
			{
				return _Data[rowIndex].RevertibleValues.OldValue(index);
			}

			public Double GetOldValue(String tenor)
			{
				var index = IndexOf(tenor);
				return index > -1 ? _RevertibleValues.OldValue(index) : Double.NegativeInfinity;
			}

			public Double GetOldValue(Int32 rowIndex, String tenor)
			{
				var index = IndexOf(rowIndex, tenor);
				return index > -1 ? GetOldValue(rowIndex, index) : Double.NegativeInfinity;
			}

			public void RevertValue(DateTime index, int rowIndex)
			{
				// With row contexts the date is resolved in that row's own index; without them it
				// is resolved against the column labels and used as the position in the single
				// store.
				if (_Data != null)
				{
					var colIndex = IndexOf(rowIndex, index);

					if (colIndex > -1)
						RevertValue(rowIndex, colIndex);
				}
				else
				{
					var colIndex = IndexOf(index);

					if (colIndex > -1)
						RevertValue(rowIndex, colIndex);
				}
			}

			public void RevertValue(String tenor, int rowIndex)
			{
				if (_Data != null)
				{
					var colIndex = IndexOf(rowIndex, tenor);

					if (colIndex > -1)
						RevertValue(rowIndex, colIndex);
				}
				else
				{
					var colIndex = IndexOf(tenor);

					if (colIndex > -1)
						RevertValue(rowIndex, colIndex);
				}
			}

			public void RevertValue(Int32 rowIndex, Int32 index)
			{
				// Only changed cells are reverted. The branch is chosen by whether per-row
				// contexts exist.
				if (_Data != null && _Data[rowIndex].RevertibleValues.HasChanged(index))
				{
					var value = _Data[rowIndex].RevertibleValues.OldValue(index);

					// The chart point is restored before Revert runs, while OldValue still
					// reflects the pending edit. Double.Equals treats NaN as equal to NaN (unlike
					// ==), so a NaN old value is plotted as 0.0.
					if (HasCharted)
						Series[rowIndex].Y = !value.Equals(Double.NaN) ? value : 0.0;

					_Data[rowIndex].RevertibleValues.Revert(index);
				}
				else if (_Data == null && _RevertibleValues.HasChanged(index))
				{
					var value = _RevertibleValues.OldValue(index);

					if (HasCharted)
						Series[rowIndex].Y = !value.Equals(Double.NaN) ? value : 0.0;

					_RevertibleValues.Revert(index);
				}

				// Redraw and SetChanged run even when nothing was reverted, which is harmless
				// because the flag is simply recomputed.
				Redraw(rowIndex);
				SetChanged(Changed);
			}

			public void RevertAllValues()
			{
				if (HasCharted)
				{
					// Chart points are set from the old values ahead of RevertAll, so the chart
					// and the stored values end at the same numbers.
					foreach (var index in _RevertibleValues.GetIndexes())
					{
						var value = _RevertibleValues.OldValue(index);
						Series[index].Y = !value.Equals(Double.NaN) ? value : 0.0;
					}
				}

				_RevertibleValues.RevertAll();

				DataGridView.Refresh();
				SetChanged(Changed);
			}

			public void RevertAllValues(DateTime index)
			{
				// Requires _Data to be non-null; the loop reads _Data.Count directly.
				for (Int32 row = 0; row < _Data.Count; row++)
				{
					var col = IndexOf(row, index);

					if (col > -1 && _Data[row].RevertibleValues.HasChanged(col))
					{
						var value = _Data[row].RevertibleValues.OldValue(col);

						// Same NaN-to-zero rule as RevertValue, applied per row, with the series
						// point index equal to the row index.
						if (HasCharted)
							Series[row].Y = !value.Equals(Double.NaN) ? value : 0.0;

						_Data[row].RevertibleValues.Revert(col);
					}
				}

				DataGridView.Refresh();
				SetChanged(Changed);
			}

			public void RevertAllValues(String tenor)
			{
				for (Int32 row = 0; row < _Data.Count; row++)
				{
					var col = IndexOf(row, tenor);

					if (col > -1 && _Data[row].RevertibleValues.HasChanged(col))
					{
						var value = _Data[row].RevertibleValues.OldValue(col);

						if (HasCharted)
							Series[row].Y = !value.Equals(Double.NaN) ? value : 0.0;

						_Data[row].RevertibleValues.Revert(col);
					}
				}

				DataGridView.Refresh();
				SetChanged(Changed);
			}

			public Int32 IndexOf(DateTime index)
			{
				// Exact DateTime match, including the time part; returns -1 when absent.
				return Array.IndexOf(_Indexes, index);
			}

			public Int32 IndexOf(String tenor)
			{
				// Picks the label array that matches the host's current tenor view, so the same
				// tenor text can resolve differently after the view changes. The default case
				// covers any view other than Absolutes and Relatives.
				switch (_Host.TenorView)
				{
					case TenorViewKind.Absolutes:
						return BaseGlobals.GetTenorIndex(_Absolutes, tenor);
					case TenorViewKind.Relatives:
						return BaseGlobals.GetTenorIndex(_Relatives, tenor);
					default:
						return BaseGlobals.GetTenorIndex(_Tenors, tenor);
				}
			}

			public Int32 IndexOf(Int32 rowIndex, DateTime index)
			{
				// Delegates to the row's own index, because rows need not share this column's
				// label layout.
				return _Data[rowIndex].IndexOf(index);
			}

			public Int32 IndexOf(Int32 rowIndex, String tenor)
			{
				return _Data[rowIndex].IndexOf(tenor);
			}

			public CurveDataContext this[Int32 rowIndex]
			{
				get { return _Data[rowIndex]; }
			}

			public VersionState CurveState
			{
				// Derived on each read from the version status flags rather than stored.
				get { return _CurveStatus.GetVersionState(); }
			}

			public VersionStatus CurveStatus
			{
				get { return _CurveStatus; }
			}

			public CurveData CurveData
			{
				get { return _CurveData; }
			}

			public NumericSeries NumericSeries
			{
				get { return _NumericSeries; }
			}

			public String GetTenor(Int32 index)
			{
				// Uses the same view selection as IndexOf(String), so a position from IndexOf maps
				// back to the same label while the view is unchanged. An index outside the chosen
				// array throws.
				return _Host.TenorView == TenorViewKind.Absolutes
						? _Absolutes[index]
						: (_Host.TenorView == TenorViewKind.Relatives ? _Relatives[index] : _Tenors[index]);
			}

			public String[] Relatives
			{
				get { return _Relatives; }
			}

			public String[] Absolutes
			{
				get { return _Absolutes; }
			}

			public String[] Tenors
			{
				get { return _Tenors; }
			}

			public DateTime[] Indexes
			{
				get { return _Indexes; }
			}

			public override Int32 Size
			{
				get { return _Size; }
			}

			public CurveViewKind CurveView
			{
				get { return _ViewKind; }
			}

			public String ToolTipText
			{
				get { return _ToolTipText; }
			}

			private void InitToolTipText(ModelUri uri)
			{
				// Builds a multi-line tooltip: URI, description, type and status come first,
				// followed either by currency, unit and time zone details or by a formatted
				// formula.
				StringBuilder text = new StringBuilder(512);
				text.AppendLine("Uri: " + uri.GetUri(false));
				text.AppendLine("Description: " + Properties.GetValue("ModelDescription", true));
				text.AppendLine(String.Format("Type: {0}", BaseType));
				text.AppendLine("Status: " + CurveStatus.GetStatusText());

				if (ResultType != DataResultType.Formula)
				{
					String currency, provider, unit, timeZone;

					// Conversion results take currency, provider, unit and time zone from URI
					// parameters; other non-formula results read them from the column's
					// properties.
					if (ResultType == DataResultType.Conversion)
					{
						currency = uri.GetParameter("Currency");
						provider = uri.GetParameter("CurrencyProvider");
						unit = uri.GetParameter("Unit");
						timeZone = uri.GetParameter("TimeZone");
					}
					else
					{
						currency = Properties.GetValue("Currency", true);
						provider = Properties.GetValue("CurrencyProvider", true);
						unit = Properties.GetValue("Unit", true);
						timeZone = Properties.GetValue("TimeZone", true);
					}

					// Combines whatever is present. For example, currency EUR with no provider and
					// unit MWh gives "Currency/Unit: EUR/MWh". A provider X turns the currency
					// part into "EUR (X)". Unit alone gives "Unit: MWh".
					if (!String.IsNullOrEmpty(currency) && !String.IsNullOrEmpty(unit))
						text.AppendLine("Currency/Unit: " + (String.IsNullOrEmpty(provider) ? currency : currency + " (" + provider + ")") + "/" + unit);
					else if (!String.IsNullOrEmpty(currency))
						text.AppendLine("Currency: " + (String.IsNullOrEmpty(provider) ? currency : currency + " (" + provider + ")"));
					else if (!String.IsNullOrEmpty(unit))
						text.AppendLine("Unit: " + unit);

					// Append rather than AppendLine, so the time zone line, when present, ends the
					// text without a trailing newline.
					if (!String.IsNullOrEmpty(timeZone))
						text.Append("Time zone: " + timeZone);
				}
				else
					text.Append(DataCharts.FormatFormula(Properties.GetValue("Source", true)));

				_ToolTipText = text.ToString();
			}

			private void Initialize()
			{
				// The model URI from the properties drives the column's name, its header date, its
				// attributes and the tooltip.
				var uri = new ModelUri(Properties.GetValue("ModelUri", true));

				Name = uri.GetUri();
				// Header shows the model name followed by the URI's date in day-month-year form,
				// with a two-digit day and month and a four-digit year.
				HeaderText = String.Format("{0} [{1:dd-MM-yyyy}]", ModelName, uri.OnDate);

				SetAttributes(uri);

				Width = 120;

				if (HasChart)
					Series.Title = HeaderText;

				// Curve and NumericSeries columns both hold Double values; other base types keep
				// whatever ValueType was already set.
				switch (BaseType)
				{
					case BaseType.Curve:
						ValueType = typeof(Double);
						break;
					case BaseType.NumericSeries:
						ValueType = typeof(Double);
						break;
				}

				Attributes |= DataChartAttribute.ReadOnly;

				// A column that is not already read-only becomes read-only when its curve status
				// carries the Locked flag; otherwise it stays editable.
				if (!ReadOnly)
					ReadOnly = _CurveStatus.HasFlag(VersionStatus.Locked);

				// Seeds the changed flag from any edits already pending in the value store, then
				// builds the tooltip last, after Name and the attributes are set.
				SetChanged(_RevertibleValues.Changed);
				InitToolTipText(uri);
			}
			#endregion

			public override NormeZa GetNormeZa()
			{
				// Builds from curve data or the numeric series according to the base type; any
				// other type gets an empty NormeZa.
				switch (BaseType)
				{
					case BaseType.Curve:
						return new NormeZa(_CurveData);
					case BaseType.NumericSeries:
						return new NormeZa(_NumericSeries);
				}

				return new NormeZa();
			}
		}
		#endregion
	}
}
