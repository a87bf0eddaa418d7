/*
 * Implements the chart control's command handlers, its live-update subscriptions and the state it
 * persists. Commands such as save, refresh, copy, paste, chart type, theme, labels and rotation
 * act on whichever curve, contract or shape is shown, as chosen by the view kind. For live updates
 * the control keeps a list of subscriptions. It registers itself with the parent form when the
 * first subscription is added and deregisters when the list empties. Incoming notifications are
 * parsed from JSON and passed to the curve sync. Explicit interface members forward to protected
 * overloads, and persistence writes options, uris, selected dates and per-column state into a
 * store object.
 */
namespace ObteTo.Gcb.Extensibility;

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Ixbetia.WinACL;

using TeeChart = Steema.TeeChart;

public partial class CurveDataChart : UserControl, IDataChartExt, IPersistence, ISubscriber
{
    #region Methods

    /// <summary>
    /// Frees the designer components when disposing; the base dispose sits in the finally block so
    /// it runs even if freeing the components throws.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Only product views with unsaved edits are written back. Single contract data is tried before
    /// a contract data series, so when both are set only the single contract is saved.
    /// </summary>
    void Save()
    {
        if (_ViewKind != ViewKind.Products || !Changed)
        {
            return;
        }

        using (new WaitCursor())
        {
            if (_ContractData != null)
            {
                var data = _ContractData;
                // On success the changed flag is cleared and the grid repainted, and the method
                // returns early so the error dialog below is skipped.
                if (GcbAPI.UpdateContractData(ref data))
                {
                    Changed = false;
                    DataGrid.Refresh();

                    return;
                }
            }
            else if (_ContractDataSeries != null)
            {
                var data = _ContractDataSeries;
                if (GcbAPI.UpdateContractDataSeries(ref data))
                {
                    Changed = false;
                    DataGrid.Refresh();

                    return;
                }
            }

        }

        // Reached when the update failed or neither contract data nor a series is loaded; a dialog
        // appears only if the API recorded an exception.
        if (GcbAPI.HasException)
        {
            TaskDialog.Show("Save Data", ResModule.LoadResString(296, "contract data", _Product.Uri), GcbAPI.Exception);
        }
    }

    void RefreshData()
    {
        // The busy flag stops re-entry while a refresh is running; it is reset even if drawing
        // throws.
        if (ReportMode || _IsBusy)
        {
            return;
        }

        _IsBusy = true;
        try
        {
            // Only the first view curve is redrawn, and its uri is read before the chart is
            // cleared.
            if (_ViewCurves.Count > 0)
            {
                var uri = _ViewCurves[0].Uri;

                ClearAll();

                AddCurve(uri);
            }
            else if (_ViewKind == ViewKind.Products)
            {
                if (_ContractData != null)
                {
                    DrawContractDataChart(_ContractData.OnDate);
                }
                else if (_Product != null)
                {
                    // With no index dates loaded, DateTime.MinValue is passed as the date.
                    AddContractData(_Product, _Indexes.Length > 0 ? _Indexes.First() : DateTime.MinValue);
                }
            }
            else if (_ViewKind == ViewKind.Shapes)
            {
                DrawShapeDataChart(DatePkr.SelectedValue);
            }
        }
        finally
        {
            _IsBusy = false;
        }
    }

    void ReloadData()
    {
        if (ReportMode || _IsBusy)
        {
            return;
        }

        _IsBusy = true;

        _IsBusy = false;
    }

    /// <summary>
    /// Requires at least one entry in the curves list, since the first curve is indexed without a
    /// check.
    /// </summary>
    void ShowConversions()
    {
        var curve = _Curves[0];
        if (Manager.ShowConversions(curve) != DialogResult.OK)
        {
            return;
        }

        // The curve picked in the conversions dialog replaces everything on the chart; a null
        // result falls through to the warning when the API holds an exception.
        curve = GcbAPI.GetCurve(Manager.SelConversionUri.GetUri());
        if (curve != null)
        {
            ClearAll();

            AddCurve(curve);

            return;
        }

        if (GcbAPI.HasException)
        {
            TaskDialog.Show("Conversions", ResModule.LoadResString(112),
                GcbAPI.Exception.GetFormattedMessage(), TaskDialogIcon.Warning);
        }
    }

    void ShowProperties()
    {
        if (_ViewCurves.Count > 0)
        {
            Manager.ShowProperties(_ViewCurves[0]);
        }
    }

