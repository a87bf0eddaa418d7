/*
 * Connects a grid-based structure chart to user action scripts and loads structured model data
 * into it. The row and paint handlers build a DataRowInfo from the data columns and pass event
 * args to each enabled, selected action until one cancels or suppresses. Script instances in
 * _Actions are kept in step with the bands in blActions, offset by one because a "New Action" band
 * is added first. Model loading filters, checks read access and validates URIs, picks a range from
 * the structure definition, fetches the data and ends in AddModel(StructuredSeries). That method
 * sets the index arrays, range and format, then redraws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;
using Ixbetia.WinACL;

// ReSharper disable ConditionIsAlwaysTrueOrFalse

namespace ObteTo.Gdm.Extensibility
{
    public partial class StructureDataChart : IAppExt
    {
        #region Events Raising, Data and Indexes

        /// <summary>
        /// Decides whether a view row is kept. With one column or fewer, or with no enabled and
        /// selected action, it returns true, so the row is kept. Otherwise it returns false only
        /// when an action sets Skip on the shared args. The row is keyed by the date or the numeric
        /// index at viewIndex, depending on _IndexType.
        /// </summary>
        private bool PerformDataRowIndexAction(in int viewIndex)
        {
            if (_ColumnList.Count <= 1) return true;
            if (!HasEnforcedActions()) return true;

            // Column 0 is left out. Each data column gets a cell with row -1, the view index and a
            // new blank style, so actions see the row's shape rather than painted styles.
            var coll = new List<DataCellInfo>();
            for (var c = 1; c < _ColumnList.Count; c++)
            {
                var arCell = (ColumnInfo) _ColumnList[c];
                coll.Add(new DataCellInfo(this, -1, viewIndex, arCell,
                    new DataGridViewCellStyle()));
            }

            var e = _IndexType == BaseType.DateTime ? new DataRowEventArgs(
                new DataRowInfo(this, _DateIndexes[viewIndex], coll.AsReadOnly())) : new DataRowEventArgs(
                new DataRowInfo(this, _RowIndexes[viewIndex], coll.AsReadOnly()));

            // Where is evaluated lazily, so Suppress is checked again before each next action.
            // Once one action sets Suppress, the rest are filtered out. Cancel stops the loop at
            // once.
            foreach (var ax in _Actions.Where(ax => !ax.Disabled && ax.Selected && !e.Suppress))
            {
                ax.InvokeOnDataRowIndex(e);
                if (e.Cancel) break;
            }

            return !e.Skip;
        }

        /// <summary>
        /// Runs the same action pass for one data cell being painted. The painted cell carries the
        /// grid's own e.CellStyle, while the row's other cells get new blank styles. The index
        /// value at viewIndex is also passed as the first argument.
        /// </summary>
        private void PerformDataCellPaintAction(in ColumnInfo column, in DataGridViewCellPaintingEventArgs e,
            in int viewIndex)
        {
            if (_ColumnList.Count <= 1) return;
            if (!HasEnforcedActions()) return;

            var coll = new List<DataCellInfo>();
            for (var c = 1; c < _ColumnList.Count; c++)
            {
                var arCell = (ColumnInfo) _ColumnList[c];
                coll.Add(new DataCellInfo(this, -1, viewIndex, arCell,
                    new DataGridViewCellStyle()));
            }

            var paintArgs = _IndexType == BaseType.DateTime
                ? new DataCellPaintEventArgs(_DateIndexes[viewIndex],
                    new DataRowInfo(this, _DateIndexes[viewIndex], coll.AsReadOnly()),
                    new DataCellInfo(this, -1, viewIndex, column, e.CellStyle))
                : new DataCellPaintEventArgs(_RowIndexes[viewIndex],
                    new DataRowInfo(this, _RowIndexes[viewIndex], coll.AsReadOnly()),
                    new DataCellInfo(this, -1, viewIndex, column, e.CellStyle));
            // Cancel returns at once. Suppress filters out the remaining actions through the lazy
            // Where.
            foreach (var ax in _Actions.Where(ax => !ax.Disabled && ax.Selected && !paintArgs.Suppress))
            {
                ax.InvokeOnDataCellPaint(paintArgs);
                if (paintArgs.Cancel) return;
            }
        }

        /// <summary>
        /// Paint hook for the index cell. The args pair the row info with an IndexCellInfo that
        /// holds the row's date or numeric index and the grid's CellStyle for that cell.
        /// </summary>
        private void PerformIndexCellPaintAction(in DataGridViewCellPaintingEventArgs e, in int viewIndex)
        {
            if (_ColumnList.Count <= 1) return;
            if (!HasEnforcedActions()) return;

            var coll = new List<DataCellInfo>();
            for (var c = 1; c < _ColumnList.Count; c++)
            {
                var arCell = (ColumnInfo) _ColumnList[c];
                coll.Add(new DataCellInfo(this, -1, viewIndex, arCell,
                    new DataGridViewCellStyle()));
            }

            var paintArgs = _IndexType == BaseType.DateTime
                ? new IndexCellPaintEventArgs(new DataRowInfo(this, _DateIndexes[viewIndex], coll.AsReadOnly()),
                    new IndexCellInfo(this, _DateIndexes[viewIndex], e.CellStyle))
                : new IndexCellPaintEventArgs(new DataRowInfo(this, _RowIndexes[viewIndex], coll.AsReadOnly()),
                    new IndexCellInfo(this, _RowIndexes[viewIndex], e.CellStyle));

            foreach (var ax in _Actions.Where(ax => !ax.Disabled && ax.Selected && !paintArgs.Suppress))
            {
                ax.InvokeOnIndexCellPaint(paintArgs);
                if (paintArgs.Cancel) return;
            }
        }

        /// <summary>
        /// Runs one clicked action, whether or not it is Selected. The action gets the whole table:
        /// all date or row indexes, the data columns and _ViewIndexes, plus the current range URI.
        /// The grid is refreshed only when the action marks the event Handled.
        /// </summary>
        private void PerformClickAction(in ActionInstance action)
        {
            if (action == null || action.Disabled) return;

            // Capacity is Count, but only Count-1 columns are added because column 0 is skipped.
            var columns = new List<ColumnInfo>(_ColumnList.Count);
            for (var c = 1; c < _ColumnList.Count; c++)
            {
                columns.Add((ColumnInfo) _ColumnList[c]);
            }

            var e = _IndexType == BaseType.DateTime ? new DataTableEventArgs(
                new DataTableInfo(this, _DateIndexes, columns.ToArray(), _ViewIndexes), _Range.GetUri(true)) :
                new DataTableEventArgs(new DataTableInfo(this, _RowIndexes, columns.ToArray(), _ViewIndexes),
                    _Range.GetUri(true));

            action.InvokeOnClick(e);
            if (e.Handled) DataGrid.Refresh();
        }

        /// <summary>
        /// Begin and end update notices go to every action that is not disabled, selected or not,
        /// unlike the per-row hooks.
        /// </summary>
        private void PerformBeginUpdate()
        {
            _Actions.Where(ax => !ax.Disabled).ForEach(ax => ax.InvokeOnBeginUpdate());
        }

        private void PerformEndUpdate()
        {
            _Actions.Where(ax => !ax.Disabled).ForEach(ax => ax.InvokeOnEndUpdate());
        }

        /// <summary>
        /// Redraws only when InvokeOnConfigure returns true and the action is toggleable and
        /// currently selected. Any other change waits for the next draw.
        /// </summary>
        private void PerformConfigure(in ActionInstance action)
        {
            if (!action.InvokeOnConfigure()) return;
            if (action.Toggleable && action.Selected) DrawDataChart();
        }

        /// <summary>
        /// Gate used by every per-row hook. True only when at least one action is both enabled and
        /// selected.
        /// </summary>
        private bool HasEnforcedActions()
        {
            return _Actions.Count > 0 && _Actions.Any(ax => !ax.Disabled && ax.Selected);
        }

        /// <summary>
        /// Clears selection both on the instances and in the band list, so the two stay consistent.
        /// </summary>
        private void ResetActions()
        {
            _Actions.ForEach(ax => ax.Selected = false);
            blActions.DeselectAll();
        }

        #endregion

        #region Actions, Band List and Action Scripts

        /// <summary>
        /// Does nothing while policy disables scripts or before the shared manager has been created
        /// through ActionScripts. DoEvents lets pending UI messages run before the rebuild.
        /// </summary>
        internal static void RefreshActionScripts()
        {
            if (GroupPolicies.DisableActionScripts || _ActionScripts == null) return;
            // refresh will rebuild all actions and will be reflected on DataChart if already created or initialized
            Application.DoEvents();
            _ActionScripts.RebuildActions();
        }

        /// <summary>
        /// Static and created lazily on first access, so every chart shares one manager.
        /// </summary>
        internal static ActionScriptManager ActionScripts =>
            _ActionScripts ?? (_ActionScripts = new ActionScriptManager());

        /// <summary>
        /// Keeps _Actions and blActions in step with script manager events. Indexes into _Actions
        /// are the band index minus one, because band 0 is the "New Action" band added by
        /// SyncActions. For example, with band keys "608", "A", "B", the action for "B" is
        /// _Actions[1].
        /// </summary>
        private void ActionManager_OnActionScript(object sender, ActionScriptEventArgs<ActionScript> e)
        {
            switch (e.Method)
            {
                case ExecutionMethod.Created:
                {
                    // Merge from ActionScript to an instance
                    var script = e.Action;
                    var instance = script.CreateInstance(IdeApp);

                    // Create item for the bandlist
                    var band = blActions.Add(script.Name, script.Name);
                    _Actions.Add(instance);
                    SetActionInfo(band, script, instance);
                    break;
                }
                case ExecutionMethod.Updated:
                {
                    // Update script of the selected item in the bandlist
                    var script = e.Action;
                    // The band is found by the key passed in e.Data, not by script.Name. Its key
                    // is then reset to script.Name, so a renamed script keeps its band.
                    var band = blActions.FindByKey((string) e.Data!);

                    // Check if code have changed then merge changes to running instance
                    if (script.CodeChanged)
                    {
                        // create new instance
                        var instance = script.CreateInstance(IdeApp);

                        // Update instance
                        var index = blActions.IndexOfKey((string) e.Data!) - 1;
                        // The old instance is replaced in place, so its position still matches its
                        // band.
                        _Actions[index] = instance;
                        SetActionInfo(band, script, instance);
                    }

                    // Update bandlist
                    band!.Key = script.Name;
                    band.Text = script.Name;
                    band.ToolTipText = script.Description;
                    DataGrid.Refresh();
                    break;
                }
                case ExecutionMethod.Deleted:
                {
                    // Remove instance in collection
                    var index = blActions.IndexOfKey(e.Action.Name) - 1;
                    // The instance is removed before its band. Removing the band first would
                    // change the index that IndexOfKey returns.
                    _Actions.RemoveAt(index);

                    // Remove band in BandList
                    blActions.RemoveByKey(e.Action.Name);
                    DataGrid.Refresh();
                    break;
                }
                // A catalog event rebuilds both lists from scratch.
                case ExecutionMethod.Cataloged:
                    SyncActions();
                    DataGrid.Refresh();
                    break;
            }
        }

        /// <summary>
        /// Sets a band's look from its script and instance. Clickable actions become command links
        /// with an icon; others get the default state and no image. The error view below is applied
        /// only when the instance has the Disabled option and the script has an exception.
        /// </summary>
        private void SetActionInfo(in BandList.BandInfo band, in ActionScript script, in ActionInstance action)
        {
            band.Selected = false;
            band.ToolTipText = script.Description;
            if (action.Options.HasFlag(ActionOption.Clickable))
            {
                band.State = BandList.BandState.CommandLink;
                band.Image = GlobalResources.LoadGlbResImage(1512, new Size(11, 11));
            }
            else
            {
                band.State = BandList.BandState.Default;
                band.Image = null;
            }

            if (!action.Options.HasFlag(ActionOption.Disabled) || !script.HasException) return;
            // The band then shows the exception message as its tooltip and uses an error icon in
            // place of the clickable look.
            band.CommandLink = false;
            band.Special = false;
            band.DisplayLabel = true;
            band.ToolTipText = script.Exception?.Message;
            band.Image = GlobalResources.LoadGlbResImage(1762, new Size(11, 11));
        }

        /// <summary>
        /// Rebuilds both lists. The "New Action" band is always added first at index 0. Script
        /// bands are added only when the chart is initialized and the manager grants access.
        /// Otherwise only that band stays, and the list is disabled when there is no access.
        /// </summary>
        private void SyncActions()
        {
            // Clear band and collection
            _Actions.Clear();
            blActions.Clear();

            // Add band for creating a new action
            var band = blActions.Add("608", "New Action",
                GlobalResources.LoadGlbResImage(500, new Size(11, 11)), BandList.BandState.CommandLink);
            band.ToolTipText = "Click to create new Action";
            band.Tag = 608;

            // Only load actions when initialized and accessible
            blActions.Enabled = ActionScripts.HasAccess;
            if (!Initialized || !ActionScripts.HasAccess) return;

            // Merge from ActionScript to an instance
            foreach (var script in ActionScripts)
            {
                // Each script gets a fresh instance, added in catalog order right after its band,
                // which keeps the offset of one.
                var instance = script.CreateInstance(IdeApp);

                // Add band
                var nband = blActions.Add(script.Name, script.Name);
                _Actions.Add(instance);
                SetActionInfo(nband, script, instance);
            }
        }

        #endregion

        #region DataChart, Models and IDataChartExt

        /// <summary>
        /// The public overloads all end in the private AddModels(StringCollection, bool).
        /// Validation defaults to true.
        /// </summary>
        public bool AddModel(string uri)
        {
            return AddModel(uri, true);
        }

        public bool AddModel(ModelUri uri)
        {
            return AddModel(uri, true);
        }

        public bool AddModel(string uri, bool validate)
        {
            return AddModel(new ModelUri(uri), validate);
        }

        /// <summary>
        /// A single URI is wrapped in a one-item array.
        /// </summary>
        public bool AddModel(ModelUri uri, bool validate)
        {
            return AddModels(new[] {uri.GetUri()}, validate);
        }

        // ReSharper disable once InconsistentNaming
        public bool AddModels(IEnumerable<string> uris)
        {
            return AddModels(uris, true);
        }

        // ReSharper disable once InconsistentNaming
        public bool AddModels(IEnumerable<string> uris, bool validate)
        {
            return AddModels(new StringCollection(uris), validate);
        }

        /// <summary>
        /// Loading pipeline. It keeps syntactically valid, distinct URIs, drops model URIs the
        /// policy cannot read, and optionally validates against the API. Only the first URI that
        /// remains is loaded. Every dropped URI is recorded with its reason and reported at the
        /// end, except when model info cannot be read, which returns early.
        /// </summary>
        private bool AddModels(StringCollection uris, bool validate)
        {
            var failed = new List<KeyValuePair<SkippedReason, string>>();
            var loaded = false;

            using (new WaitCursor())
            {
                // Get only valid uris first and remove duplicates
                uris = new StringCollection(ModelUri.GetValidUris(uris));
                uris.RemoveDuplicates();

                // Get only valid models that can be read
                if (uris.Count > 0)
                    for (var i = 0; i < uris.Count; i++)
                        if (UriBase.IsModelUri(uris[i]) && !PolicyControl.CanRead(ModelUri.GetModelUri(uris[i])))
                        {
                            failed.Add(SkippedUrisEventArgs.NewKeyValue(SkippedReason.ModelReadAccess, uris[i]));
                            // i-- keeps the index on the item that shifted into the removed slot.
                            // Without it the next URI would be skipped.
                            uris.RemoveAt(i--);
                        }

                // Validate if requested

                if (validate && uris.Count > 0)
                {
                    // ReSharper disable once InconsistentNaming
                    var vuris = new StringCollection(ModelUri.GetValidUris(API.ValidateUris(uris,
                        this.VersionInfo.IsGreaterThanEqualTo("4.4.4")
                            ? ValidationCriteriaOption.ModelUris
                            : ValidationCriteriaOption.None)));
                    uris.Clear(); // ReSharper disable once InconsistentNaming
                    foreach (var uri in vuris)
                    {
                        var type = (BaseType) UriBase.GetParameterAsInteger(uri, "BaseType");
                        var base2 = new ModelUri(uri);
                        base2.ClearParameters();

                        if (type.IsStructure())
                            uris.Add(base2.Uri);
                        else failed.Add(SkippedUrisEventArgs.NewKeyValue(SkippedReason.UnsupportedURI, uri));
                    }

                    // Clearing parameters can make different URIs equal, so duplicates are removed
                    // again and read access is checked again on the bare URIs.
                    uris.RemoveDuplicates();

                    // Get only valid models that can be read
                    if (uris.Count > 0)
                        for (var i = 0; i < uris.Count; i++)
                            if (!PolicyControl.CanRead(ModelUri.GetModelUri(uris[i])))
                            {
                                failed.Add(SkippedUrisEventArgs.NewKeyValue(SkippedReason.ModelReadAccess, uris[i]));
                                uris.RemoveAt(i--);
                            }
                }

                // Start adding

                if (uris.Count > 0)
                {
                    var first = new ModelUri(uris[0]); // collection adding
                    // True when no model is loaded or the first URI differs from the current one.
                    // Adding the loaded model again does nothing and returns false.
                    if (_Uri == null || _Uri != null && !_Uri.Equals(first.GetUri()))
                    {
                        var oinfo = this.API.GetModelInfo(first.GetModelUri());
                        if (oinfo == null)
                        {
                            if (this.API.HasException) RaiseOnException(this, this.API.Exception);
                            return false;
                        }

                        // With no template or definition for the URI's profile, the type stays
                        // None and an empty RangeUri is used. A definition makes it Vector, or
                        // Series when any column is a Measure.
                        var template = this.Types.Templates.FindChild(oinfo.TemplateId);
                        var type = BaseTypeAttribute.None;
                        var definition =
                            template?.GetStructureDefinition(first.Profile); // If we have a profile we must comply
                        if (definition != null)
                        {
                            type = BaseTypeAttribute.Vector;
                            if (definition.Columns.Any(sc => sc.ColumnType == StructureColumnType.Measure))
                                type = BaseTypeAttribute.Series;
                        }

                        switch (type)
                        {
                            case BaseTypeAttribute.Series:
                                // Series and vector ranges come from stored settings, each tagged
                                // with its RangeKind.
                                loaded = LoadStructure(first,
                                    new RangeUri(SettingsManager.GetValueAsString("StructureSeriesRangeUri"),
                                        RangeKind.Series));
                                break;
                            case BaseTypeAttribute.Vector:
                                loaded = LoadStructure(first,
                                    new RangeUri(SettingsManager.GetValueAsString("StructureVectorRangeUri"),
                                        RangeKind.Vector));
                                break;
                            default:
                                loaded = LoadStructure(first, new RangeUri());
                                break;
                        }
                    }
                }

                // Raised even when nothing failed, and it carries whether the load succeeded.
                RaiseOnSkippedUris(this, new SkippedUrisEventArgs(failed, true, loaded));
            }

            return loaded;
        }

        /// <summary>
        /// Replaces the loaded series. The URI, definition and both index arrays are taken from it.
        /// Date indexes win: with dates present, the range runs from the first to the last date in
        /// the series' time zone, and the format is the date-time one if the dates are intraday.
        /// With only row indexes, the range runs from the first to the last row index. If both
        /// arrays are empty, _IndexType and _Range keep their previous values.
        /// </summary>
        public bool AddModel(StructuredSeries structuredSeries)
        {
            // A null or invalid series returns false and raises any pending API exception.
            if (structuredSeries == null || !structuredSeries.IsValid())
            {
                if (this.API.HasException) RaiseOnException(this, this.API.Exception);
                return false;
            }

            _StructuredSeries = structuredSeries;
            _Uri = new ModelUri(_StructuredSeries.ModelUri);
            _SelUri = _Uri;

            _Definition = _StructuredSeries.Definition;

            _DateIndexes = _StructuredSeries.GetDateIndexes();
            _RowIndexes = _StructuredSeries.GetRowIndexes();

            if (_DateIndexes.Length != 0)
            {
                _IndexType = BaseType.DateTime;
                _Range = new RangeUri(FrequencyMethod.Default, ScaleMethod.None, _DateIndexes[0],
                    _DateIndexes[_DateIndexes.Length - 1], _StructuredSeries.TimeZone);
                _IndexFormat = CoreExtensions.IsIntraday(_DateIndexes) ? DateTimeFormat : DateFormat;
            }
            else if (_RowIndexes.Length != 0)
            {
                _IndexType = BaseType.Numeric;
                _Range = new RangeUri(_RowIndexes[0], _RowIndexes[_RowIndexes.Length - 1]);
            }

            SetRange();
            InitToolTipText();
            DrawDataChart();
            return true;
        }

        /// <summary>
        /// Fetches data for a model URI and range. In silent mode the chart is cleared before the
        /// result is checked, so a failed fetch still leaves it empty. In non-silent mode it is
        /// cleared only on success. Callers in this partial all use silent mode.
        /// </summary>
        private bool LoadStructure(ModelUri uri, RangeUri range, in bool silent = true)
        {
            var sour = API.GetNormeZa(uri.GetUri(), range.GetOriginalUri());
            
            if (silent) ClearAll();
            
            if (sour != null)
            {
                if (!silent) ClearAll();
                // The requested URIs are stored in the series properties before AddModel reads
                // ModelUri back from them.
                sour.StructuredSeries.Properties.SetValue(nameof(ModelUri), uri.GetUri());
                sour.StructuredSeries.Properties.SetValue("RequestedRangeUri", range.GetOriginalUri());
                return AddModel(sour.StructuredSeries);
            }

            // A failure without an API exception returns false with no report. Otherwise it is
            // raised as an event when silent, or shown in a dialog.
            if (!this.API.HasException) return false;
            if (silent)
                RaiseOnException(this, API.Exception);
            else
                TaskDialog.Show("Structures", ResModule.LoadResString(286),
                    API.Exception!.GetFormattedMessage(),
                    TaskDialogIcon.Error, TaskDialogButton.Close);
            return false;
        }

        public bool AddModel(NormeZa normeZa)
        {
            if (normeZa == null) return false;
            return AddModels(new[] {normeZa});
        }

        public bool AddModels(IEnumerable<NormeZa> normeZas)
        {
            return AddModels(new NormeZas(normeZas));
        }

        /// <summary>
        /// Structures are preferred over options. Select is lazy and FirstOrDefault stops at the
        /// first match, so only one series is added. The result is false when nothing matches.
        /// </summary>
        private bool AddModels(in NormeZas normeZas)
        {
            if (normeZas == null) return false;

            if (DataExtensions.HasValidStructures(normeZas))
            {
                return normeZas.Where(gd =>
                        gd.BaseType == BaseType.Structure && !gd.HasException && gd.StructuredSeries.IsValid())
                    .Select(gd => AddModel(gd.StructuredSeries)).FirstOrDefault();
            }

            if (DataExtensions.HasValidOptions(normeZas))
            {
                return normeZas.Where(gd =>
                        gd.BaseType == BaseType.Option && !gd.HasException && gd.StructuredSeries.IsValid())
                    .Select(gd => AddModel(gd.StructuredSeries)).FirstOrDefault();
            }

            return false;
        }

        /// <summary>
        /// Yields at most one item, a NormeZa around a clone of the current series. It yields
        /// nothing when no series is loaded.
        /// </summary>
        public IEnumerable<NormeZa> GetNormeZas()
        {
            if (_StructuredSeries != null) yield return new NormeZa(_StructuredSeries.Clone());
        }

        /// <summary>
        /// Both filtered overloads narrow that sequence through the matching extension method.
        /// </summary>
        public IEnumerable<NormeZa> GetNormeZas(BaseType baseType)
        {
            return GetNormeZas().GetNormeZas(baseType);
        }

        public IEnumerable<NormeZa> GetNormeZas(BaseTypeAttribute attributes)
        {
            return GetNormeZas().GetNormeZas(attributes);
        }

        #endregion
    }
}
