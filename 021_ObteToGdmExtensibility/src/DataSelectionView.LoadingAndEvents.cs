/*
 * Loads model addresses into this selection view and handles its toolbar, address box, template
 * combo and report events. ValidateUris translates the addresses, filters them by read permission
 * and validates them, loads any unseen ones through LoadUris or LoadCompleteUris, expands curve
 * entries into one address per on-date, and records the results in _Models as model, profile and
 * version entries. The loaders split large inputs into batches validated on parallel tasks tied to
 * _CancelSource. Abort cancels that source, and CancelExecThread detaches and disposes the
 * background worker. SetCtlsState locks the toolbar while a load runs, keeping enabled states in
 * each item's Tag so they can be restored afterwards.
 */
using AxXtremeReportControl;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Security;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using Microsoft.Win32;
using ObteToTypes = ObteTo.Gdm.Types;
using Ctrls = ObteTo.Gdm.Controls;
using XtremeReportControl;
using Task = System.Threading.Tasks.Task;
using TaskStatus = System.Threading.Tasks.TaskStatus;

namespace ObteTo.Gdm.Extensibility
{
    public partial class DataSelectionView : UserControl
    {
        #region Methods

        /// <summary>
        /// Tears down the current load. RaiseLoadEnd fires only when a token source exists, that
        /// is, only while a load is in progress, so listeners get one end notice per load. The
        /// token is dropped here, not cancelled; Abort cancels it before this runs.
        /// </summary>
        private void CancelExecThread()
        {
            if (_CancelSource != null)
            {
                _CancelSource = null;
                RaiseLoadEnd(this, EventArgs.Empty);
            }
            if (ExecThread != null)
            {
                // Handlers are detached before Dispose so the disposed worker cannot call back
                // into this view.
                ExecThread.DoWork -= ExecThread_DoWork;
                ExecThread.RunWorkerCompleted -= ExecThread_RunWorkerCompleted;
                ExecThread.Dispose();
                ExecThread = null;
            }
            // The flags are reset last, so once this returns the view reports idle and not aborted
            // and is ready for a new load.
            Aborted = false;
            IsBusy = false;
        }
        public void Abort()
        {
            Abort(true);
        }
        /// <summary>
        /// With cancel false, as the Stop button uses it, only the token is signalled and the
        /// status changed, and the worker is left in place. With cancel true the worker is also
        /// torn down through CancelExecThread. DoEvents lets the "Canceling..." text repaint and
        /// pending messages run before teardown.
        /// </summary>
        private void Abort(bool cancel)
        {
            Aborted = true;
            tbStatus.Text = "Canceling...";
            // The null check covers a call made while no load is running, when there is no token
            // source.
            _CancelSource?.Cancel();
            Application.DoEvents();
            if (!cancel)
            {
                return;
            }
            CancelExecThread();
            Application.DoEvents();
        }
        /// <summary>
        /// False locks the toolbar for a load and true restores it, so the false call must come
        /// first. Restoring touches only items whose Tag holds a bool, and that bool was stored
        /// when the toolbar was locked. Example: an enabled button gets Tag = true and Enabled =
        /// false; on restore it gets Enabled = true and Tag = null, so a second restore changes
        /// nothing. Stop and the status label are excluded because they are the controls shown
        /// during a load.
        /// </summary>
        private void SetCtlsState(bool state)
        {
            if (state)
            {
                foreach (var item in from ToolStripItem item in tsDataCmds.Items
                                     where item.Tag is bool
                                         && item.Visible
                                         && !item.Equals(tbStop)
                                         && !item.Equals(tbStatus)
                                         && !(item is ToolStripLabel)
                                         && !(item is ToolStripSeparator)
                                     select item)
                {
                    item.Enabled = (bool)item.Tag;
                    item.Tag = null;
                }
                UriTextBox1.Enabled = true;
                tbStatus.Visible = false;
                // Resets the text so the next load shows "Loading..." even if Abort had changed it
                // to "Canceling...".
                tbStatus.Text = "Loading...";
                tbStop.Visible = false;
            }
            else
            {
                // Hidden items, labels and separators are skipped, so their state is neither
                // stored nor restored.
                foreach (var item in from ToolStripItem item in tsDataCmds.Items
                                     where item.Visible
                                         && !item.Equals(tbStop)
                                         && !item.Equals(tbStatus)
                                         && !(item is ToolStripLabel)
                                         && !(item is ToolStripSeparator)
                                     select item)
                {
                    item.Tag = item.Enabled;
                    item.Enabled = false;
                }
                UriTextBox1.Enabled = false;
                tbStatus.Visible = true;
                tbStop.Visible = true;
            }
        }