    void ShowProcessLog()
    {
        WaitCursor.Show();

        string contents;
        if (_ViewKind == ViewKind.Shapes)
        {
            // A missing picker date falls back to the shape's own date. The request uri keeps
            // fragments 0 and 2 of the shape uri and puts that date, formatted as day-month-year,
            // between them.
            var onDate = DatePkr.SelectedValue.IsMissing() ? _ShapeInfo.OnDate : DatePkr.SelectedValue;
            var uri = UriBase.GetUri("shape", UriBase.GetFragment(_ShapeInfo.Uri, 0), onDate.ToString("dd-MM-yyyy"), UriBase.GetFragment(_ShapeInfo.Uri, 2));

            contents = GcbAPI.GetShapeProcessLog(uri);
        }
        else if (String.IsNullOrEmpty(_ViewCurves[0].ProcessLog))
        {
            // A process log already cached on the curve is used; otherwise it is built from the
            // curve's audit.
            contents = CurveAudit.GetProcessLog(GcbAPI.GetCurveAudit(_ViewCurves[0].Uri));
        }
        else
        {
            contents = _ViewCurves[0].ProcessLog;
        }

        var process_log = ErrorListView.GetProcessLog(contents);
        // An API exception is raised to listeners, but the dialog is still shown with whatever log
        // was parsed.
        if (GcbAPI.HasException)
        {
            RaiseOnException(this, GcbAPI.Exception);
        }

        Dialogs.Title = "Process Log";
        Dialogs.ShowErrorList(process_log);
        // The title is cleared again so later dialogs do not inherit it.
        Dialogs.Title = null;
    }

    void Export()
    {
        Dialogs.ShowExportToFile(DataGrid);
    }

    void PasteUris()
    {
        // Curve uris take priority; shape uris are pasted only when the clipboard holds no curve
        // uris, so the two kinds are never mixed.
        if (ClipboardManager.ContainsUris(UriBase.IsCurveUri))
        {
            AddCurves(ClipboardManager.GetUris(UriBase.IsCurveUri));
        }
        else if (ClipboardManager.ContainsUris(UriBase.IsShapeUri))
        {
            AddCurves(ClipboardManager.GetUris(UriBase.IsShapeUri));
        }
    }

    void CopyUris()
    {
        if (_ViewKind == ViewKind.Curves && (_ViewCurves?.Count ?? 0) > 0)
        {
            ClipboardManager.SetUri(_ViewCurves[0].Uri);
        }
        else if (_ViewKind == ViewKind.Products)
        {
            // Falls back to the contract code when no product is set; if both are null, null is
            // passed on.
            ClipboardManager.SetUri(_Product?.Uri ?? _ContractData?.Code);
        }
        else if (_ViewKind == ViewKind.Shapes && _ShapeInfo != null)
        {
            ClipboardManager.SetUri(_ShapeInfo.Uri);
        }
    }

    /// <summary>
    /// Only the first series is recoloured. Command 1416 asks the user through the colour dialog,
    /// and 34999 converts the supplied Win32 colour value. Any other id changes nothing but still
    /// repaints.
    /// </summary>
    void SetSeriesColor(int cmdId, int color)
    {
        if (_SeriesList.Count == 0)
        {
            return;
        }

        if (cmdId == 1416)
        {
            if (Dialogs.ShowSelectColor() == DialogResult.OK)
            {
                _SeriesList[0].Color = Dialogs.Color;
            }
        }
        else if (cmdId == 34999)
        {
            _SeriesList[0].Color = ColorTranslator.FromWin32(color);
        }

        DataChart.Invalidate();
    }

    void SetChartType(ChartType type)
    {
        // When the last chart click hit a series, only that series is retyped. Otherwise the type
        // becomes the default and is applied to every series.
        if (_HitOrigin == DataChartViewMode.Chart && _ChartHitInfo.Part == TeeChart.ChartClickedPartStyle.Series && _ChartHitInfo.ASeries != null)
        {
            var series = _ChartHitInfo.ASeries;
            // The series is passed by ref because the helper may replace it, so the result is
            // stored back into the hit info.
            DataCharts.SetChartType(ref series, type, _Options);
            _ChartHitInfo.ASeries = series;

            DataChart.Invalidate();
        }
        else
        {
            _ChartType = type;

            SetChartType();
        }

        // The hit state is reset so the next command does not act on the old click.
        _ChartHitPoint = Point.Empty;
        _ChartHitInfo = new TeeChart.ChartClickedPart();
    }

    void SetChartType()
    {
        if (_SeriesList.Count < 1)
        {
            return;
        }

        using (new WaitCursor())
        {
            DataChart.Zoom.HistorySteps.Clear();
            DataChart.Zoom.Undo();

            for (var index = 0; index < _SeriesList.Count; index++)
            {
                var series = _SeriesList[index];
                // The possibly replaced series is written back into the same slot so the list
                // keeps referring to the series on the chart.
                DataCharts.SetChartType(ref series, _ChartType, _Options);
                _SeriesList[index] = series;
            }

            DataChart.Invalidate();
        }
    }

