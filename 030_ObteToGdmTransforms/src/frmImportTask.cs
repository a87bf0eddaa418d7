/*
 * Work runs on a BackgroundWorker so the dialog stays responsive. Shown fills the labels and
 * starts the worker. DoWork consolidates the inputs, builds the XML once and either imports it
 * locally (format 300) or sends it through an IImportExportActions. RunWorkerCompleted shows the
 * outcome and sets DialogResult. The worker and the UI thread share _Exception and _Running, and
 * closing the form only asks the worker to stop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using Ixbetia.WinACL;
using TaskDialog = Ixbetia.WinACL.TaskDialog;

namespace ObteTo.Gdm.Transforms
{
    /// <summary>
    /// Runs one import task, the counterpart of frmExportTask: connects to the task's server,
    /// merges the input files into the task's document (ImportTask.Consolidate), and sends the
    /// merged content in one call. Application settings (format 300) are imported locally through
    /// the task, without a server. Items the server rejects are kept as the task's failed content,
    /// and the server's answer as its report content.
    /// </summary>
    internal class frmImportTask : Form
    {
        private readonly TransformManager _MngRef;
        private readonly ImportTask _Task;
        private BackgroundWorker ImpThread;
        /// <summary>
        /// Created in DoWork only for server imports, from the task's handler or from the API when
        /// the handler returns null; null until then, and disposed with the form.
        /// </summary>
        private IImportExportActions _Actions;
        /// <summary>
        /// Set on the worker thread and read in RunWorkerCompleted, where an exception thrown by
        /// DoWork itself (e.Error) takes precedence.
        /// </summary>
        private Exception _Exception;
        /// <summary>
        /// True from just before RunWorkerAsync until RunWorkerCompleted, so FormClosing requests
        /// cancellation only while a run is active.
        /// </summary>
        private bool _Running;

        internal Label lblAction;
        internal Label lblFrom;
        internal Label lblTo;
        internal ProgressBar pbStatus;
        internal Button btnCancel;

        public frmImportTask(TransformManager manager, ImportTask task)
        {
            InitializeComponent();
            _MngRef = manager;
            _Task = task;
        }

        private void frmImportTask_Shown(object sender, EventArgs e)
        {
            Text = "Import " + _Task.FormatName;
            lblFrom.Text = "From: " + _Task.GetInputFilenames().ToString("; ");
            // Format 300 has no server, so neither label reads _Task.Server for it.
            lblTo.Text = (int)_Task.Format == 300 ? "To: application settings" :
                    "To: " + _Task.Server.Name + " (" + _Task.Server.GetUri(false) + ")";
            lblAction.Text = (int)_Task.Format == 300 ? "Importing..." : "Connecting to " + _Task.Server.Name + "...";

            ImpThread = new BackgroundWorker { WorkerSupportsCancellation = true };
            ImpThread.DoWork += ImpThread_DoWork;
            ImpThread.RunWorkerCompleted += ImpThread_RunWorkerCompleted;
            _Running = true;
            ImpThread.RunWorkerAsync();
        }

        /// <summary>
        /// The result is true when the content was imported without a failure.
        /// </summary>
        private void ImpThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // Every early return leaves this false, which the completion handler treats as
            // failure.
            e.Result = false;

            // Nothing to import when the input files hold no items of the task's format.
            if (!_Task.Consolidate())
            {
                _Exception = _Task.Exception;
                return;
            }

            // Cancellation is checked only between steps; a step already started runs to its end.
            if (ImpThread.CancellationPending) return;
            string content = _Task.GetXmlContent(_Task.Uris);

            if ((int)_Task.Format == 300)
            {
                // Success needs both a true return and no exception left on the task.
                e.Result = _Task.ImportAppSettings(content) && !_Task.HasException;
                _Exception = _Task.Exception;
                return;
            }

            _Actions = _Task.Handler.NewImportExportActions(_Task.Server) ??
                    _MngRef.API.NewInstance<IImportExportActions>(_Task.Server);
            if (ImpThread.CancellationPending) return;

            // The input file names are joined with ";" for the server, not the "; " used on the
            // label.
            string report = _Actions.ImportFileContent(_Task.Format.ToString(), _Task.GetInputFilenames().ToString(";"), content);
            if (_Actions.HasException)
            {
                _Exception = _Actions.Exception;
                // The content went in one call, so a server failure marks every uri of the task as
                // failed.
                _Task.SetFailedContent(_Task.Uris);
                return;
            }

            // A null or empty report leaves the task's report content as it was.
            if (!string.IsNullOrEmpty(report))
                _Task.SetReportContent(report);
            e.Result = true;
        }

        private void ImpThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _Running = false;
            // The bar is shown full on success, failure and cancellation alike.
            pbStatus.Style = ProgressBarStyle.Blocks;
            pbStatus.Value = pbStatus.Maximum;
            // A closed form or cancelled run shows no dialog and sets no DialogResult here.
            if (IsDisposed || ImpThread.CancellationPending) return;

            // e.Error is tested first because reading e.Result after DoWork threw raises an
            // exception; "is true" also covers a result that is not a bool.
            if (e.Error == null && e.Result is true)
            {
                lblAction.Text = @"Import complete";
                // The import event is raised only on success, as OnExport is for exports.
                _MngRef.RaiseOnImport(_Task);
                TaskDialog.Show(@"Import Complete", TaskDialogIcon.Information, TaskDialogButton.OK);
                DialogResult = DialogResult.OK;
            }
            else
            {
                lblAction.Text = @"Import failed";
                // Both can be null when Consolidate returned false without recording a failure,
                // hence the fallback message.
                Exception ex = e.Error ?? _Exception;
                TaskDialog.Show(@"Import Failed", ex?.Message ?? @"Nothing to import", TaskDialogIcon.Warning, TaskDialogButton.OK);
                DialogResult = DialogResult.Abort;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which cancels a running worker.
            Close();
        }

        /// <summary>
        /// A running import is asked to stop; the call already sent to the server still completes.
        /// </summary>
        private void frmImportTask_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_Running)
                ImpThread?.CancelAsync();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ImpThread?.Dispose();
                // Null when the worker never reached the server step.
                _Actions?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblAction = new Label();
            lblFrom = new Label();
            lblTo = new Label();
            pbStatus = new ProgressBar();
            btnCancel = new Button();
            SuspendLayout();

            lblFrom.AutoEllipsis = true;
            lblFrom.Location = new Point(15, 15);
            lblFrom.Size = new Size(420, 18);
            lblTo.AutoEllipsis = true;
            lblTo.Location = new Point(15, 37);
            lblTo.Size = new Size(420, 18);
            lblAction.AutoEllipsis = true;
            lblAction.Location = new Point(15, 67);
            lblAction.Size = new Size(420, 18);
            pbStatus.Location = new Point(15, 89);
            pbStatus.Size = new Size(420, 18);
            pbStatus.Style = ProgressBarStyle.Marquee;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(360, 120);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Close";
            btnCancel.Click += btnCancel_Click;

            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(450, 155);
            Controls.AddRange(new Control[] { lblFrom, lblTo, lblAction, pbStatus, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = true;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Import";
            Shown += frmImportTask_Shown;
            FormClosing += frmImportTask_FormClosing;
            ResumeLayout(false);
        }
    }
}
