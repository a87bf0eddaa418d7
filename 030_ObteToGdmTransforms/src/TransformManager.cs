/*
 * Lets a Windows Forms host drive GDM import, export and report flows through one object that
 * wraps a GdmBaseActions connection and a DialogsManager. Server and store data are read through
 * those two objects. The wizard methods show a wizard form that may leave a chosen task in
 * _SelExport or _SelImport, then pass that task to ShowExport or ShowImport. Those fill in missing
 * server and file details and open the task form modally or modelessly. The report methods show
 * frmReport, or clone a ReportTask, transform it into the requested format and write the result.
 * Every Show method records its outcome in the shared DialogResult property and returns it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;

namespace ObteTo.Gdm.Transforms
{
    /// <summary>
    /// Implements the GDM base API, dialog context and store interfaces explicitly, forwarding each
    /// member to a protected internal counterpart so the same data is reachable from inside the
    /// assembly without casting.
    /// </summary>
    public class TransformManager : Ixbetia.WinACL.Dialogs, IGdmBaseAPI, IDialogsContext, IStoreBase, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and cleared by Dispose; ServerUri, PolicyControl,
        /// FeatureControl, VersionInfo and the API property all read through it.
        /// </summary>
        private GdmBaseActions _API;

        private Formatter _Formatter;

        private Convertor _Convertor;

        /// <summary>
        /// Never null after construction because the constructor substitutes a new DialogsManager
        /// for a null argument; file dialogs, date selection and every store property go through
        /// it.
        /// </summary>
        private DialogsManager _Dialogs;

        /// <summary>
        /// Created on first access and cached; ResetTransforms nulls the field so the next access
        /// builds a fresh instance.
        /// </summary>
        public Convertor Convertor => _Convertor ?? (_Convertor = new Convertor());

        public Formatter Formatter => _Formatter ?? (_Formatter = new Formatter());

        /// <summary>
        /// The Importer and Exporter are built with this manager passed in, and are also recreated
        /// lazily after ResetTransforms or Dispose clears them.
        /// </summary>
        public Importer Importer => _Importer ?? (_Importer = new Importer(this));

        public Exporter Exporter => _Exporter ?? (_Exporter = new Exporter(this));

        StoreBase IStoreBase.AppStore => AppStore;

        /// <summary>
        /// Store data comes from the dialogs manager by casting it to IStoreBase, so these values
        /// follow whichever DialogsManager was supplied at construction.
        /// </summary>
        protected internal StoreBase AppStore => ((IStoreBase)_Dialogs).AppStore;

        StoreBase IStoreBase.ServerStore => ServerStore;

        protected internal StoreBase ServerStore => ((IStoreBase)_Dialogs).ServerStore;

        bool IStoreBase.HasAppStore => HasAppStore;

        protected internal bool HasAppStore => ((IStoreBase)_Dialogs).HasAppStore;

        bool IStoreBase.HasServerStore => HasServerStore;

        protected internal bool HasServerStore => ((IStoreBase)_Dialogs).HasServerStore;

        ServerUri IGdmBaseAPI.ServerUri => ServerUri;

        protected internal ServerUri ServerUri => _API.ServerUri;

        ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo => ServerInfo;

        /// <summary>
        /// ServerInfo and LicenseControl go through the API property while the neighbouring members
        /// read _API directly; both resolve to the same field.
        /// </summary>
        protected internal ReadOnlyPropertyItems ServerInfo => API.ServerInfo;

        LicenseControl IGdmBaseAPI.LicenseControl => LicenseControl;

        protected internal LicenseControl LicenseControl => API.LicenseControl;

        PolicyControl IGdmBaseAPI.PolicyControl => PolicyControl;

        protected internal PolicyControl PolicyControl => _API.PolicyControl;

        FeatureControl IGdmBaseAPI.FeatureControl => FeatureControl;

        protected internal FeatureControl FeatureControl => _API.FeatureControl;

        GdmBaseActions IGdmBaseAPI.API => API;

        protected internal GdmBaseActions API => _API;

        System.Version IGdmBaseAPI.VersionInfo => VersionInfo;

        protected internal System.Version VersionInfo => _API.VersionInfo;

        /// <summary>
        /// Clears the cached Exporter, Importer and Formatter. It unhooks the cron rule report
        /// handler before dropping the dialogs reference, so a DialogsManager passed in by the
        /// caller no longer calls back into this manager.
        /// </summary>
        public virtual void Dispose()
        {
            _Exporter = null;
            _Importer = null;
            _Formatter = null;

            if (_Dialogs != null)
                _Dialogs.OnCronRuleReport -= Dialogs_OnCronRuleReport;
            _Dialogs = null;
            _API = null;
            GC.SuppressFinalize(this);
        }

        bool IDialogsContext.HasDialogs => HasDialogs;

        protected internal bool HasDialogs => _Dialogs != null;

        protected internal DialogsManager Dialogs => _Dialogs;

        /// <summary>
        /// The setter ignores its value, so the dialogs manager chosen at construction stays in
        /// place for the life of the object.
        /// </summary>
        DialogsManager IDialogsContext.Dialogs
        {
            get => Dialogs;
            set { }
        }

        /// <summary>
        /// Hides the base property so that only code in this assembly can set it; each Show method
        /// stores its outcome here before returning it.
        /// </summary>
        public new System.Windows.Forms.DialogResult DialogResult
        {
            get => base.DialogResult;
            protected internal set => base.DialogResult = value;
        }

        /// <summary>
        /// Drops the results of earlier selections and clears the report and import/export handler
        /// registries before running the base reset.
        /// </summary>
        public void Reset()
        {
            _SelUris = null;
            _SelImport = null;
            _SelExport = null;
            ReportHandler.ResetHandlers();
            ImportExportHandler.ResetHandlers();
            ImportExportFormatHandler.ResetHandlers();
            base.Reset();
        }

        /// <summary>
        /// Only drops the cached helpers; dialogs, API and selection state are kept.
        /// </summary>
        public void ResetTransforms()
        {
            _Convertor = null;
            _Formatter = null;
            _Importer = null;
            _Exporter = null;
        }

        /// <summary>
        /// Raised by the dialogs manager; the rule text travels in e.Item, and a non-string item
        /// reaches ShowCronRuleReport as null.
        /// </summary>
        private void Dialogs_OnCronRuleReport(object sender, ExecutionEventArgs e)
        {
            ShowCronRuleReport(e.Item as string);
        }

        /// <summary>
        /// Handlers are kept in a list created on the first subscription; removing from a list that
        /// was never created does nothing.
        /// </summary>
        public event ExecutionEventHandler OnImport
        {
            add { (e_OnImport ?? (e_OnImport = new List<ExecutionEventHandler>())).Add(value); }
            remove { e_OnImport?.Remove(value); }
        }

        /// <summary>
        /// Invokes handlers in the order they were added, skipping null entries; nothing happens
        /// when no handler was ever added.
        /// </summary>
        protected internal void RaiseOnImport(object sender, ExecutionEventArgs e) =>
            e_OnImport?.ForEach(h => { h?.Invoke(sender, e); });

        protected internal void RaiseOnImport(ImportTask task) =>
            RaiseOnImport(task.Format, task.Uris);

        /// <summary>
        /// Wraps the format and URI list in event args marked as Imported and raises them with this
        /// manager as sender.
        /// </summary>
        protected internal void RaiseOnImport(TransformFormat format, StringCollection uris) =>
            RaiseOnImport(this, new ExecutionEventArgs(format, uris, ExecutionMethod.Imported));

        public event ExecutionEventHandler OnExport
        {
            add { (e_OnExport ?? (e_OnExport = new List<ExecutionEventHandler>())).Add(value); }
            remove { e_OnExport?.Remove(value); }
        }

        protected internal void RaiseOnExport(object sender, ExecutionEventArgs e) =>
            e_OnExport?.ForEach(h => { h?.Invoke(sender, e); });

        protected internal void RaiseOnExport(ExportTask task) =>
            RaiseOnExport(task.Format, task.Uris);

        /// <summary>
        /// Same as the import path, but the event args are marked as Exported.
        /// </summary>
        protected internal void RaiseOnExport(TransformFormat format, StringCollection uris) =>
            RaiseOnExport(this, new ExecutionEventArgs(format, uris, ExecutionMethod.Exported));

        public event OnStatusEventHandler OnStatus
        {
            add { (e_OnStatus ?? (e_OnStatus = new List<OnStatusEventHandler>())).Add(value); }
            remove { e_OnStatus?.Remove(value); }
        }

        protected internal void RaiseOnStatus(object sender, StatusEventArgs e) =>
            e_OnStatus?.ForEach(h => { h?.Invoke(sender, e); });

        /// <summary>
        /// Handler lists stay null until the first subscription, which the Raise methods allow for
        /// with the null-conditional call.
        /// </summary>
        private List<ExecutionEventHandler> e_OnImport;

        private List<ExecutionEventHandler> e_OnExport;

        private List<OnStatusEventHandler> e_OnStatus;

        private Exporter _Exporter;

        /// <summary>
        /// Filled by the export wizard form or by ShowSelectExport; after the wizard closes, a
        /// non-null value means the user chose a task to run.
        /// </summary>
        private ExportTask _SelExport;

        private Importer _Importer;

        private ImportTask _SelImport;

        /// <summary>
        /// Holds the de-duplicated URIs gathered by ShowImportUris, or null after a cancelled or
        /// reset selection.
        /// </summary>
        private StringCollection _SelUris;

        /// <summary>
        /// Convenience chain: a bare ServerUri gets a new GdmBaseActions, which in turn gets a new
        /// DialogsManager.
        /// </summary>
        public TransformManager(ServerUri uri) : this(new GdmBaseActions(uri))
        {
        }

        public TransformManager(GdmBaseActions actions) : this(actions, new DialogsManager())
        {
        }

        /// <summary>
        /// Both fields are assigned before TransformHandler.Initialize receives this, so the
        /// manager is fully wired when it is handed over; the cron report subscription is the last
        /// step.
        /// </summary>
        public TransformManager(GdmBaseActions actions, DialogsManager dialogs)
        {
            _API = actions;
            _Dialogs = dialogs ?? new DialogsManager();
            TransformHandler.Initialize(this);
            _Dialogs.OnCronRuleReport += Dialogs_OnCronRuleReport;
        }

        public System.Windows.Forms.DialogResult ShowExportSettings(System.Windows.Forms.IWin32Window owner = null, bool modeless = false)
        {
            // Passing the GDMXGDAPP format skips the policy and feature check in ShowExportWizard,
            // so settings stay reachable when the export wizard itself is disabled.
            return ShowExportWizard(new ExportTask { Format = TransformFormat.GDMXGDAPP }, owner, modeless);
        }

        public System.Windows.Forms.DialogResult ShowExportWizard(System.Windows.Forms.IWin32Window owner = null, bool modeless = false)
        {
            // The cast picks the ExportTask overload; a bare null would be ambiguous between the
            // string, IEnumerable<string> and ExportTask overloads.
            return ShowExportWizard((ExportTask)null, owner, modeless);
        }

        public System.Windows.Forms.DialogResult ShowExportWizard(string uri, System.Windows.Forms.IWin32Window owner = null, bool modeless = false)
        {
            // A single URI is wrapped in a one-element array and routed through the collection
            // overload.
            return ShowExportWizard(new string[] { uri }, owner, modeless);
        }

        public System.Windows.Forms.DialogResult ShowExportWizard(IEnumerable<string> uris, System.Windows.Forms.IWin32Window owner = null, bool modeless = false)
        {
            return ShowExportWizard(new ExportTask(uris), owner, modeless);
        }

        public System.Windows.Forms.DialogResult ShowExportWizard(ExportTask task, System.Windows.Forms.IWin32Window owner = null, bool modeless = false)
        {
            // A null task yields a null Format, which is not equal to GDMXGDAPP, so calls with no
            // task are also subject to the group policy and Exporting feature checks.
            if (task?.Format != TransformFormat.GDMXGDAPP)
            {
                if (GroupPolicies.DisableExportWizard || !FeatureControl.Exporting)
                {
                    ErrorDialog.Show(GenericError.AccessDenied);
                    return DialogResult = System.Windows.Forms.DialogResult.Abort;
                }
            }

            WaitCursor.Show();
            task?.ResolveFormat();

            // Cleared so that only this wizard run can supply a follow-up task; if the wizard
            // closes without setting it, its own dialog result is returned.
            _SelExport = null;
            owner ??= System.Windows.Forms.Form.ActiveForm;
            using (frmExportWiz frm = new frmExportWiz(this, task))
                DialogResult = frm.ShowDialog(owner);

            // The import/export handler registry is reset once the wizard closes, whatever the
            // outcome.
            ImportExportHandler.ResetHandlers();

            if (_SelExport == null)
                return DialogResult;

            // Lets pending window messages from the closed wizard be processed before the task
            // form is shown.
            System.Windows.Forms.Application.DoEvents();
            return ShowExport(_SelExport, owner, modeless);
        }

        /// <summary>
        /// Runs an export task. A task is required, and it must carry URIs or criteria; otherwise
        /// None is returned without showing anything.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowExport(ExportTask task, System.Windows.Forms.IWin32Window owner = null, bool modeless = false)
        {
            if (task?.Format != TransformFormat.GDMXGDAPP)
            {
                if (GroupPolicies.DisableExportWizard || !FeatureControl.Exporting)
                {
                    ErrorDialog.Show(GenericError.AccessDenied);
                    return DialogResult = System.Windows.Forms.DialogResult.Abort;
                }
            }

            DialogResult = System.Windows.Forms.DialogResult.None;
            if (task == null || (!task.HasUris && !task.HasCriteria))
                return DialogResult;

            task.ResolveFormat();
            // A task without a server is pointed at a Clone of this manager's ServerUri.
            if (!task.HasServer)
                task.Server = ServerUri.Clone();

            // When no output file is set, the save dialog is shown. On OK the selected copy
            // replaces the task, and on cancel the original task goes on to the IsValid check.
            if (!task.HasOutputFile && ShowSelectExport(task) == System.Windows.Forms.DialogResult.OK)
                task = _SelExport;

            if (!task.IsValid)
                return DialogResult;

            WaitCursor.Show();
            // A modeless form gets no owner unless one is passed in; a modal form falls back to
            // the active form.
            owner ??= modeless ? null : System.Windows.Forms.Form.ActiveForm;

            // GDMXGDAPP tasks are always shown modally, even when modeless is requested. The
            // modeless form is not in a using block because it has to outlive this call, and
            // DialogResult stays None in that case.
            if (modeless && task.Format != TransformFormat.GDMXGDAPP)
            {
                frmExportTask f = new frmExportTask(this, task);
                if (owner != null)
                    f.Show(owner);
                else
                    f.Show();
            }
            else
            {
                using (frmExportTask frm = new frmExportTask(this, task))
                    DialogResult = frm.ShowDialog(owner);
            }

            return DialogResult;
        }

        public System.Windows.Forms.DialogResult ShowSelectExport()
        {
            return ShowSelectExport(new ExportTask());
        }

        /// <summary>
        /// Reconfigures the shared Dialogs title, filter and extension, then lets the save dialog's
        /// extension edit a clone of the task. On OK the clone gets the chosen file as OutputFile;
        /// on cancel _SelExport ends up null and None is returned.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowSelectExport(ExportTask task)
        {
            DialogResult = System.Windows.Forms.DialogResult.None;

            this._SelExport = null;
            Dialogs.Title = "Export";
            Dialogs.Filter = ResModule.LoadResString(167);
            Dialogs.DefaultExt = ".xml";
            Dialogs.FilterIndex = 0;

            task ??= new ExportTask();
            _SelExport = task.Clone();
            if (Dialogs.ShowSaveFile(new ExportTaskDlgExt(this, _SelExport)) == System.Windows.Forms.DialogResult.OK)
            {
                _SelExport.OutputFile = Dialogs.Filename;
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                _SelExport = null;
            }

            return DialogResult;
        }

        public ExportTask SelExport { get => _SelExport; protected internal set => _SelExport = value; }

        /// <summary>
        /// Starts from Cancel and asks for one or more existing files. Each file is read through
        /// Importer.ImportUris and the results are merged.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowImportUris()
        {
            _SelUris = null;
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Dialogs.Title = "Open";
            Dialogs.Filter = ResModule.LoadResString(142);
            Dialogs.FilterIndex = 0;
            if (Dialogs.ShowOpenFile(FileDialogFlags.EnableSizing | FileDialogFlags.NoChangeDir | FileDialogFlags.PathMustExist | FileDialogFlags.FileMustExist) != System.Windows.Forms.DialogResult.OK)
                return DialogResult;

            // The wait cursor is scoped by the using block, so it is restored even if ImportUris
            // throws.
            using (new WaitCursor())
            {
                StringCollection uris = new StringCollection();
                foreach (var filename in Dialogs.Filenames)
                    uris.AddRange(Importer.ImportUris(filename));
                // Example: two files giving three and two URIs, one of them shared, leave four
                // entries in _SelUris.
                uris.RemoveDuplicates();
                _SelUris = uris;
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            return DialogResult;
        }

        public StringCollection SelUris { get => _SelUris; protected internal set => _SelUris = value; }

        public System.Windows.Forms.DialogResult ShowImportSettings(System.Windows.Forms.IWin32Window owner = null, bool modeless = false)
        {
            // The GDMXGDAPP format bypasses the import policy and feature check, like
            // ShowExportSettings.
            return ShowImportWizard(new ImportTask { Format = TransformFormat.GDMXGDAPP }, owner, modeless);
        }

        public System.Windows.Forms.DialogResult ShowImportWizard(System.Windows.Forms.IWin32Window owner = null, bool modeless = false)
        {
            return ShowImportWizard(null, owner, modeless);
        }

        public System.Windows.Forms.DialogResult ShowImportWizard(ImportTask task, System.Windows.Forms.IWin32Window owner = null, bool modeless = false)
        {
            // A null task has a null Format, so it is checked against DisableImportWizard and the
            // Importing feature.
            if (task?.Format != TransformFormat.GDMXGDAPP)
            {
                if (GroupPolicies.DisableImportWizard || !FeatureControl.Importing)
                {
                    ErrorDialog.Show(GenericError.AccessDenied);
                    return DialogResult = System.Windows.Forms.DialogResult.Abort;
                }
            }

            WaitCursor.Show();
            task?.ResolveFormat();

            // Cleared so that a non-null value after the wizard closes can only come from this
            // run, in which case the flow continues into ShowImport.
            _SelImport = null;
            owner ??= System.Windows.Forms.Form.ActiveForm;
            using (frmImportWiz frm = new frmImportWiz(this, task))
                DialogResult = frm.ShowDialog(owner);

            ImportExportHandler.ResetHandlers();

            if (_SelImport == null)
                return DialogResult;

            System.Windows.Forms.Application.DoEvents();
            return ShowImport(_SelImport, owner, modeless);
        }

        /// <summary>
        /// The parameterless overloads build an empty ImportTask; without an input file, ShowImport
        /// will first ask for one.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowImport()
        {
            return ShowImport(new ImportTask(), null, false);
        }

        public System.Windows.Forms.DialogResult ShowImport(System.Windows.Forms.IWin32Window owner, bool modeless)
        {
            return ShowImport(new ImportTask(), owner, modeless);
        }

        public System.Windows.Forms.DialogResult ShowImport(ImportTask task)
        {
            return ShowImport(task, null, false);
        }

        /// <summary>
        /// Unlike ShowExport, this method only rejects a null task; there is no URI or criteria
        /// requirement. The format is resolved after the input file may have been chosen, while the
        /// export path resolves it before asking for the output file.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowImport(ImportTask task, System.Windows.Forms.IWin32Window owner, bool modeless)
        {
            if (task?.Format != TransformFormat.GDMXGDAPP)
            {
                if (GroupPolicies.DisableImportWizard || !FeatureControl.Importing)
                {
                    ErrorDialog.Show(GenericError.AccessDenied);
                    return DialogResult = System.Windows.Forms.DialogResult.Abort;
                }
            }

            DialogResult = System.Windows.Forms.DialogResult.None;
            if (task == null)
                return DialogResult;

            if (!task.HasServer)
                task.Server = ServerUri.Clone();

            // On OK the selected clone with its InputFile replaces the task; on cancel the
            // original task must still pass IsValid.
            if (!task.HasInputFile && ShowSelectImport(task) == System.Windows.Forms.DialogResult.OK)
                task = _SelImport;

            task.ResolveFormat();
            if (!task.IsValid)
                return DialogResult;

            WaitCursor.Show();
            owner ??= modeless ? null : System.Windows.Forms.Form.ActiveForm;

            // GDMXGDAPP imports are always modal; other formats open a modeless frmImportTask when
            // requested, which this method does not dispose.
            if (modeless && task.Format != TransformFormat.GDMXGDAPP)
            {
                frmImportTask f = new frmImportTask(this, task);
                if (owner != null)
                    f.Show(owner);
                else
                    f.Show();
            }
            else
            {
                using (frmImportTask frm = new frmImportTask(this, task))
                    DialogResult = frm.ShowDialog(owner);
            }

            return DialogResult;
        }

        public System.Windows.Forms.DialogResult ShowSelectImport()
        {
            return ShowSelectImport(new ImportTask());
        }

        /// <summary>
        /// Mirrors ShowSelectExport but uses an open-file dialog and stores the chosen path as
        /// InputFile on a clone of the task.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowSelectImport(ImportTask task)
        {
            DialogResult = System.Windows.Forms.DialogResult.None;

            this._SelImport = null;
            this.Dialogs.Title = "Import";
            this.Dialogs.Filter = ResModule.LoadResString(167);
            this.Dialogs.DefaultExt = ".xml";
            this.Dialogs.FilterIndex = 0;

            task ??= new ImportTask();
            _SelImport = task.Clone();
            if (Dialogs.ShowOpenFile(new ImportTaskDlgExt(this, _SelImport)) == System.Windows.Forms.DialogResult.OK)
            {
                _SelImport.InputFile = Dialogs.Filename;
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                _SelImport = null;
            }

            return DialogResult;
        }

        public ImportTask SelImport { get => _SelImport; protected internal set => _SelImport = value; }

        /// <summary>
        /// Wraps raw log text in report data and shows it through the process log report handler.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowProcessLogReport(string processLog, System.Windows.Forms.IWin32Window owner = null, bool modeless = false) =>
            ShowProcessLogReport(new ProcessLogReportHandler.ReportData(processLog), owner, modeless);

        public System.Windows.Forms.DialogResult ShowProcessLogReport(ProcessLogReportHandler.ReportData data, System.Windows.Forms.IWin32Window owner = null, bool modeless = false) =>
            DialogResult = ShowReport(new ReportTask(data, new ProcessLogReportHandler()), owner, modeless);

        /// <summary>
        /// Parses the rule text into a CronRule and delegates.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowCronRuleReport(string rule, RangeUri range = null, System.Windows.Forms.IWin32Window owner = null, bool modeless = false) =>
            ShowCronRuleReport(new CronRule(rule), range, owner, modeless);

        /// <summary>
        /// With a range given, the firing report is shown at once. Otherwise the rule's sampling
        /// range seeds a date picker, and the chosen start and end dates become a Daily range.
        /// Cancelling the picker returns None.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowCronRuleReport(CronRule rule, RangeUri range = null, System.Windows.Forms.IWin32Window owner = null, bool modeless = false)
        {
            DialogResult = System.Windows.Forms.DialogResult.None;

            if (range != null)
                return DialogResult = ShowReport(new ReportTask(new CronFiringReportHandler.ReportData(rule, range), new CronFiringReportHandler()), owner, modeless);

            range = ObteTo.Gdm.Base.CronRule.GetSamplingRange(rule);
            if (Dialogs.ShowSelectDate(
                    new DateTimeCriteria { StartValue = range.FromDate, EndValue = range.ToDate },
                    null) != System.Windows.Forms.DialogResult.OK)
                return DialogResult;

            range = new RangeUri(
                FrequencyMethod.Daily, ScaleMethod.Default, Dialogs.SelStartDate, Dialogs.SelEndDate);

            return DialogResult = ShowReport(new ReportTask(
                new CronFiringReportHandler.ReportData(rule, range), new CronFiringReportHandler()), owner, modeless);
        }

        /// <summary>
        /// With FileSaveOption.None, the Save As path below runs and the saved file is not opened.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowExportToFile(ReportTask task) =>
            ShowExportToFile(task, FileSaveOption.None);

        /// <summary>
        /// Saves a valid report task. Automatic becomes Open while Ctrl is held, so the report is
        /// written to a temporary file and launched. Without Ctrl it stays Automatic, so the user
        /// picks a file, which is then launched. Null or invalid tasks return None.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowExportToFile(ReportTask task, FileSaveOption options)
        {
            DialogResult = System.Windows.Forms.DialogResult.None;
            if (task == null || !task.IsValid)
                return DialogResult;

            var filter = ResModule.GetSaveFilter(task.GetHandler().Formats, out var ext);
            if (options == FileSaveOption.Automatic)
                options = GdmGlobals.IsCtrlPressed ? FileSaveOption.Open : FileSaveOption.Automatic;

            if (options.HasFlag(FileSaveOption.Open))
            {
                // The temporary name is a random id with an "x" prefix, length argument 10 and the
                // default extension, placed in the user's Internet cache folder.
                string filename = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.InternetCache),
                    WinGlobals.CreateRndId("x", $".{ext}", 10));

                bool saved = false;
                // The match is case-sensitive, so an extension outside the listed lowercase values
                // leaves saved false and the method returns None without launching anything.
                if (ext.Equals("htm"))
                    saved = SaveToHtml(task, filename);
                else if (ext.Equals("pdf"))
                    saved = SaveToPdf(task, filename);
                else if (ext.Equals("xlsx") || ext.Equals("xls") || ext.Equals("csv") || ext.Equals("ods"))
                    saved = SaveToExcel(task, filename);
                else if (ext.Equals("xml"))
                    saved = SaveToXml(task, filename);

                if (!saved) return DialogResult;

                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = filename,
                    WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal
                });
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                Dialogs.Title = "Save As";
                Dialogs.Filter = string.Join("|", filter);
                Dialogs.FilterIndex = 0;
                Dialogs.DefaultExt = ext;

                if (Dialogs.ShowSaveFile() != System.Windows.Forms.DialogResult.OK)
                    return DialogResult;

                // FilterIndex is 1-based while the filter array is 0-based; for example, index 2
                // selects filter[1]. Each entry is recognised by the file pattern it ends with.
                var selCriteria = filter[Dialogs.FilterIndex - 1];
                bool saved = false;
                if (selCriteria.EndsWith("*.htm"))
                    saved = SaveToHtml(task, Dialogs.Filename);
                else if (selCriteria.EndsWith("*.pdf"))
                    saved = SaveToPdf(task, Dialogs.Filename);
                else if (selCriteria.EndsWith("*.xlsx") || selCriteria.EndsWith("*.xls") || selCriteria.EndsWith("*.csv") || selCriteria.EndsWith("*.ods"))
                    saved = SaveToExcel(task, Dialogs.Filename);
                else if (selCriteria.EndsWith("*.xml"))
                    saved = SaveToXml(task, Dialogs.Filename);

                if (!saved) return DialogResult;

                // Only the Automatic option opens the saved file; with None the file is saved and
                // left closed.
                if (options.HasFlag(FileSaveOption.Automatic))
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                    {
                        FileName = Dialogs.Filename,
                        WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal
                    });
                }

                DialogResult = System.Windows.Forms.DialogResult.OK;
            }

            return DialogResult;
        }
        
        public bool ShowSaveReport(ReportTask task) => ShowSaveReport(task, null);

        /// <summary>
        /// Returns true only when the user confirms the dialog and the matching saver succeeds. A
        /// task without a handler is offered HTML, PDF, Excel and XML, and filename pre-fills the
        /// dialog.
        /// </summary>
        public bool ShowSaveReport(ReportTask task, string filename)
        {
            var filter = ResModule.GetSaveFilter(task.GetHandler()?.Formats ?? ReportFormat.Html | ReportFormat.Pdf | ReportFormat.Excel | ReportFormat.Xml, out var ext);
            Dialogs.Title = @"Save As";
            Dialogs.Filter = string.Join(@"|", filter);
            Dialogs.FilterIndex = 0;
            Dialogs.DefaultExt = ext;
            Dialogs.Filename = filename;
            if (Dialogs.ShowSaveFile() != System.Windows.Forms.DialogResult.OK)
                return false;

            var selCriteria = filter[Dialogs.FilterIndex - 1];
            if (selCriteria.EndsWith(@"*.htm"))
                return SaveToHtml(task, Dialogs.Filename);
            if (selCriteria.EndsWith(@"*.pdf"))
                return SaveToPdf(task, Dialogs.Filename);
            if (selCriteria.EndsWith(@"*.xlsx") || selCriteria.EndsWith(@"*.xls") || selCriteria.EndsWith(@"*.csv") || selCriteria.EndsWith(@"*.ods"))
                return SaveToExcel(task, Dialogs.Filename);
            if (selCriteria.EndsWith(@"*.xml"))
                return SaveToXml(task, Dialogs.Filename);

            // Reached when the chosen filter entry ends with none of the recognised patterns.
            return false;
        }

        /// <summary>
        /// Each saver works on a clone with the format overridden, so the caller's task keeps its
        /// own format. Transform runs under a wait cursor, and on failure a dialog shows the
        /// exception if one was recorded, or a generic warning otherwise.
        /// </summary>
        public bool SaveToExcel(ReportTask task, string filename)
        {
            WaitCursor.Show();

            ReportTask tmp = task.Clone();
            tmp.Format = ReportFormat.Excel;

            using (new WaitCursor())
            {
                // For Excel output the result is expected to be an ExcelFileInfo, and its own Save
                // decides the return value; it covers xlsx, xls, csv and ods choices alike.
                if (tmp.Transform())
                    return ((ExcelFileInfo)tmp.Result).Save(filename);
            }

            if (tmp.HasException)
                TaskDialog.Show("Save Report", ResModule.LoadResString(255), tmp.Exception, TaskDialogIcon.Error);
            else
                TaskDialog.Show(ResModule.LoadResString(248), icon: TaskDialogIcon.Warning);

            return false;
        }

        public bool SaveToPdf(ReportTask task, string filename)
        {
            WaitCursor.Show();

            ReportTask tmp = task.Clone();
            tmp.Format = ReportFormat.Pdf;

            using (new WaitCursor())
            {
                if (tmp.Transform())
                {
                    // The PDF result arrives as Base64 text and is decoded to bytes before it is
                    // written, replacing any existing file.
                    File.WriteAllBytes(filename, Convert.FromBase64String(tmp.Result.ToString()));
                    return true;
                }
            }

            if (tmp.HasException)
                TaskDialog.Show("Save Report", ResModule.LoadResString(256), tmp.Exception, TaskDialogIcon.Error);
            else
                TaskDialog.Show(ResModule.LoadResString(248), icon: TaskDialogIcon.Warning);

            return false;
        }

        public bool SaveToHtml(ReportTask task, string filename)
        {
            WaitCursor.Show();

            ReportTask tmp = task.Clone();
            tmp.Format = ReportFormat.Html;

            using (new WaitCursor())
            {
                if (tmp.Transform())
                {
                    // HTML and XML results are written as text with File.WriteAllText, which
                    // overwrites the target and uses UTF-8 by default.
                    File.WriteAllText(filename, tmp.Result.ToString());
                    return true;
                }
            }

            if (tmp.HasException)
                TaskDialog.Show("Save Report", ResModule.LoadResString(257), tmp.Exception, TaskDialogIcon.Error);
            else
                TaskDialog.Show(ResModule.LoadResString(248), icon: TaskDialogIcon.Warning);

            return false;
        }

        public bool SaveToXml(ReportTask task, string filename)
        {
            WaitCursor.Show();

            ReportTask tmp = task.Clone();
            tmp.Format = ReportFormat.Xml;

            using (new WaitCursor())
            {
                if (tmp.Transform())
                {
                    File.WriteAllText(filename, tmp.Result.ToString());
                    return true;
                }
            }

            if (tmp.HasException)
                TaskDialog.Show("Save Report", ResModule.LoadResString(258), tmp.Exception, TaskDialogIcon.Error);
            else
                TaskDialog.Show(ResModule.LoadResString(248), icon: TaskDialogIcon.Warning);
            
            return false;
        }

        /// <summary>
        /// Renders the task as plain text and places it on the clipboard; this must run on the UI
        /// thread because Clipboard needs an STA thread.
        /// </summary>
        public bool CopyToClipboard(ReportTask task)
        {
            WaitCursor.Show();
            
            ReportTask tmp = task.Clone();
            tmp.Format = ReportFormat.Text;

            using (new WaitCursor())
            {
                if (tmp.Transform())
                {
                    System.Windows.Forms.Clipboard.SetText(tmp.Result?.ToString());
                    return true;
                }
            }

            if (tmp.HasException)
                TaskDialog.Show("Save Report", ResModule.LoadResString(259), tmp.Exception, TaskDialogIcon.Error);
            else
                TaskDialog.Show(ResModule.LoadResString(248), icon: TaskDialogIcon.Warning);
            
            return false;
        }

        /// <summary>
        /// Shows a valid report task. Modeless reports get their own taskbar entry and are left
        /// undisposed to outlive the call; modal reports are centred and disposed after closing. An
        /// invalid or null task returns None.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowReport(ReportTask task, System.Windows.Forms.IWin32Window owner = null, bool modeless = false)
        {
            DialogResult = System.Windows.Forms.DialogResult.None;
            if (task == null || !task.IsValid)
                return DialogResult;

            WaitCursor.Show();
            owner ??= modeless ? null : System.Windows.Forms.Form.ActiveForm;

            if (modeless)
            {
                frmReport f = new frmReport(this, task);
                f.SetShowOptions(FormShowOption.ShowInTaskbar);
                f.Show();
            }
            else
            {
                using (frmReport frm = new frmReport(this, task))
                {
                    frm.SetShowOptions(FormShowOption.Center);
                    DialogResult = frm.ShowDialog(owner);
                }
            }

            return DialogResult;
        }
    }
}