    void SetChartTheme()
    {
        DataCharts.SetChartTheme(DataChart, _ChartTheme);
        // The palette is taken from the new theme, so choosing a theme overrides any palette
        // chosen earlier.
        _ChartPalette = DataCharts.GetPalette(_ChartTheme);

        DataGrid.Refresh();
    }

    void SetChartPalette()
    {
        DataCharts.SetChartPalette(DataChart, _ChartPalette);

        DataGrid.Refresh();
    }

    void ToggleLabels()
    {
        var shown = ShowLabels;

        // Mark visibility follows the current label setting for every series in the list.
        foreach (TeeChart.Styles.Series series in _SeriesList)
        {
            series.Marks.Visible = shown;
        }
    }

    void ToggleLegends()
    {
        DataChart.Legend.Visible = ShowLegends;
    }

    void ToggleRotate()
    {
        // The rotate tool is added only if none exists and removed only if one does, so repeated
        // toggles never add a second tool or remove one twice.
        if (AllowRotate && _RotateTool == null)
        {
            _Options |= DataChartOption.Rotate;
            _RotateTool = new TeeChart.Tools.Rotate();

            DataChart.Tools.Add(_RotateTool);
        }
        else if (!AllowRotate && _RotateTool != null)
        {
            DataChart.Tools.Remove(_RotateTool);
            _RotateTool.Dispose();
            _RotateTool = null;

            DataChart.Zoom.HistorySteps.Clear();
            DataChart.Zoom.Undo();

            DataChart.Aspect.Rotation = 345;
        }
    }

    void ToggleView3D()
    {
        // Leaving 3D view also turns rotation off.
        if (!View3D)
        {
            AllowRotate = false;
        }

        DataChart.Aspect.View3D = View3D;
    }


    void ToggleLiveUpdates()
    {
        if (!SupportsLiveUpdates)
        {
            return;
        }

        // Subscriptions are dropped unless live updates are on and exactly one curve is shown that
        // has a forward curve with tenors.
        if (!LiveUpdates || _ViewCurves == null || _ViewCurves.Count != 1 || !_ViewCurves[0].HasForwardCurve || !_ViewCurves[0].ForwardCurve.HasTenors)
        {
            UnsubscribeAll();
        }
        else
        {
            var curveUri = new CurveUri(_ViewCurves[0].Uri);
            // Dated copies never get live updates.
            if (curveUri.IsDatedCopy)
            {
                UnsubscribeAll();

                return;
            }

            var uri = "notificationevent://CURVE." + PolicyControl.CompanyId?.ToUpper() + "." + curveUri.Category + "." + curveUri.Code;

            // Already subscribed to this topic: nothing changes. Otherwise every old subscription
            // is dropped first, so at most one topic is held.
            if (IsSubscribed(uri))
            {
                return;
            }

            UnsubscribeAll();
            Subscribe(uri);
        }
    }

    protected internal virtual void OnNotification(NotificationEventArgs e)
    {
        try
        {
            // The notification details must be JSON with a "Curve" property. Any parse or sync
            // failure is swallowed by the empty catch, and that notification is ignored.
            var data = JObject.Parse(e.Details);
            var content = data["Curve"].ToString();

            // Unknown members and null values are ignored, and every member error is marked
            // handled, so one bad field does not abort the whole curve.
            var settings = new JsonSerializerSettings
            {
                MissingMemberHandling = MissingMemberHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore,
                Error = (sender, eventArgs) =>
                {
                    eventArgs.ErrorContext.Handled = true;
                },
            };

            var curve = JsonConvert.DeserializeObject<Gcb.API.Curve>(content, settings);

            SyncLiveCurveData(curve);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Each explicit interface member forwards to the protected overload of the same name, so
    /// subclasses and the interface share one implementation.
    /// </summary>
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
        // Returns a new array, so callers may keep it while the list changes.
        return _Subscriptions.ToArray();
    }

    bool ISubscriber.HasSubscribed
    {
        get { return HasSubscribed; }
    }

    protected internal bool HasSubscribed
    {
        get { return _Subscriptions.Count > 0; }
    }

    bool ISubscriber.Subscribe(string uri)
    {
        return Subscribe(uri);
    }

    protected internal bool Subscribe(string uri)
    {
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
        if (!SupportsLiveUpdates)
        {
            return false;
        }

        // True when the list was empty before this call; only then is the control registered with
        // the parent form.
        var hadSubscription = _Subscriptions.Count == 0;

        // A null result means nothing was subscribed, and neither the form registration nor the
        // message happens.
        var subs = Subscriptions.Subscribe(_Subscriptions, subscriptions);
        if (subs == null)
        {
            return false;
        }

        if (hadSubscription)
        {
            ((ISubscriberExt)ParentForm).Subscribe(this);
        }
        ((ISubscriberExt)ParentForm).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.MultipleSubscription, subs));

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
        // Returns false without touching the form when nothing is subscribed or live updates are
        // unsupported.
        if (!HasSubscribed || !SupportsLiveUpdates)
        {
            return false;
        }

