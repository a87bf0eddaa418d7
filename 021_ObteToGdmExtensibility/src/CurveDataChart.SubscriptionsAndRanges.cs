/*
 * Manages the chart's live-data subscriptions, its saved state, and its date and tenor range
 * selection. Every Unsubscribe overload ends at the array-based version, which, like Subscribe,
 * updates the shared _Subscriptions list through the Subscriptions helper. The control registers
 * with or unregisters from its parent form only when the list goes from empty to non-empty or back
 * to empty, and each change sends an IdeMsg. GetPersistenceData writes chart settings, URIs and
 * per-column state into a StoreData node. SetPersistenceData reads them back in a fixed order:
 * clear, apply properties, load models, then restore dates and columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;

using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility
{
	public partial class CurveDataChart : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
	{
		/// <summary>
		/// Returns false without changing anything when live updates are not supported or when the
		/// helper returns null; only a successful call sends the Subscribed message.
		/// </summary>
		protected internal bool Subscribe(ObteTo.Gdm.API.Subscription[] subscriptions)
		{
			if (!SupportsLiveUpdates)
			{
				return false;
			}

			// Read before the helper changes _Subscriptions, so the parent form registers this
			// control only on the first subscription.
			bool first = _Subscriptions.Count == 0;
			List<ReadOnlySubscription> subscribed = ObteTo.Gdm.API.Subscriptions.Subscribe(_Subscriptions, subscriptions);
			if (subscribed == null)
			{
				return false;
			}

			if (first)
			{
				((ISubscriberExt)ParentForm).Subscribe(this);
			}

			((ISubscriberExt)ParentForm).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Subscribed, subscribed));
			return true;
		}

		/// <summary>
		/// The explicit interface members forward to the protected internal overloads, and each
		/// single-item or URI overload wraps its argument in an array.
		/// </summary>
		bool ObteTo.Gdm.API.ISubscriber.Unsubscribe(string uri)
		{
			return Unsubscribe(uri);
		}

		protected internal bool Unsubscribe(string uri)
		{
			return Unsubscribe(new[] { uri });
		}

		bool ObteTo.Gdm.API.ISubscriber.Unsubscribe(string[] uris)
		{
			return Unsubscribe(uris);
		}

		protected internal bool Unsubscribe(string[] uris)
		{
			// The helper turns the URIs into Subscription objects before the array overload runs.
			return Unsubscribe(ObteTo.Gdm.API.Subscriptions.GetSubscriptions(uris));
		}

		bool ObteTo.Gdm.API.ISubscriber.Unsubscribe(ObteTo.Gdm.API.Subscription subscription)
		{
			return Unsubscribe(subscription);
		}

		protected internal bool Unsubscribe(ObteTo.Gdm.API.Subscription subscription)
		{
			return Unsubscribe(new[] { subscription });
		}

		bool ObteTo.Gdm.API.ISubscriber.Unsubscribe(ObteTo.Gdm.API.Subscription[] subscriptions)
		{
			return Unsubscribe(subscriptions);
		}

		protected internal bool Unsubscribe(ObteTo.Gdm.API.Subscription[] subscriptions)
		{
			// Returns false when nothing was subscribed, so the helper and the parent form are not
			// called.
			if (!HasSubscribed || !SupportsLiveUpdates)
			{
				return false;
			}

			var unsubscribed = ObteTo.Gdm.API.Subscriptions.Unsubscribe(_Subscriptions, subscriptions);
			if (unsubscribed == null)
			{
				return false;
			}

			// Mirrors Subscribe: the form drops this control only when the last subscription is
			// gone, but an Unsubscribed message goes out on every successful call.
			if (_Subscriptions.Count == 0)
			{
				((ISubscriberExt)ParentForm).Unsubscribe(this);
			}

			((ISubscriberExt)ParentForm).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Unsubscribed, unsubscribed));
			return true;
		}

		bool ObteTo.Gdm.API.ISubscriber.UnsubscribeAll()
		{
			return UnsubscribeAll();
		}

		protected internal bool UnsubscribeAll()
		{
			if (!HasSubscribed || !SupportsLiveUpdates)
			{
				return false;
			}

			// Once the helper returns a non-null list, the control is unregistered from the form
			// whatever the list holds.
			List<ObteTo.Gdm.API.ReadOnlySubscription> unsubscribed = ObteTo.Gdm.API.Subscriptions.UnsubscribeAll(_Subscriptions);
			if (unsubscribed == null)
			{
				return false;
			}

			((ISubscriberExt)ParentForm).Unsubscribe(this);
			((ISubscriberExt)ParentForm).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Unsubscribed, unsubscribed));
			return true;
		}

		protected internal bool SupportsLiveUpdates
		{
			get
			{
				// A null backing field is set to false on first read; a value already held in
				// _SupportsLiveUpdates is returned as it is.
				if (!_SupportsLiveUpdates.HasValue)
				{
					_SupportsLiveUpdates = false;
				}

				return _SupportsLiveUpdates.Value;
			}
		}

		bool IPersistence.Persistable
		{
			get
			{
				return Persistable;
			}
		}

		/// <summary>
		/// Hidden from the property grid; a derived class can override this to opt out of
		/// persistence.
		/// </summary>
		[Browsable(false)]
		protected virtual bool Persistable
		{
			get
			{
				return true;
			}
		}

		object IPersistence.GetPersistenceData()
		{
			return GetPersistenceData();
		}

		protected virtual object GetPersistenceData()
		{
			// Each enum setting is stored as an integer under its property name; CurveView comes
			// from _ViewKind and TenorView from _TenorKind.
			var node = new StoreData
			{
				Name = GetType().Name,
				Properties = { new PropertyItem(nameof(Options), BaseType.Numeric, Convert.ToInt32(_Options)), new PropertyItem(nameof(ChartType), BaseType.Numeric, Convert.ToInt32(_ChartType)), new PropertyItem(nameof(SurfaceType), BaseType.Numeric, Convert.ToInt32(_SurfaceType)), new PropertyItem(nameof(ChartTheme), BaseType.Numeric, Convert.ToInt32(_ChartTheme)), new PropertyItem(nameof(ChartPalette), BaseType.Numeric, Convert.ToInt32(_ChartPalette)), new PropertyItem(nameof(ViewMode), BaseType.Numeric, Convert.ToInt32(_ViewMode)), new PropertyItem(nameof(GridPlacement), BaseType.Numeric, Convert.ToInt32(_GridPlacement)), new PropertyItem(nameof(CurveView), BaseType.Numeric, Convert.ToInt32(_ViewKind)), new PropertyItem(nameof(TenorView), BaseType.Numeric, Convert.ToInt32(_TenorKind)), new PropertyItem(nameof(TenorSortOrder), BaseType.Numeric, Convert.ToInt32(_TenorSortOrder)) },
				Uris = _OriginalUris
			};

			// Selected dates are saved only when Behavior is nonzero, the same condition that
			// SetPersistenceData checks when it reads them.
			if (Behavior != 0)
			{
				node.SetSerialized("SelectedOnDates", new DateCollection(DatePkr.SelectedValues), typeof(DateCollection));
			}

			var stateInfos = new NodeItems();
			foreach (System.Collections.DictionaryEntry stateData in DataCharts.GetColumnStateInfos(_ColumnList))
			{
				DataCharts.ColumnStateInfo stateInfo = (DataCharts.ColumnStateInfo)stateData.Value;
				// Column state is keyed by column name. The chart type is written under both
				// "ChartType" and "Type", and SetPersistenceData reads only "Type".
				var columnItem = new NodeItem { Name = stateData.Key.ToString(), ChildItems = { new NodeItem("Color", BaseType.Numeric, stateInfo.Color.ToArgb()), new NodeItem("Width", BaseType.Numeric, stateInfo.Width), new NodeItem("DisplayIndex", BaseType.Numeric, stateInfo.DisplayIndex), new NodeItem("Visible", BaseType.Boolean, stateInfo.Visible), new NodeItem("ChartType", BaseType.Numeric, Convert.ToInt32(stateInfo.ChartType)), new NodeItem("Type", BaseType.Numeric, Convert.ToInt32(stateInfo.ChartType)), new NodeItem("Settings") { ChildItems = DataCharts.GetSettings(stateInfo.Column?.Series) } } };
				stateInfos.Add(columnItem);
			}

			node.SetSerialized("StateInfos", stateInfos, typeof(NodeItems));
			return node;
		}

		void IPersistence.SetPersistenceData(object data)
		{
			SetPersistenceData(data);
		}

		protected virtual void SetPersistenceData(object data)
		{
			// Data that is not a StoreData is ignored and leaves the chart untouched.
			var node = data as StoreData;
			if (node == null)
			{
				return;
			}

			// Clears before applying, so state from an earlier load does not mix with the saved
			// one.
			ClearAll();
			// Each property is applied only if its key is present; a missing key keeps the value
			// left after ClearAll.
			if (node.Properties.Contains(nameof(Options)))
			{
				Options = (DataChartOption)node.Properties.GetValueAsInteger(nameof(Options));
			}

			if (node.Properties.Contains(nameof(ChartType)))
			{
				ChartType = (ChartType)node.Properties.GetValueAsInteger(nameof(ChartType));
			}

			if (node.Properties.Contains(nameof(SurfaceType)))
			{
				SurfaceType = (ChartType)node.Properties.GetValueAsInteger(nameof(SurfaceType));
			}

			if (node.Properties.Contains(nameof(ChartTheme)))
			{
				ChartTheme = (ChartTheme)node.Properties.GetValueAsInteger(nameof(ChartTheme));
			}

			if (node.Properties.Contains(nameof(ChartPalette)))
			{
				ChartPalette = (ChartPalette)node.Properties.GetValueAsInteger(nameof(ChartPalette));
			}

			if (node.Properties.Contains(nameof(ViewMode)))
			{
				ViewMode = (DataChartViewMode)node.Properties.GetValueAsInteger(nameof(ViewMode));
			}

			if (node.Properties.Contains(nameof(TenorSortOrder)))
			{
				TenorSortOrder = (TenorSortOrder)node.Properties.GetValueAsInteger(nameof(TenorSortOrder));
			}

			if (node.Properties.Contains(nameof(TenorView)))
			{
				TenorView = (TenorViewKind)node.Properties.GetValueAsInteger(nameof(TenorView));
			}

			if (node.Properties.Contains(nameof(CurveView)))
			{
				CurveView = (CurveViewKind)node.Properties.GetValueAsInteger(nameof(CurveView));
			}

			if (node.Properties.Contains(nameof(GridPlacement)))
			{
				GridPlacement = (DataGridPlacement)node.Properties.GetValueAsInteger(nameof(GridPlacement));
			}

			// If the models fail to load, the method returns before restoring dates and column
			// state.
			if (!AddModels(node.Uris))
			{
				return;
			}

			if (Behavior != 0 && node.GetSerialized("SelectedOnDates", typeof(DateCollection)) is DateCollection onDates)
			{
				DatePkr.SelectedValues = onDates.ToArray();
			}

			var stateInfos = node.GetSerialized("StateInfos", typeof(NodeItems)) as NodeItems;
			if (stateInfos == null)
			{
				return;
			}

			// Columns with no saved entry keep their current width, visibility and order.
			foreach (DataGridViewColumn column in _ColumnList)
			{
				var columnItem = stateInfos.Find(column.Name);
				if (columnItem == null)
				{
					continue;
				}

				// Series color, type and settings are restored only for extended columns that have
				// a chart.
				if (column is DataChartsExt.ColumnBaseExt)
				{
					DataChartsExt.ColumnBaseExt columnExt = (DataChartsExt.ColumnBaseExt)column;
					if (columnExt.HasChart)
					{
						columnExt.Series.Color = Color.FromArgb(columnItem.ChildItems.GetValueAsInteger("Color"));
						columnExt.SetChartType((ChartType)columnItem.ChildItems.GetValueAsInteger("Type"), _Options);
						DataCharts.SetSettings(columnExt.Series, columnItem.ChildItems.Find("Settings")?.ChildItems);
					}
				}

				column.Width = columnItem.ChildItems.GetValueAsInteger("Width");
				column.Visible = columnItem.ChildItems.GetValueAsBoolean("Visible");
				// The saved index is applied only if IsBetween(1, Count - 1) accepts it; with 5
				// columns, a saved 0 or 7 is skipped.
				if (columnItem.ChildItems.GetValueAsInteger("DisplayIndex").IsBetween(1, _ColumnList.Count - 1))
				{
					column.DisplayIndex = columnItem.ChildItems.GetValueAsInteger("DisplayIndex");
				}
			}
		}

		/// <summary>
		/// Rebuilds _ViewTenors as the positions of the tenors whose category is contained in the
		/// selected band mask, inside a begin/end update pair.
		/// </summary>
		private TenorCategory ArrangeIndexes()
		{
			PerformBeginUpdate();
			var tenorCategory = GetSelTenorCategories();
			string[] tenors = GetTenors();
			_ViewTenors = new System.Collections.Generic.List<int>(tenors.Length);
			for (int i = 0; i < tenors.Length; i++)
			{
				if (tenorCategory.HasFlag(BaseGlobals.GetTenorCategory(tenors[i])))
				{
					_ViewTenors.Add(i);
				}
			}

			PerformEndUpdate();
			return tenorCategory;
		}

		public bool SelectRange(string range)
		{
			// The string is trimmed and parsed as a curve range.
			return SelectRange(new RangeUri(ObteTo.Gdm.Core.Strings.Trim(range), RangeKind.Curve));
		}

		public bool SelectRange(RangeUri range)
		{
			// Only non-null ranges of kind Curve go on; their series indexes are converted into a
			// date array.
			return range != null && range.Kind == RangeKind.Curve && SelectRange(range.GetSeriesIndexes().ResetTime().ToArray());
		}

		public bool SelectRange(DateTime[] onDates)
		{
			// The HashSet removes duplicate dates; a null array makes the HashSet constructor
			// throw.
			return SelectRange(new HashSet<DateTime>(onDates));
		}

		/// <summary>
		/// Changes the caller's set: requested dates that the picker does not offer are removed
		/// from it.
		/// </summary>
		public bool SelectRange(HashSet<DateTime> onDates)
		{
			if (onDates == null || onDates.Count == 0)
			{
				return false;
			}

			HashSet<DateTime> dates = new HashSet<DateTime>(DatePkr.Values);
			for (int i = 0; i < onDates.Count; i++)
			{
				if (!dates.Contains(onDates.ElementAtOrDefault(i)))
				{
					onDates.Remove(onDates.ElementAtOrDefault(i));
					// Steps back after a removal because the following element moves into the same
					// position.
					i--;
				}
			}

			if (onDates.Count == 0)
			{
				return false;
			}

			dates = new HashSet<DateTime>(DatePkr.SelectedValues);
			// Counts the dates that are new to the selection; for example, with {A} selected, a
			// request for {A, B} adds B and returns true, while a request for {A} returns false
			// and leaves the picker unchanged.
			bool result = onDates.Count(date => dates.Add(date)) > 0;
			if (result)
			{
				DatePkr.SelectedValues = dates.ToArray();
			}

			return result;
		}

		private TenorCategory GetSelTenorCategories()
		{
			// ORs the selected band ids into one TenorCategory mask, starting from None.
			return blTenors.SelectedIds.Aggregate(TenorCategory.None, (TenorCategory current, int sc) => current | (TenorCategory)sc);
		}

		private void blTenors_BandClick(object sender, BandList.BandEventArgs e)
		{
			// This band selects or deselects all bands, following its own new state.
			if (e.Band.Id == 16777471)
			{
				if (e.Band.Selected)
				{
					blTenors.SelectAll();
				}
				else
				{
					blTenors.DeselectAll();
				}
			}
			else
			{
				// Band 0 becomes selected only when every other band is selected and it was not;
				// for example, with 5 bands, 4 selected and band 0 clear, it turns on, and in any
				// other case it is cleared.
				blTenors[0].Selected = blTenors.SelectedCount == blTenors.Count - 1 && !blTenors[0].Selected;
			}

			// Redraws the current view; other view kinds are not redrawn.
			switch (_ViewKind)
			{
				case CurveViewKind.Tenors:
					RedrawTenorView();
					break;
				case CurveViewKind.DatePoints:
					ToggleDatePointView();
					break;
				case CurveViewKind.TenorHistory:
					ToggleTenorHistoryView();
					break;
			}
		}

		private void DatePkr_SelectionChanged(object sender, EventArgs e)
		{
			// Reloads only when _ByCode is not set and there are cached URIs.
			if (!_ByCode && _CachedUris.Count > 0)
			{
				LoadModels();
			}
		}

		private void ClearRange()
		{
			this.SuspendLayout();
			DatePkr.ClearRange();
			blTenors.Clear();
			// After Clear, the list is rebuilt with a single All band that is special,
			// highlighted, disabled and selected.
			blTenors.Add(blTenors.Count, Convert.ToInt32(TenorCategory.All).ToString(), TenorCategory.All.ToString(), BandList.BandState.Special | BandList.BandState.Highlighted | BandList.BandState.Disabled | BandList.BandState.Selected);
			if (Behavior != 0)
			{
				HideTenors();
			}

			this.ResumeLayout();
			RecalcLayout();
		}

		public void Abort()
		{
			// Sets _Abort and processes pending window messages through Application.DoEvents; it
			// does not wait for any work to stop.
			_Abort = true;
			Application.DoEvents();
		}

		private void DrawDataChart()
		{
			// Draws the view chosen by the current _ViewKind.
			DrawDataChart(_ViewKind);
		}
	}
}
