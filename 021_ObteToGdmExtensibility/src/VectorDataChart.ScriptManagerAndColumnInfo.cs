/*
 * Keeps a catalog of action scripts saved as XML text files in a store, and defines a grid column
 * that wraps one typed data vector and mirrors numeric edits into a chart series. The script
 * manager opens its store in its constructor, registers an import/export handler for it and loads
 * every readable file. Editing and deleting work only after Initialize has received the IDE host.
 * Edits go through the host's script editor, whose callback rejects names that would overwrite
 * another stored file. The column keeps the vector chosen by its base type, and commits, reverts
 * and change checks all go through that same vector.
 */
using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using Steema.TeeChart;
using Ixbetia.WinACL;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
    public partial class VectorDataChart
    {
        #region ActionScriptManager

        internal partial class ActionScriptManager : ActionScripts<ActionScript>
        {
            #region ActionScriptImportExportHandler

            /// <summary>
            /// Describes the script store to the import/export system: the type it serves, its
            /// display name, icons, the key, item and list names used for entries, and a wildcard
            /// uri that covers every script in the store.
            /// </summary>
            private class ActionScriptImportExportHandler : ImportExportStoreHandler
            {
                #region Public Member Functions

                public ActionScriptImportExportHandler(StoreBase store) : base(store)
                {
                }

                #endregion

                #region Public Properties

                public override Type Type => typeof(ActionScriptManager);

                public override string Name => "VectorActionScript";

                public override string DisplayName => "Vector ActionScripts";

                public override int ListIcon => 1215;

                public override int ItemIcon => 1216;

                public override string KeyName => "name";

                public override string ItemName => "vectoractionscript";

                public override string ListName => "vectoractionscripts";

                public override string Uri => "actionscript://vector/*";

                #endregion

                #region Public Member Functions

                /// <summary>
                /// Only the first fragment is used and any others are ignored. Callers must pass at
                /// least one fragment, because an empty array makes the index throw
                /// IndexOutOfRangeException.
                /// </summary>
                public override string GetUri(params string[] fragments)
                {
                    return UriBase.GetUri("actionscript", "vector", fragments[0]);
                }

                #endregion
            }

            #endregion

            #region Private Member Functions

            /// <summary>
            /// Runs as the editor's callback and acts only on the Initialize action, where WParam
            /// carries the script being saved. When an existing script is edited (_Name set),
            /// keeping the same name in any casing passes, and so does a new name with no file
            /// behind it. A new script passes only if no file has its name. Otherwise a message is
            /// shown and the action is cancelled. For example, renaming "Alpha" to "alpha" passes,
            /// while renaming it to "Beta" when a Beta file exists is cancelled.
            /// </summary>
            private void Script_OnAction(object sender, DialogActionEventArgs e)
            {
                if (e.Action != DialogAction.Initialize) return;
                var name = ((ScriptBase)e.WParam).Name;
                if (!string.IsNullOrEmpty(_Name))
                {
                    if (string.Compare(_Name, name, StringComparison.OrdinalIgnoreCase) == 0 || !_Store.FileExists(name)) return;
                }
                else if (!_Store.FileExists(name)) return;

                TaskDialog.Show(ResModule.LoadResString(243, name), TaskDialogIcon.Info, TaskDialogButton.OK);
                e.Cancel = true;
            }

            /// <summary>
            /// Returns the first script whose name matches without regard to case, or null when
            /// none does.
            /// </summary>
            private ActionScript Find(string name)
            {
                return Enumerable.FirstOrDefault(this, ax => string.Compare(ax.Name, name, StringComparison.OrdinalIgnoreCase) == 0);
            }

            /// <summary>
            /// Looks the script up by case-insensitive name before removing it, so the caller's
            /// casing does not have to match the stored one.
            /// </summary>
            private void Remove(string name)
            {
                base.Remove(Find(name));
            }

            #endregion

            #region Public Member Functions

            /// <summary>
            /// Does nothing until Initialize has run and the store grants access. _Name is set
            /// before the editor opens, because the callback compares it with the name being saved.
            /// The title and callback are set on the shared Tools object for this editor session
            /// only.
            /// </summary>
            public void EditAction(string name, IWin32Window owner)
            {
                if (!_Initialized || !HasAccess) return;
                _Name = name;
                _IdeApp.Tools.Title = "ActionScript Editor";
                _IdeApp.Tools.Callback = Script_OnAction;
                if (_IdeApp.Tools.ShowScriptEditor(ScriptEditorContext.CreateNew(), Find(name), owner, false) != DialogResult.OK) return;
                // Processes pending window messages after the editor closes and before the wait
                // cursor is shown.
                Application.DoEvents();
                using (new WaitCursor())
                {
                    // The script is looked up again under the name it had before the edit. The
                    // edited copy is then copied into that existing instance, so the collection
                    // entry is updated in place rather than replaced.
                    var actionScript = Find(name);
                    var copy = _IdeApp.Tools.SelScript;
                    var oldName = actionScript.Name;
                    actionScript.CopyFrom(copy);
                    // The script is saved under its new name. If the write fails, the method stops
                    // before deleting the old file, resetting the assembly or raising the event.
                    if (!_Store.WriteText(actionScript.Name, actionScript.ToXml())) return;
                    // On a rename the file under the old name is deleted once the new one is
                    // written.
                    if (string.Compare(oldName, actionScript.Name, StringComparison.OrdinalIgnoreCase) != 0) _Store.DeleteFile(oldName);
                    // Clears the assembly loaded for this script, since its content has just
                    // changed.
                    actionScript.ResetAssembly();
                    // The event carries the updated script together with the name it had before
                    // the edit, so listeners can match it even after a rename.
                    RaiseOnActionScript(new ActionScriptEventArgs<ActionScript>(actionScript, name, ExecutionMethod.Updated));
                }
            }

            /// <summary>
            /// Asks for confirmation first and stops on anything other than Yes. The script leaves
            /// the collection only if the store reports that its file was deleted. No event is
            /// raised here.
            /// </summary>
            public void DeleteAction(string name)
            {
                if (!_Initialized || !HasAccess || TaskDialog.Show(ResModule.LoadResString(244, name), TaskDialogIcon.Question,
                    TaskDialogButton.Yes | TaskDialogButton.No) != TaskDialogButton.Yes) return;
                Application.DoEvents();
                using (new WaitCursor())
                {
                    if (_Store.DeleteFile(name))
                    {
                        Remove(name);
                    }
                }
            }

            /// <summary>
            /// _IsBusy stops a nested call from starting a second rebuild while one runs. Each
            /// stored file is parsed and its assembly loaded. A file that fails at any step is
            /// skipped silently, so one bad file does not stop the others. For example, three files
            /// with one malformed give a catalog of two. The group policy is checked here as well
            /// as in the constructor.
            /// </summary>
            public void RebuildActions()
            {
                if (GroupPolicies.DisableActionScripts || _IsBusy) return;
                _IsBusy = true;
                using (new WaitCursor())
                {
                    // When the store is not accessible or holds no files, the current collection
                    // is left untouched and no Cataloged event is raised.
                    if (_Store.HasAccess && _Store.HasFiles)
                    {
                        var list = new List<ActionScript>(10);
                        foreach (var name in _Store.GetFileNames())
                        {
                            try
                            {
                                var actionScript = new ActionScript();
                                actionScript.FromXml(_Store.ReadText(name));
                                actionScript.LoadAssembly();
                                list.Add(actionScript);
                            }
                            catch
                            {
                            }
                        }

                        // The collection is cleared only after all reads have finished, so it is
                        // never half-filled while files are being loaded.
                        InnerList.Clear();
                        InnerList.AddRange(list);
                        RaiseOnActionScript(new ActionScriptEventArgs<ActionScript>(ExecutionMethod.Cataloged));
                    }
                }

                _IsBusy = false;
            }

            /// <summary>
            /// Works once: later calls are ignored, and a null host leaves the manager
            /// uninitialized, so EditAction and DeleteAction stay inactive until a non-null host is
            /// passed.
            /// </summary>
            public void Initialize(IdeAppExt ideApp)
            {
                if (_Initialized || ideApp == null) return;
                _IdeApp = ideApp;
                _Initialized = true;
            }

            #endregion

            #region Public Properties

            public bool HasAccess => _Store.HasAccess;

            #endregion

            #region Constructors

            public ActionScriptManager()
            {
                // The store location is the application acronym followed by a fixed folder name.
                _Store = new StoreBase($"{AppInfo.Acronym}\\VectorActionScripts");
                // A new handler for this store is registered each time a manager is constructed.
                ImportExportHandler.AddHandler(new ActionScriptImportExportHandler(_Store));
                if (!GroupPolicies.DisableActionScripts) RebuildActions();
            }

            #endregion
        }

        #endregion

        #region ColumnInfo

        /// <summary>
        /// A grid column backed by one typed vector. Only the field that matches the vector passed
        /// to the constructor is assigned; the other vector fields stay null. The same object is
        /// also kept as _RevertibleValues, which drives commit, revert and change checks.
        /// </summary>
        internal class ColumnInfo : DataChartsExt.ColumnBaseExt
        {
            #region Private Fields

            private NumericVector _NumericVector;
            private StringVector _StringVector;
            private DateVector _DateVector;
            private BooleanVector _BooleanVector;
            private IRevertibleValues _RevertibleValues;
            private string _ToolTipText;
            /// <summary>
            /// Copied from the vector when it is assigned, and not updated afterwards.
            /// </summary>
            private int _Size;

            #endregion

            #region Public Member Functions

            /// <summary>
            /// Works through the arrays in parallel: value i goes to data index i, and view index i
            /// is its chart point, or -1 when that row is not shown. The loop runs to the shorter
            /// of dataIndexes and values, so viewIndexes must be at least that long. Each value is
            /// unboxed to the column's exact type, so a boxed int in a numeric column throws
            /// InvalidCastException. Only numeric columns update the series.
            /// </summary>
            public override void SetValues(int[] dataIndexes, int[] viewIndexes, object[] values)
            {
                var hasCharted = HasCharted;
                // BeginUpdate and EndUpdate batch the point changes so the chart does not repaint
                // once for each value.
                if (hasCharted) { Series.BeginUpdate(); }
                switch (BaseType)
                {
                    case BaseType.Numeric:

                        for (var i = 0; i < dataIndexes.Length && i < values.Length; i++)
                        {
                            _NumericVector[dataIndexes[i]] = (double)values[i];
                            if (hasCharted && viewIndexes[i] > -1)
                            {
                                // Equals is used because double.NaN.Equals(double.NaN) is true,
                                // whereas NaN == NaN is false. A NaN value becomes a null point
                                // instead of being plotted.
                                if (!_NumericVector[dataIndexes[i]].Equals(double.NaN))
                                {
                                    Series[viewIndexes[i]].Y = _NumericVector[dataIndexes[i]];
                                }
                                else
                                {
                                    Series.SetNull(viewIndexes[i]);
                                }
                            }
                        }

                        break;
                    case BaseType.String:

                        for (var i = 0; i < dataIndexes.Length && i < values.Length; i++)
                        {
                            _StringVector[dataIndexes[i]] = (string)values[i];
                        }

                        break;
                    case BaseType.DateTime:

                        for (var i = 0; i < dataIndexes.Length && i < values.Length; i++)
                        {
                            _DateVector[dataIndexes[i]] = (DateTime)values[i];
                        }

                        break;
                    case BaseType.Boolean:

                        for (var i = 0; i < dataIndexes.Length && i < values.Length; i++)
                        {
                            _BooleanVector[dataIndexes[i]] = (bool)values[i];
                        }
                        break;
                }

                if (hasCharted) { Series.EndUpdate(); }
                // The change state and the redraw are applied once for the whole batch, after all
                // values are written.
                SetChanged(Changed);
                Redraw();
            }

            /// <summary>
            /// Sets original values rather than current ones. Every visible row has its grid cell
            /// invalidated even when no chart exists, and every data index, shown or hidden, is
            /// added to the live indexes. Numeric columns also update the chart point, using the
            /// same NaN-to-null rule as SetValues.
            /// </summary>
            public override void SetOriginalValues(int[] dataIndexes, int[] viewIndexes, object[] values)
            {
                var hasCharted = HasCharted;
                if (hasCharted) { Series.BeginUpdate(); }
                switch (BaseType)
                {
                    case BaseType.Numeric:

                        for (var i = 0; i < dataIndexes.Length && i < values.Length; i++)
                        {
                            _NumericVector.SetOriginalValue(dataIndexes[i], (double)values[i]);
                            if (viewIndexes[i] > -1)
                            {
                                InvalidateCell(Index, viewIndexes[i]);
                            if (hasCharted)
                            {
                            if (!_NumericVector[dataIndexes[i]].Equals(double.NaN))
                            {
                                 Series[viewIndexes[i]].Y = _NumericVector[dataIndexes[i]];
                            }
                            else
                            {
                                Series.SetNull(viewIndexes[i]);
                            }
                            }
                            }
                            AddLiveIndex(dataIndexes[i]);
                        }

                        break;
                    case BaseType.String:

                        for (var i = 0; i < dataIndexes.Length && i < values.Length; i++)
                        {
                            _StringVector.SetOriginalValue(dataIndexes[i], (string)values[i]);
                            if (viewIndexes[i] > -1) InvalidateCell(Index, viewIndexes[i]);
                            AddLiveIndex(dataIndexes[i]);
                        }

                        break;
                    case BaseType.DateTime:

                        for (var i = 0; i < dataIndexes.Length && i < values.Length; i++)
                        {
                            _DateVector.SetOriginalValue(dataIndexes[i], (DateTime)values[i]);
                            if (viewIndexes[i] > -1) InvalidateCell(Index, viewIndexes[i]);
                            AddLiveIndex(dataIndexes[i]);
                        }

                        break;
                    case BaseType.Boolean:

                        for (var i = 0; i < dataIndexes.Length && i < values.Length; i++)
                        {
                            _BooleanVector.SetOriginalValue(dataIndexes[i], (bool)values[i]);
                            if (viewIndexes[i] > -1) InvalidateCell(Index, viewIndexes[i]);
                            AddLiveIndex(dataIndexes[i]);
                        }
                        break;
                }

                if (hasCharted) { Series.EndUpdate(); }
                SetChanged(Changed);
                Redraw();
            }

            /// <summary>
            /// Returns the value boxed as its column type, or null for a base type not listed here.
            /// </summary>
            public override object GetValue(int index)
            {
                switch (BaseType)
                {
                    case BaseType.Numeric:
                        return _NumericVector[index];
                    case BaseType.String:
                        return _StringVector[index];
                    case BaseType.DateTime:
                        return _DateVector[index];
                    case BaseType.Boolean:
                        return _BooleanVector[index];
                    default:
                        return null;
                }
            }

            /// <summary>
            /// Each type uses its own missing-value test; strings are checked by the vector's
            /// IsMissing method. An unlisted base type is never reported as missing.
            /// </summary>
            public override bool IsMissing(int index)
            {
                switch (BaseType)
                {
                    case BaseType.Numeric:
                        return _NumericVector[index].IsMissing();
                    case BaseType.String:
                        return _StringVector.IsMissing(_StringVector[index]);
                    case BaseType.DateTime:
                        return _DateVector[index].IsMissing();
                    case BaseType.Boolean:
                        return _BooleanVector[index].IsMissing();
                    default:
                        return false;
                }
            }

            public override void CommitValues(string reason)
            {
                // The vector's values are committed before the base class records the commit with
                // its reason.
                _RevertibleValues.Commit();
                base.CommitValues(reason);
            }

            public override bool ValuesChanged => _RevertibleValues.Changed;

            public override bool HasValueChanged(int index)
            {
                return _RevertibleValues.HasChanged(index);
            }

            /// <summary>
            /// The old value is cast to the column's type before it is returned as an object.
            /// </summary>
            public override object GetOldValue(int index)
            {
                switch (BaseType)
                {
                    case BaseType.Numeric:
                        return (double)_NumericVector.OldValue(index);
                    case BaseType.String:
                        return (string)_StringVector.OldValue(index);
                    case BaseType.DateTime:
                        return (DateTime)_DateVector.OldValue(index);
                    case BaseType.Boolean:
                        return (bool)_BooleanVector.OldValue(index);
                    default:
                        return null;
                }
            }

            /// <summary>
            /// The change check and old value are read by viewIndex, but the chart point updated is
            /// rowIndex + offset. Only numeric columns touch the series, and it is set from the old
            /// value before the vector is reverted. A NaN old value is plotted as 0, not as a null
            /// point.
            /// </summary>
            public override void RevertValue(int viewIndex, int rowIndex, int offset)
            {
                if (HasCharted)
                {
                    switch (BaseType)
                    {
                        case BaseType.Numeric:
                            if (_NumericVector.HasChanged(viewIndex))
                            {
                                var oldValue = (double)_NumericVector.OldValue(viewIndex);
                                Series[rowIndex + offset].Y = oldValue.Equals(double.NaN) ? 0d : oldValue;
                            }

                            break;
                    }
                }

                _RevertibleValues.Revert(viewIndex);
                Redraw(rowIndex);
                SetChanged(Changed);
            }

            /// <summary>
            /// Every value is reverted first, and the series is then refilled from the reverted
            /// vector. Series point j takes the value at viewIndexes[j], so the list must follow
            /// series order from point 0. For example, viewIndexes [5, 2] sets Series[0].Y to
            /// vector[5] and Series[1].Y to vector[2]. NaN is plotted as 0. The whole grid is then
            /// refreshed.
            /// </summary>
            public override void RevertAllValues(List<int> viewIndexes)
            {
                _RevertibleValues.RevertAll();
                if (HasCharted)
                {
                    switch (BaseType)
                    {
                        case BaseType.Numeric:
                            var j = 0;
                            foreach (var d in viewIndexes.Select(idx => (double)_NumericVector[idx]))
                            {
                                Series[j].Y = d.Equals(double.NaN) ? 0d : d;
                                j++;
                            }
                            break;
                    }
                }

                DataGridView.Refresh();
                SetChanged(Changed);
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// Each of these returns null unless it is the column's active vector type.
            /// </summary>
            public NumericVector NumericVector => _NumericVector;

            public StringVector StringVector => _StringVector;

            public DateVector DateVector => _DateVector;

            public BooleanVector BooleanVector => _BooleanVector;

            public override int Size => _Size;

            public string ToolTipText => _ToolTipText;

            #endregion

            #region Private Member Functions

            /// <summary>
            /// Builds the tooltip text. A static result gives an empty tooltip. Other results list
            /// the uri, description and type. A formula adds its formatted source. Any other result
            /// adds currency, unit and time zone, read from uri parameters for conversions and from
            /// the properties otherwise. For example, currency "C", provider "P" and unit "U" give
            /// "Currency/Unit: C (P)/U", and dropping the provider gives "C/U".
            /// </summary>
            private void InitToolTipText(ModelUri uri)
            {
                var builder = new StringBuilder(512);
                if (ResultType != DataResultType.Static)
                {
                    builder.AppendLine("Uri: " + uri.GetUri(false));
                    builder.AppendLine("Description: " + Properties.GetValue("ModelDescription", true));
                    builder.AppendLine($"Type: {BaseType}");
                    if (ResultType != DataResultType.Formula)
                    {
                        string currency, currencyProvider, unit, timeZone;
                        if (ResultType == DataResultType.Conversion)
                        {
                            currency = uri.GetParameter("Currency");
                            currencyProvider = uri.GetParameter("CurrencyProvider");
                            unit = uri.GetParameter("Unit");
                            timeZone = uri.GetParameter("TimeZone");
                        }
                        else
                        {
                            currency = Properties.GetValue("Currency", true);
                            currencyProvider = Properties.GetValue("CurrencyProvider", true);
                            unit = Properties.GetValue("Unit", true);
                            timeZone = Properties.GetValue("TimeZone", true);
                        }

                        if (!string.IsNullOrEmpty(currency) && !string.IsNullOrEmpty(unit))
                        {
                            builder.AppendLine("Currency/Unit: " + (string.IsNullOrEmpty(currencyProvider) ? currency : $"{currency} ({currencyProvider})") + "/" + unit);
                        }
                        else if (!string.IsNullOrEmpty(currency))
                        {
                            builder.AppendLine("Currency: " + (string.IsNullOrEmpty(currencyProvider) ? currency : $"{currency} ({currencyProvider})"));
                        }
                        else if (!string.IsNullOrEmpty(unit))
                        {
                            builder.AppendLine("Unit: " + unit);
                        }
                        if (!string.IsNullOrEmpty(timeZone))
                        {
                            builder.AppendLine("Time zone: " + timeZone);
                        }
                    }
                    else
                    {
                        builder.AppendLine(DataCharts.FormatFormula(Properties.GetValue("Source", true)));
                    }
                }

                _ToolTipText = builder.ToString();
            }

            /// <summary>
            /// Reads everything from the column's properties, so the properties must be set before
            /// it runs. The column name is the full model uri, and the header is the DisplayName
            /// property if present, otherwise the short uri. Width is fixed at 120. Only numeric
            /// columns get execute or convert attributes. The method finishes by building the
            /// tooltip and clearing the live indexes.
            /// </summary>
            private void Initialize()
            {
                var uri = new ModelUri(Properties.GetValue("ModelUri", true));
                Name = uri.GetUri();
                HeaderText = Properties.Contains("DisplayName") ? Properties.GetValue("DisplayName", true) : uri.GetUri(false);
                SetAttributes(uri);
                Width = 120;
                if (HasChart) Series.Title = GetFriendlyName();
                switch (BaseType)
                {
                    case BaseType.Numeric:
                        ValueType = typeof(double);
                        switch (ResultType)
                        {
                            case DataResultType.Default:
                                // Model data and converted data can take a formula.
                                Attributes |= DataChartAttribute.CanExecute;
                                break;
                            case DataResultType.Conversion:
                                Attributes |= DataChartAttribute.CanExecute;
                                break;
                            case DataResultType.Formula:
                                // Formula columns can take a formula unless the formula is a formula
                                // uri, and a conversion unless they are client formulas.
                                if (!UriBase.IsFormulaUri(Formula))
                                {
                                    Attributes |= DataChartAttribute.CanExecute;
                                }

                                if (!IsClientFormula)
                                {
                                    Attributes |= DataChartAttribute.CanConvert;
                                }
                                break;
                        }
                        break;
                    case BaseType.String:
                        ValueType = typeof(string);
                        break;
                    case BaseType.DateTime:
                        ValueType = typeof(DateTime);
                        break;
                    case BaseType.Boolean:
                        ValueType = typeof(bool);
                        break;
                }
                
                InitToolTipText(uri);
                ClearLiveIndexes();
            }

            #endregion

            #region Public Member Functions

            /// <summary>
            /// Wraps the active vector, or returns an empty instance for an unlisted base type.
            /// </summary>
            public override NormeZa GetNormeZa()
            {
                switch (BaseType)
                {
                    case BaseType.Numeric:
                        return new NormeZa(_NumericVector);
                    case BaseType.String:
                        return new NormeZa(_StringVector);
                    case BaseType.DateTime:
                        return new NormeZa(_DateVector);
                    case BaseType.Boolean:
                        return new NormeZa(_BooleanVector);
                    default:
                        return new NormeZa();
                }
            }

            /// <summary>
            /// Swaps in the vector that matches data.BaseType, making it revertible and taking its
            /// size. Vector fields of the other types keep what they held before. Statuses are then
            /// replaced and Initialize runs again, which resets the header, attributes, tooltip and
            /// live indexes.
            /// </summary>
            public void Reinitialize(NormeZa data)
            {
                switch (data.BaseType)
                {
                    case BaseType.Numeric:
                        SetProperties(data.NumericVector);
                        _NumericVector = data.NumericVector;
                        _NumericVector.Revertible = true;
                        _RevertibleValues = _NumericVector;
                        _Size = _NumericVector.Size;
                        break;
                    case BaseType.String:
                        SetProperties(data.StringVector);
                        _StringVector = data.StringVector;
                        _StringVector.Revertible = true;
                        _RevertibleValues = _StringVector;
                        _Size = _StringVector.Size;
                        break;
                    case BaseType.DateTime:
                        SetProperties(data.DateVector);
                        _DateVector = data.DateVector;
                        _DateVector.Revertible = true;
                        _RevertibleValues = _DateVector;
                        _Size = _DateVector.Size;
                        break;
                    case BaseType.Boolean:
                        SetProperties(data.BooleanVector);
                        _BooleanVector = data.BooleanVector;
                        _BooleanVector.Revertible = true;
                        _RevertibleValues = _BooleanVector;
                        _Size = _BooleanVector.Size;
                        break;
                }
                
                InitializeStatuses(data.Statuses, data.StatusInfos);
                Initialize();
            }

            #endregion

            #region Constructors

            /// <summary>
            /// The four constructors follow one pattern: the base class receives the vector's base
            /// type, the vector and the series. The vector is made revertible and stored with its
            /// size. Statuses are set up before Initialize runs.
            /// </summary>
            public ColumnInfo(NumericVector data, NumericSeries statuses, StringSeries statusInfos, Steema.TeeChart.Styles.Series series) : base(data.BaseType, data, series)
            {
                _NumericVector = data;
                _NumericVector.Revertible = true;
                _RevertibleValues = _NumericVector;
                _Size = _NumericVector.Size;
                InitializeStatuses(statuses, statusInfos);
                Initialize();
            }

            public ColumnInfo(StringVector data, NumericSeries statuses, StringSeries statusInfos, Steema.TeeChart.Styles.Series series) : base(data.BaseType, data, series)
            {
                _StringVector = data;
                _StringVector.Revertible = true;
                _RevertibleValues = _StringVector;
                _Size = _StringVector.Size;
                InitializeStatuses(statuses, statusInfos);
                Initialize();
            }

            public ColumnInfo(DateVector data, NumericSeries statuses, StringSeries statusInfos, Steema.TeeChart.Styles.Series series) : base(data.BaseType, data, series)
            {
                _DateVector = data;
                _DateVector.Revertible = true;
                _RevertibleValues = _DateVector;
                _Size = _DateVector.Size;
                InitializeStatuses(statuses, statusInfos);
                Initialize();
            }

            public ColumnInfo(BooleanVector data, NumericSeries statuses, StringSeries statusInfos, Steema.TeeChart.Styles.Series series) : base(data.BaseType, data, series)
            {
                _BooleanVector = data;
                _BooleanVector.Revertible = true;
                _RevertibleValues = _BooleanVector;
                _Size = _BooleanVector.Size;
                InitializeStatuses(statuses, statusInfos);
                Initialize();
            }

            #endregion
        }

        #endregion
    }
}