        var subs = Subscriptions.Unsubscribe(_Subscriptions, subscriptions);
        if (subs == null)
        {
            return false;
        }

        // The control is deregistered from the parent form only when the last subscription is
        // removed.
        if (_Subscriptions.Count == 0)
        {
            ((ISubscriberExt)ParentForm).Unsubscribe(this);
        }
        ((ISubscriberExt)ParentForm).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.MultipleUnsubscription, subs));

        return true;
    }

    bool ISubscriber.UnsubscribeAll()
    {
        return UnsubscribeAll();
    }

    protected internal bool UnsubscribeAll()
    {
        if (!HasSubscribed || !SupportsLiveUpdates)
        {
            return false;
        }

        var subs = Subscriptions.UnsubscribeAll(_Subscriptions);
        if (subs == null)
        {
            return false;
        }

        ((ISubscriberExt)ParentForm).Unsubscribe(this);
        ((ISubscriberExt)ParentForm).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.MultipleUnsubscription, subs));

        return true;
    }

    protected internal bool SupportsLiveUpdates
    {
        // Computed on first read and cached, so later changes to preview mode, initialization or
        // the parent form are not picked up. The parent form must implement the subscriber
        // extension for the casts in the subscribe methods.
        get { return (_SupportsLiveUpdates ??= !PreviewMode && Initialized && ParentForm is ISubscriberExt); }
    }

    bool IPersistence.Persistable
    {
        get { return Persistable; }
    }

    [Browsable(false)]
    protected virtual bool Persistable
    {
        // Always true here; subclasses may override it.
        get { return true; }
    }

    object IPersistence.GetPersistenceData()
    {
        return GetPersistenceData();
    }

    protected virtual object GetPersistenceData()
    {
        // The store entry is named after the runtime type, so a subclass saves under its own name.
        var data = new StoreData
        {
            Name = GetType().Name,
        };

        // Enum settings are stored as their integer values.
        data.Properties.Add(new PropertyItem("Options", BaseType.Numeric, Convert.ToInt32(_Options)));
        data.Properties.Add(new PropertyItem("ChartType", BaseType.Numeric, Convert.ToInt32(_ChartType)));
        data.Properties.Add(new PropertyItem("SurfaceType", BaseType.Numeric, Convert.ToInt32(_SurfaceType)));
        data.Properties.Add(new PropertyItem("ChartTheme", BaseType.Numeric, Convert.ToInt32(_ChartTheme)));
        data.Properties.Add(new PropertyItem("ChartPalette", BaseType.Numeric, Convert.ToInt32(_ChartPalette)));
        data.Properties.Add(new PropertyItem("ViewMode", BaseType.Numeric, Convert.ToInt32(_ViewMode)));
        data.Properties.Add(new PropertyItem("GridPlacement", BaseType.Numeric, Convert.ToInt32(_GridPlacement)));

        data.Uris = _OriginalUris;

        // Selected picker dates are saved only when the chart has a behaviour other than None.
        if (Behavior != DataChartBehavior.None)
        {
            data.SetSerialized("SelectedOnDates", new DateCollection(DatePkr.SelectedValues), typeof(DateCollection));
        }

        var items = new NodeItems();

        // One node per column key holds its colour as ARGB, width, display index, visibility,
        // chart type and series settings. A column with no series object passes null for the
        // settings source.
        foreach (DictionaryEntry entry in DataCharts.GetColumnStateInfos(_ColumnList))
        {
            var columnInfo = (DataCharts.ColumnStateInfo)entry.Value;

            var item = new NodeItem { Name = entry.Key.ToString() };
            item.ChildItems.Add(new NodeItem("Color", BaseType.Numeric, columnInfo.Color.ToArgb()));
            item.ChildItems.Add(new NodeItem("Width", BaseType.Numeric, columnInfo.Width));
            item.ChildItems.Add(new NodeItem("DisplayIndex", BaseType.Numeric, columnInfo.DisplayIndex));
            item.ChildItems.Add(new NodeItem("Visible", BaseType.Boolean, columnInfo.Visible));
            item.ChildItems.Add(new NodeItem("Type", BaseType.Numeric, Convert.ToInt32(columnInfo.ChartType)));
            item.ChildItems.Add(new NodeItem("Settings") { ChildItems = DataCharts.GetSettings(columnInfo.Column?.Series) });

            items.Add(item);
        }

        data.SetSerialized("StateInfos", items, typeof(NodeItems));

        return data;
    }

    void IPersistence.SetPersistenceData(object data)
    {
        SetPersistenceData(data);
    }

    #endregion
}
