/*
 * Manages this chart's live-update subscriptions, applies incoming notifications to column values,
 * saves and restores chart settings through StoreData, and rebuilds or reorders the list of row
 * positions the grid shows. Each explicit ISubscriber or IPersistence member forwards to a
 * protected member that holds the logic. Subscription changes go through the Subscriptions helper
 * over _Subscriptions. The parent form, as ISubscriberExt, registers the control when its first
 * subscriptions are added and unregisters it when the last are removed, and it gets an IDE message
 * listing what changed. ArrangeIndexes fills _ViewIndexes, which OnNotification and the sort
 * methods then read or replace.
 */
namespace ObteTo.Gdm.Extensibility;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.UI;

public partial class StructureDataChart : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
{
	#region Notifications & Subscriptions

	bool ISubscriber.IsSubscribed(string uri)
	{
		return IsSubscribed(uri);
	}
	protected internal bool IsSubscribed(string uri)
	{
		return Subscriptions.IsSubscribed(_Subscriptions, uri);
	}
	bool ISubscriber.IsSubscribed(Subscription subscription)
	{
		return IsSubscribed(subscription);
	}
	protected internal bool IsSubscribed(Subscription subscription)
	{
		return Subscriptions.IsSubscribed(_Subscriptions, subscription);
	}
	bool ISubscriber.IsSubscribed(ReadOnlySubscription subscription)
	{
		return IsSubscribed(subscription);
	}
	protected internal bool IsSubscribed(ReadOnlySubscription subscription)
	{
		return Subscriptions.IsSubscribed(_Subscriptions, subscription);
	}
	bool ISubscriber.IsSubscribed(ReadOnlyNotification notification)
	{
		return IsSubscribed(notification);
	}
	protected bool IsSubscribed(ReadOnlyNotification notification)
	{
		return Subscriptions.IsSubscribed(_Subscriptions, notification);
	}
	ReadOnlySubscription[] ISubscriber.GetSubscriptions()
	{
		return GetSubscriptions();
	}
	protected internal ReadOnlySubscription[] GetSubscriptions()
	{
		return _Subscriptions.ToArray();
	}
	bool ISubscriber.HasSubscribed => HasSubscribed;
	protected internal bool HasSubscribed => _Subscriptions.Count > 0;
	bool ISubscriber.Subscribe(string uri)
	{
		return Subscribe(uri);
	}
	protected internal bool Subscribe(string uri)
	{
		// A single URI is wrapped in an array, so every Subscribe overload ends in
		// Subscribe(Subscription[]), where the checks and parent notification happen.
		return Subscribe(new[] { uri });
	}
	bool ISubscriber.Subscribe(string[] uris)
	{
		return Subscribe(uris);
	}
	protected internal bool Subscribe(string[] uris)
	{
		return Subscribe(Subscriptions.GetSubscriptions(uris));
	}
	bool ISubscriber.Subscribe(Subscription subscription)
	{
		return Subscribe(subscription);
	}
	protected internal bool Subscribe(Subscription subscription)
	{
		return Subscribe(new[] { subscription });
	}
	bool ISubscriber.Subscribe(Subscription[] subscriptions)
	{
		return Subscribe(subscriptions);
	}
	protected internal bool Subscribe(Subscription[] subscriptions)
	{
		// Without live-update support nothing is added and false is returned, whatever was passed
		// in.
		if (!SupportsLiveUpdates) {
			return false;
		}
		// Read before Subscriptions.Subscribe changes the list: true only when the control held no
		// subscriptions, meaning this call may be the one that must register it with the parent
		// form.
		bool hasSubscribed = !HasSubscribed;
		List<ReadOnlySubscription>? list = Subscriptions.Subscribe(_Subscriptions, subscriptions);
		// A null result from the helper is taken as no change, so neither registration nor a
		// Subscribed message happens.
		if (list == null) {
			return false;
		}
		// Registration happens only on the move from zero subscriptions to some; later calls only
		// send the Subscribed message with the list the helper returned.
		if (hasSubscribed) {
			((ISubscriberExt)ParentForm!).Subscribe(this);
		}
		((ISubscriberExt)ParentForm!).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Subscribed, list));
		return true;
	}
	bool ISubscriber.Unsubscribe(string uri)
	{
		return Unsubscribe(uri);
	}
	protected internal bool Unsubscribe(string uri)
	{
		return Unsubscribe(new[] { uri });
	}
	bool ISubscriber.Unsubscribe(string[] uris)
	{
		return Unsubscribe(uris);
	}
	protected internal bool Unsubscribe(string[] uris)
	{
		return Unsubscribe(Subscriptions.GetSubscriptions(uris));
	}
	bool ISubscriber.Unsubscribe(Subscription subscription)
	{
		return Unsubscribe(subscription);
	}
	protected internal bool Unsubscribe(Subscription subscription)
	{
		return Unsubscribe(new[] { subscription });
	}
	bool ISubscriber.Unsubscribe(Subscription[] subscriptions)
	{
		return Unsubscribe(subscriptions);
	}
	protected internal bool Unsubscribe(Subscription[] subscriptions)
	{
		// With nothing subscribed, or without live-update support, the call is a no-op that
		// returns false.
		if (!HasSubscribed || !SupportsLiveUpdates) {
			return false;
		}
		List<ReadOnlySubscription>? list = Subscriptions.Unsubscribe(_Subscriptions, subscriptions);
		if (list == null) {
			return false;
		}
		// The control leaves the parent form's subscriber set only once the last subscription is
		// gone, which mirrors the first-subscription check in Subscribe.
		if (_Subscriptions.Count == 0) {
			((ISubscriberExt)ParentForm!).Unsubscribe(this);
		}
		((ISubscriberExt)ParentForm!).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Unsubscribed, list));
		return true;
	}
	bool ISubscriber.UnsubscribeAll()
	{
		return UnsubscribeAll();
	}
	protected internal bool UnsubscribeAll()
	{
		if (!HasSubscribed || !SupportsLiveUpdates) {
			return false;
		}
		// Unlike Unsubscribe, a non-null result here always unregisters the control from the
		// parent form, since the list is emptied.
		List<ReadOnlySubscription>? list = Subscriptions.UnsubscribeAll(_Subscriptions);
		if (list == null) {
			return false;
		}
		((ISubscriberExt)ParentForm!).Unsubscribe(this);
		((ISubscriberExt)ParentForm!).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Unsubscribed, list));
		return true;
	}
	protected internal bool SupportsLiveUpdates {
		get {
			// Computed on first read and cached in the nullable field, so later changes to
			// PreviewMode, Initialized or ParentForm are not seen; a read made before Initialized
			// is true caches false.
			if (!_SupportsLiveUpdates.HasValue) {
				_SupportsLiveUpdates = !PreviewMode && Initialized && VersionInfo.IsGreaterThanEqualTo("5.9") && ParentForm is ISubscriberExt;
			}
			return _SupportsLiveUpdates.Value;
		}
	}
	protected internal virtual void OnNotification(NotificationEventArgs e)
	{
		try {
			// The control's URI without parameters is compared, ignoring case, to the notification
			// URI with its parameters cleared; a different target, a missing _Uri or a
			// notification without properties is ignored.
			if (_Uri == null || string.Compare(_Uri.GetUri(false), UriBase.ClearParameters(e.Uri), StringComparison.OrdinalIgnoreCase) != 0 || !e.HasProperties) {
				// invalid eventargs - no point to stand further
				return;
			}

			int index;
			// A "@RowId" property is preferred and read as a 1-based row number.
			string uniqueIdName = "@RowId";
			if (!e.Properties.Contains(uniqueIdName)) {
				StructuredSeriesColumn? idColumn = _StructuredSeries!.GetIndexColumn();
				if (idColumn == null || !e.Properties.Contains(idColumn.Name)) {
					return;
				}
				uniqueIdName = idColumn.Name;
				// Without "@RowId", the series index column identifies the row: a date is searched
				// in _DateIndexes, or a row number minus one in _RowIndexes; a negative search
				// result is rejected by the range check below.
				index = _IndexType == BaseType.DateTime
					? _DateIndexes.BinarySearch(e.GetValueAsDateTime(idColumn.Name)) :
					_RowIndexes.BinarySearch(e.GetValueAsInteger(idColumn.Name) - 1);
			} else {
				// A missing or unreadable "@RowId" gives the default -1, so index becomes -2 and
				// is rejected; "@RowId" 5 gives index 4.
				index = e.Properties.GetValueAsInteger(uniqueIdName, -1) - 1;
			}
			if (index < 0 || index >= _StructuredSeries!.Size) {
				return;
			}
			// The identifying column itself is skipped, and so is any column the notification
			// carries no value for.
			IEnumerable<ColumnInfo> columns = _ColumnList.Cast<ColumnInfo>()
				.Where(sc => string.Compare(uniqueIdName, sc.Name, StringComparison.OrdinalIgnoreCase) != 0 && e!.Properties.Contains(sc.Name));
			foreach (ColumnInfo info in columns) {
				// Columns of any other base type are left unchanged.
				switch (info.BaseType) {
					case BaseType.Numeric:
						// The second argument is the row's position in the current view less the
						// zoom offset: a row shown at view position 12 with _ZoomOffset 10 gives
						// 2; a row filtered out of _ViewIndexes gives -1 minus the offset.
						info.SetOriginalValue(index, _ViewIndexes.IndexOf(index) - _ZoomOffset, e.GetValueAsDouble(info.Name));
						break;
					case BaseType.DateTime:
						info.SetOriginalValue(index, _ViewIndexes.IndexOf(index) - _ZoomOffset, e.GetValueAsDateTime(info.Name));
						break;
					case BaseType.Boolean:
						info.SetOriginalValue(index, _ViewIndexes.IndexOf(index) - _ZoomOffset, e.GetValueAsBoolean(info.Name));
						break;
					case BaseType.String:
						info.SetOriginalValue(index, _ViewIndexes.IndexOf(index) - _ZoomOffset, e.GetValue(info.Name));
						break;
				}
			}
		} catch {
		}
	}
	#endregion

	#region Serialization

	bool IPersistence.Persistable => Persistable;
	[Browsable(false)]
	protected virtual bool Persistable => true;

	object? IPersistence.GetPersistenceData()
	{
		return GetPersistenceData();
	}
	protected virtual object? GetPersistenceData()
	{
		// Enum settings are stored as integers, and the range falls back to the default range URI
		// when no range is set.
		StoreData data = new() {
			Name = GetType().Name,
			Properties = {
				new PropertyItem("Options", BaseType.Numeric, Convert.ToInt32(_Options)),
				new PropertyItem("ChartType", BaseType.Numeric, Convert.ToInt32(_ChartType)),
				new PropertyItem("ChartTheme", BaseType.Numeric, Convert.ToInt32(_ChartTheme)),
				new PropertyItem("ChartPalette", BaseType.Numeric, Convert.ToInt32(_ChartPalette)),
				new PropertyItem("ViewMode", BaseType.Numeric, Convert.ToInt32(_ViewMode)),
				new PropertyItem("GridPlacement", BaseType.Numeric, Convert.ToInt32(_GridPlacement)),
				new PropertyItem("RangeUri", BaseType.String, _Range != null ? _Range.GetUri() : RangeUri.GetDefault())
			}
		};
		// BaseType and ModelUri are written only when a model is selected and loaded; without
		// ModelUri, SetPersistenceData restores the options and stops.
		if (_SelUri != null && _StructuredSeries != null) {
			data.Properties.Add(new PropertyItem("BaseType", _StructuredSeries.BaseType, Convert.ToInt32(_StructuredSeries.BaseType)));
			data.Properties.Add(new PropertyItem("ModelUri", BaseType.String, _SelUri.GetUri()));
		}
		// Starts at 1, so the first entry of _ColumnList is never written; each node is keyed by
		// column name, which SetPersistenceData matches against the loaded columns.
		for (int i = 1; i < _ColumnList.Count; i++) {
			ColumnInfo info = (ColumnInfo)_ColumnList[i];
			if (info.IsClientFormula) {
				continue; // don't serialize formulas
			}

			NodeItem node = new(info.Name, (object?)null) {
				ChildItems = {
					new NodeItem("BaseType", BaseType.Numeric, Convert.ToInt32(info.BaseType)),
					new NodeItem("ResultType", BaseType.Numeric, Convert.ToInt32(info.ResultType)),
					new NodeItem("Color", BaseType.Numeric, info.Color.ToArgb()),
					new NodeItem("DisplayIndex", BaseType.Numeric, info.DisplayIndex),
					new NodeItem("Width", BaseType.Numeric, info.Width),
					new NodeItem("Type", BaseType.Numeric, Convert.ToInt32(info.ChartType)),
					new NodeItem("Settings") { ChildItems = DataCharts.GetSettings(info.Series) }
				}
			};
			data.Nodes.Add(node);
		}
		return data;
	}
	void IPersistence.SetPersistenceData(object? data)
	{
		SetPersistenceData(data);
	}
	protected virtual void SetPersistenceData(object? data)
	{
		if (data is not StoreData info) {
			return;
		}
		// Existing state is cleared first, so a later failure to load the structure leaves an
		// empty chart with only the restored options.
		ClearAll();
		// Each setting is optional; a missing key keeps whatever value ClearAll left.
		if (info.Properties.Contains("Options")) {
			Options = (DataChartOption)info.Properties.GetValueAsInteger("Options");
		}
		if (info.Properties.Contains("ChartType")) {
			ChartType = (ChartType)info.Properties.GetValueAsInteger("ChartType");
		}
		if (info.Properties.Contains("ChartTheme")) {
			ChartTheme = (ChartTheme)info.Properties.GetValueAsInteger("ChartTheme");
		}
		if (info.Properties.Contains("ChartPalette")) {
			ChartPalette = (ChartPalette)info.Properties.GetValueAsInteger("ChartPalette");
		}
		if (info.Properties.Contains("ViewMode")) {
			ViewMode = (DataChartViewMode)info.Properties.GetValueAsInteger("ViewMode");
		}
		if (info.Properties.Contains("GridPlacement")) {
			GridPlacement = (DataGridPlacement)info.Properties.GetValueAsInteger("GridPlacement");
		}
		if (!info.Properties.Contains("ModelUri")) {
			return;
		}
		ModelUri uri = new(info.Properties.GetValue("ModelUri", true));
		string rangeUri = info.Properties.GetValue("RangeUri", true);
		// A missing or empty range is replaced by the default range before the structure is
		// loaded.
		if (string.IsNullOrEmpty(rangeUri)) {
			rangeUri = RangeUri.GetDefault();
		}
		// Column settings can only be applied after the structure has loaded, because they are
		// looked up by name in the rebuilt _ColumnList.
		if (!LoadStructure(uri, new RangeUri(rangeUri, RangeUri.GetKind(rangeUri)), true)) {
			return;
		}
		// Nodes with no children, or naming a column that is not loaded, are skipped.
		foreach (NodeItem item in info.Nodes.Where(ch => ch.HasChildren && _ColumnList.Contains(ch.Name))) {
			ColumnInfo column = (ColumnInfo)_ColumnList[item.Name];
			// Color, chart type and series settings apply only to columns that have a chart; width
			// applies to every matched column.
			if (column.HasChart) {
				column.Color = Color.FromArgb(item.ChildItems.GetValueAsInteger("Color"));
				column.SetChartType((ChartType)item.ChildItems.GetValueAsInteger("Type"), _Options);
				DataCharts.SetSettings(column.Series, item.ChildItems.Find("Settings")?.ChildItems);
			}
			column.Width = item.ChildItems.GetValueAsInteger("Width");
			// A stored DisplayIndex is used only when it passes the range check against 0 and the
			// column count minus one.
			if (item.ChildItems.GetValueAsInteger("DisplayIndex").IsBetween(0, _ColumnList.Count - 1)) {
				column.DisplayIndex = item.ChildItems.GetValueAsInteger("DisplayIndex");
			}
		}
	}

	#endregion

	#region Indexes & Sorting

	/// <summary>
	/// Rebuilds _ViewIndexes from nothing: grid rows and zoom offset are reset, and the list holds
	/// positions into the index arrays, not their values.
	/// </summary>
	private void ArrangeIndexes()
	{
		using (new WaitCursor()) {
			PerformBeginUpdate();
			DataGrid.RowCount = 0;
			_ZoomOffset = 0;
			_ViewIndexes = new List<int>();
			List<ColumnInfo> list = new(_ColumnList.Count);
			// Status columns are gathered only while statuses are shown; an empty list turns off
			// status filtering below.
			if (_Statuses.ShowStatuses && _ColumnList.Count > 0) {
				for (int i = 0; i < _ColumnList.Count; i++) {
					ColumnInfo info = (ColumnInfo)_ColumnList[i];
					if (info.HasStatuses) {
						list.Add(info);
					}
				}
			}
			// Each index type has four loops: the status filter applies only when status columns
			// exist and the status filter is not all-true, the range filter only when the dates or
			// rows info is not all-true, and every row must also pass PerformDataRowIndexAction.
			if (_IndexType == BaseType.DateTime) {
				if (list.Count > 0 && _Statuses.ShowStatuses && !_Statuses.TrueForAll()) {
					if (_DatesInfo!.TrueForAll()) {
						for (int i = 0; i < _DateIndexes.Length; i++) {
							if (IsStatusSet(list, i) && PerformDataRowIndexAction(i)) {
								_ViewIndexes.Add(i);
							}
						}
					} else {
						for (int i = 0; i < _DateIndexes.Length; i++) {
							if (_DatesInfo.IsIndexSet(_DateIndexes[i]) && IsStatusSet(list, i) && PerformDataRowIndexAction(i)) {
								_ViewIndexes.Add(i);
							}
						}
					}
				} else {
					if (_DatesInfo!.TrueForAll()) {
						for (int i = 0; i < _DateIndexes.Length; i++) {
							if (PerformDataRowIndexAction(i)) {
								_ViewIndexes.Add(i);
							}
						}
					} else {
						for (int i = 0; i < _DateIndexes.Length; i++) {
							if (_DatesInfo.IsIndexSet(_DateIndexes[i]) && PerformDataRowIndexAction(i)) {
								_ViewIndexes.Add(i);
							}
						}
					}
				}
			} else {
				if (list.Count > 0 && _Statuses.ShowStatuses && !_Statuses.TrueForAll()) {
					if (_RowsInfo!.TrueForAll()) {
						for (int i = 0; i < _RowIndexes.Length; i++) {
							if (IsStatusSet(list, i) && PerformDataRowIndexAction(i)) {
								_ViewIndexes.Add(i);
							}
						}
					} else {
						for (int i = 0; i < _RowIndexes.Length; i++) {
							if (_RowsInfo.IsIndexSet(_RowIndexes[i]) && IsStatusSet(list, i) && PerformDataRowIndexAction(i)) {
								_ViewIndexes.Add(i);
							}
						}
					}
				} else {
					if (_RowsInfo!.TrueForAll()) {
						for (int i = 0; i < _RowIndexes.Length; i++) {
							if (PerformDataRowIndexAction(i)) {
								_ViewIndexes.Add(i);
							}
						}
					} else {
						for (int i = 0; i < _RowIndexes.Length; i++) {
							if (_RowsInfo.IsIndexSet(_RowIndexes[i]) && PerformDataRowIndexAction(i)) {
								_ViewIndexes.Add(i);
							}
						}
					}
				}
			}
			// Rows are gathered in ascending position order, so descending order is a single
			// reversal at the end.
			if (_SortOrder == SortOrder.Descending) {
				_ViewIndexes.Reverse();
			}
			PerformEndUpdate();
		}
	}
	private bool IsStatusSet(IEnumerable<ColumnInfo> list, int index)
	{
		// A row passes when at least one status column's status at that position passes the status
		// filter.
		return list.Any(info => _Statuses.IsStatusSet(info.Statuses[index]));
	}
	/// <summary>
	/// Replaces _ViewIndexes with every position ordered by the column's numeric value, ignoring
	/// the filters ArrangeIndexes applied; data [3, 1, 2] gives [1, 2, 0], or [0, 2, 1] when
	/// descending. A null column or no numeric data leaves the view unchanged.
	/// </summary>
	private void SortOptionStrikes(ColumnInfo? info)
	{
		double[]? data = info?.NumericColumn?.Data;
		if (data == null) {
			return;
		}
		List<int> indexes;
		// OrderBy keeps equal values in position order; the descending reversal then flips ties as
		// well.
		indexes = data.Select((x, i) => new { Index = i, Value = x }).OrderBy(x => x.Value).Select(x => x.Index).ToList();
		if (_SortOrder == SortOrder.Descending) {
			indexes.Reverse();
		}
		_ViewIndexes = indexes;
		DataGrid.Refresh();
	}
	/// <summary>
	/// Reverses the current view order instead of sorting it again, so two calls restore the
	/// original order; an empty view is left alone.
	/// </summary>
	private void SortIndexes()
	{
		if (_ViewIndexes.Count == 0) {
			return;
		}
		using (new WaitCursor()) {
			_ViewIndexes.Reverse();
			DataGrid.Update();
			DataGrid.Refresh();
			RedrawChart();
		}
	}
	#endregion
}