        public bool IsBusy
        {
            get { return _IsBusy; }
            protected set { _IsBusy = value; }
        }

        public bool Aborted
        {
            get { return _Aborted; }
            protected set { _Aborted = value; }
        }

        /// <summary>
        /// Replaces the caller's list, passed by ref, with its filtered form, and returns true only
        /// when new addresses were loaded into _Models. New means valid and not itself a key of
        /// _Models, whose keys are normalized model addresses.
        /// </summary>
        private bool ValidateUris(ref StringCollection uris)
        {
            var _bLoaded = false;

            uris = new StringCollection(_IdeApp.PolicyControl.FilterUris(ModelUri.GetValidUris(_IdeApp.API.TranslateUris(uris)), Permission.Read));

            var newItems = uris.Where(uri => ModelUri.IsValidUri(uri) && !_Models.ContainsKey(uri)).ToArray();

            if (newItems.Length > 0)
            {
                //validate and load the complete template uris
                var list = AllowSelectTemplates ?
                    new StringCollection(LoadUris(newItems, ValidationCriteriaOption.CompleteUris)) :
                    LoadCompleteUris(newItems, ValidationCriteriaOption.ModelUris | (ShowDatedVersions ? ValidationCriteriaOption.DatedVersions : ValidationCriteriaOption.None));

                //handle reference curves
                list = HandleReferenceCurves(list);

                Logger.StartTimer("DataSelectionView.ValidateUris");
                try
                {
                    // Each loaded address is filed under its normalized model address, and the
                    // first one seen creates the entry. An address with a query after the model
                    // part that carries TemplateId is the model's info entry: it sets the template
                    // id and default profile and replaces the stored Uri.
                    foreach (var uri in list)
                    {
                        var _uri = new ModelUri(uri);
                        var uriNormalized = _uri.GetModelUri();

                        if (!_Models.ContainsKey(uriNormalized))
                        {
                            _Models.Add(uriNormalized, new ModelItemInfo { Uri = _uri });
                        }
                        var model = _Models[uriNormalized];

                        if (uri.Contains(uriNormalized + "?") && uri.Contains("TemplateId="))
                        {
                            model.TemplateId = _uri.GetParameterAsInteger("TemplateId");
                            model.DefaultProfile = _uri.GetParameter("DefaultProfile");
                            model.Uri = _uri;
                        }

                        // The first profile seen becomes the default, unless a template info entry
                        // already set one. A profile info entry is recognized by a BaseType
                        // parameter after the profile part.
                        if (_uri.HasProfile)
                        {
                            if (string.IsNullOrEmpty(model.DefaultProfile))
                            {
                                model.DefaultProfile = _uri.Profile;
                            }
                            if (!model.Profiles.ContainsKey(_uri.Profile))
                            {
                                model.Profiles.Add(_uri.Profile, new ProfileItemInfo());
                            }
                            var profile = model.Profiles[_uri.Profile];

                            var uriProfile = _uri.GetProfileUri();

                            if (uri.Contains(uriProfile + "?") && uri.Contains("BaseType="))
                            {
                                profile.DefaultVersion = _uri.GetParameter("DefaultVersion");
                                profile.BaseType = (BaseType)_uri.GetParameterAsInteger("BaseType");
                                profile.Uri = _uri;
                            }

                            // Only addresses with a version are added to the profile's list. When
                            // no DefaultVersion parameter was given, the first version seen
                            // becomes the default.
                            if (_uri.HasVersion)
                            {
                                profile.Uris.Add(_uri);

                                if (string.IsNullOrEmpty(profile.DefaultVersion))
                                {
                                    profile.DefaultVersion = _uri.Version;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends the loop partway. Entries already added stay in _Models,
                    // and the method still reports a load.
                    Logger.Add(ex, "DataSelectionView.ValidateUris");
                }
                Logger.StopTimer("DataSelectionView.ValidateUris", newItems.Length, list.Count);

                _bLoaded = true;
            }

            // Prunes the caller's list. Invalid addresses are dropped. In data mode the model must
            // be known and have at least one profile; otherwise being known is enough. After each
            // RemoveAt, i-- makes the next pass revisit the same index: removing index 2 of 5
            // moves the old index 3 into slot 2, and that slot is checked next.
            var isData = AllowSelectData;
            for (int i = 0; i < uris.Count; i++)
            {
                var uri = new ModelUri(uris[i]);

                if (uri.IsValid)
                {
                    if (isData)
                    {
                        if (!_Models.ContainsKey(uri.GetModelUri()) || _Models[uri.GetModelUri()].Profiles.Count == 0)
                        {
                            uris.RemoveAt(i);
                            i--;
                        }
                    }
                    else
                    {
                        if (!_Models.ContainsKey(uri.GetModelUri()))
                        {
                            uris.RemoveAt(i);
                            i--;
                        }
                    }
                }
                else
                {
                    uris.RemoveAt(i);
                    i--;
                }
            }

            return _bLoaded;
        }

        /// <summary>
        /// Keeps every address in order. After each curve info entry (BaseType equal to Curve, no
        /// on-date) it appends one address per date returned by GetCurveDates. On an exception the
        /// addresses gathered so far are returned.
        /// </summary>
        private StringCollection HandleReferenceCurves(StringCollection uris)
        {
            List<string> fullUris = new List<string>();
            try
            {
                uris.ForEach(uri =>
                {
                    fullUris.Add(uri);

                    ModelUri modelUri = new ModelUri(uri);
                    if (uri.Contains("?") && uri.Contains("BaseType=") && modelUri.GetParameterAsInteger("BaseType") == (int)BaseType.Curve && !modelUri.HasOnDate)
                    {
                        _IdeApp.API.GetCurveDates(uri).ForEach(cd => {

                            // The same ModelUri is reused for each date, and Uri is read right
                            // after OnDate is set, so each appended string carries its own date.
                            modelUri.OnDate = cd.OnDate;
                            fullUris.Add(modelUri.Uri);

                        });
                    }
                });
            }
            catch (Exception ex) 
            {
                Logger.Add(ex, "HandleReferenceCurves");
            }

            return new StringCollection(fullUris);
        }

        /// <summary>
        /// Inputs above MAX_LOAD_SIZE are split into VALIDATE_BATCH_SIZE batches. Each batch is
        /// first validated as complete addresses, and its model info addresses are then validated
        /// in sub-batches on their own tasks. Smaller inputs go through LoadUris.
        /// </summary>
        private StringCollection LoadCompleteUris(string[] uris, ValidationCriteriaOption option)
        {
            Logger.StartTimer("DataSelectionView.LoadCompleteUris");

            List<string> results = new List<string>(1000);
            List<Task<string[]>> tasks = new List<Task<string[]>>(100);
            try
            {
                if (uris.Length > MAX_LOAD_SIZE)
                {
                    var batches = ((IEnumerable<string>)uris).Split(VALIDATE_BATCH_SIZE);

                    tasks.AddRange(
                        batches.SelectMany(batch => Task.Run(() =>
                        {
                            var validTemplates = _IdeApp.API.ValidateUris(batch, ValidationCriteriaOption.CompleteUris).ToArray();
                            if (validTemplates.Length == 0)
                            {
                                // A batch with no valid addresses adds no tasks.
                                return new Task<string[]>[] { };
                            }

                            // Model addresses use a fixed batch size of 30, while curves (loaded
                            // with their on-dates) use ONDATES_BATCH_SIZE. 013 names none of the
                            // other kinds these batches were cut by (version selection rules,
                            // serial test files, model features), so those models go with the rest.
                            var tasksModels = ModelUri.GetModelInfoUris(ModelUri.GetModelUris(validTemplates, BaseTypeAttribute.None).Except(ModelUri.GetModelUris(validTemplates, BaseTypeAttribute.Curve), StringComparer.OrdinalIgnoreCase)).Split(30)
                                .Select(b => Task.Run(() => _IdeApp.API.ValidateUris(b, option).ToArray(), _CancelSource.Token));

                            //Curve On Dates
                            var tasksOnDates = ModelUri.GetModelInfoUris(ModelUri.GetModelUris(validTemplates, BaseTypeAttribute.Curve)).Split(ONDATES_BATCH_SIZE)
                                .Select(b => Task.Run(() => _IdeApp.API.ValidateUris(b, option).ToArray(), _CancelSource.Token));

                            // Curve models are removed from the general set with a
                            // case-insensitive Except, so no model is validated in both groups.
                            // The Select calls are lazy, so the inner tasks start only when
                            // AddRange enumerates them. Reading Result on each outer task blocks,
                            // so the outer batches finish one after another while their inner
                            // tasks run at the same time.
                            return tasksModels.Concat(tasksOnDates);
                        }, _CancelSource.Token).Result)
                    );

                    var tasksArray = tasks.ToArray();
                    // A cancelled token or a faulted task makes WaitAll throw. The catch below
                    // logs it, and the results are then still gathered from the tasks that
                    // finished.
                    Task.WaitAll(tasksArray, _CancelSource.Token);

                }
                else
                {
                    results.AddRange(LoadUris(uris, option));
                }
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "DataSelectionView.LoadCompleteUris");
            }
            // Only tasks that ran to completion contribute, so faulted or cancelled batches are
            // dropped and the result may be partial. On the small-input path the task list is
            // empty and the results were filled directly.
            var completedTasks = tasks.Where(tsk => tsk.Status == TaskStatus.RanToCompletion);
            foreach (var task in completedTasks)
            {
                results.AddRange(task.Result);
            }

            Logger.StopTimer("DataSelectionView.LoadCompleteUris");

            return new StringCollection(results);
        }
        /// <summary>
        /// Above 30 addresses the input is split into VALIDATE_BATCH_SIZE batches validated in
        /// parallel. Otherwise one call validates them on the calling thread, without the
        /// cancellation token.
        /// </summary>
        private IEnumerable<string> LoadUris(string[] uris, ValidationCriteriaOption option)
        {
            Logger.StartTimer("DataSelectionView.LoadUris");

            List<string> results = new List<string>(1000);
            List<Task<string[]>> tasks = new List<Task<string[]>>(100);
            try
            {
                if (uris.Length > 30)
                {
                    tasks.AddRange(uris.Split(VALIDATE_BATCH_SIZE).Select(batch => Task.Run(() =>
                    {
                        return _IdeApp.API.ValidateUris(batch, option).ToArray();
                    }, _CancelSource.Token)
                    ));

                    var tasksArray = tasks.ToArray();
                    Task.WaitAll(tasksArray, _CancelSource.Token);
                }
                else
                {

                    results.AddRange(_IdeApp.API.ValidateUris(uris, option));
                }

            }
            catch (Exception ex)
            {
                Logger.Add(ex, "DataSelectionView.LoadUris");
            }

            // As in LoadCompleteUris, only completed batches are merged, so a failure or
            // cancellation yields a partial list rather than an exception.
            var completedTasks = tasks.Where(tsk => tsk.Status == TaskStatus.RanToCompletion);
            foreach (var task in completedTasks)
            {
                results.AddRange(task.Result);
            }
            Logger.StopTimer("DataSelectionView.LoadUris");

            return results.ToArray();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Shared click handler for all toolbar buttons, which dispatches on the sender's identity.
        /// Stop calls Abort(false), which signals cancellation and leaves the worker in place.
        /// </summary>
        private void tbSearch_Click(object sender, EventArgs e)
        {
            if (sender.Equals(tbSearch))
                Search();
            else if (sender.Equals(tbPaste))
                PasteUris();
            else if (sender.Equals(tbExpand))
                Expand();
            else if (sender.Equals(tbCollapse))
                Collapse();
            else if (sender.Equals(tbSelRules))
                ApplySelectionRules();
            else if (sender.Equals(tbCheck))
                CheckSelected();
            else if (sender.Equals(tbUncheck))
                UncheckSelected();
            else if (sender.Equals(tbFormulas))
                AddFormula();
            else if (sender.Equals(tbConversions))
                AddConversion();
            else if (sender.Equals(tbRemove))
                ClearSelection();
            else if (sender.Equals(tbStop))
                Abort(false);
        }

        /// <summary>
        /// Enter submits the box text only when it parses as a model address; other keys or text
        /// are ignored. Afterwards the box is cleared and refocused for the next entry.
        /// </summary>
        private void UriTextBox1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return || !ModelUri.IsModelUri(UriTextBox1.Text))
                return;

            ExecPopulateUris(new StringCollection(new string[] { UriTextBox1.Text }));

            UriTextBox1.Clear();
            UriTextBox1.Select();
        }

        private void UriTextBox1_GotFocus(object sender, EventArgs e)
        {
            RaiseUriPickerGotFocus(sender, e);
        }

        private void UriTextBox1_LostFocus(object sender, EventArgs e)
        {
            RaiseUriPickerLostFocus(sender, e);
        }

        private void cmbTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Opening a dialog and calling SelectByData both re-fire this event. _IsDlgShown makes
            // those nested calls return early.
            if (_IsDlgShown)
                return;

            if (cmbTemplate.SelectedItem != null)
            {
                var selData = cmbTemplate.GetSelData(0);

                // The "select template" and "select view" entries open a dialog. A newly chosen
                // item is inserted ahead of the last two entries. Afterwards SelectByData
                // reselects the current id, so the dialog entry never stays selected, even when
                // the dialog is cancelled.
                if (selData == (int)TemplOrFolder.SelectTemplate)
                {
                    _IsDlgShown = true;
                    if (_IdeApp.Types.ShowSelectTemplate() == DialogResult.OK)
                    {
                        if (cmbTemplate.IndexOfData(_IdeApp.Types.SelTemplate.Id) == -1)
                        {
                            string s = "Template: " + _IdeApp.Types.Templates.GetFullPath(_IdeApp.Types.SelTemplate);
                            cmbTemplate.Items.Insert(cmbTemplate.Items.Count - 2, new ItemData(cmbTemplate.GetTextToFit(s, TextFormatFlags.PathEllipsis), _IdeApp.Types.SelTemplate.Id, typeof(Template)));
                        }
                        if (_SelTemplateId != _IdeApp.Types.SelTemplate.Id)
                        {
                            _SelTemplateId = _IdeApp.Types.SelTemplate.Id;

                            // The selection is cleared before TemplateChanged is raised, so
                            // listeners see an empty view under the new template.
                            Clear();
                            RaiseTemplateChanged(this, EventArgs.Empty);
                        }
                    }
                    cmbTemplate.SelectByData(_SelTemplateId);
                    _IsDlgShown = false;
                }
                else if (selData == (int)TemplOrFolder.SelectView)
                {
                    _IsDlgShown = true;
                    if (_IdeApp.Types.ShowSelectTemplateView() == DialogResult.OK)
                    {
                        if (cmbTemplate.IndexOfData(_IdeApp.Types.SelTemplateView.Id) == -1)
                        {
                            string s = "View: " + _IdeApp.Types.SelTemplateView.Name;
                            cmbTemplate.Items.Insert(cmbTemplate.Items.Count - 2, new ItemData(cmbTemplate.GetTextToFit(s, TextFormatFlags.PathEllipsis), _IdeApp.Types.SelTemplateView.Id, typeof(TemplateView)));
                        }
                        if (_SelTemplateId != _IdeApp.Types.SelTemplateView.Id)
                        {
                            _SelTemplateId = _IdeApp.Types.SelTemplateView.Id;

                            Clear();
                            RaiseTemplateChanged(this, EventArgs.Empty);
                        }
                    }
                    cmbTemplate.SelectByData(_SelTemplateId);
                    _IsDlgShown = false;
                }
                else
                {
                    // A regular entry's data is the template id itself, and a change clears the
                    // view and notifies listeners.
                    if (_SelTemplateId != selData)
                    {
                        Clear();
                        _SelTemplateId = selData;
                        RaiseTemplateChanged(this, EventArgs.Empty);
                    }
                }
            }
            // Search is enabled only once a positive template id has been chosen.
            tbSearch.Enabled = _SelTemplateId > 0;
        }

        #endregion

        private void rptItems_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
        {
            // Passes the key data to the report control so keyboard navigation moves the row
            // selection.
            rptItems.SelectRow(e.GetKeyData());
        }

        private void rptItems_SelectionChanged(object sender, EventArgs e)
        {
            // Remove needs any selection. Conversions need exactly one leaf row (no child records)
            // whose PropertyItem value is not a source formula.
            tbRemove.Enabled = rptItems.SelectedRows.Count > 0;
            tbConversions.Enabled = rptItems.SelectedRows.Count == 1 && rptItems.SelectedRows.get_Row(0).Record.Childs.Count == 0 && !VersionBase.IsSourceFormula(((PropertyItem)rptItems.SelectedRows.get_Row(0).Record.Tag).Value);
        }

        private void rptItems_RowDblClick(object sender, _DReportControlEvents_RowDblClickEvent e)
        {
            // Group rows are ignored; double-clicking a data row opens it in EditItem.
            if (e.IsGroupRow())
                return;

            EditItem(e.row.Record);
        }
    }
}
