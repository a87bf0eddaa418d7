/*
 * Shows a month calendar for picking a date range, preset and bounded by a DateTimeCriteria. On
 * load, the criteria's minimum and maximum become the calendar's limits. Missing start or end
 * values default to those limits or to now, both are clamped into range, and that span is
 * preselected. OK first offers the range to the callback taken from CommonDialogs. Unless the
 * callback cancels or handles the submit, the range is stored on the manager as SelStartDate and
 * SelEndDate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Dialogs
{
    internal class frmCalendar : Form
    {
        private readonly CommonDialogs _MngRef;
        private DialogActionEventHandler _Callback = null;
        private DateTimeCriteria _Criteria;

        private System.ComponentModel.IContainer components;
        private MonthCalendar Calendar1;
        internal Button btnOK;
        internal Button btnCancel;

        /// <summary>
        /// If args.Cancel is set, the dialog stays open and nothing is stored. If args.Handled is
        /// set, the dialog closes with DialogResult.None and the manager's dates are left
        /// untouched. Otherwise the dates are stored and the result is OK.
        /// </summary>
        private void btnOK_Click(Object sender, EventArgs e)
        {
            var start = Calendar1.SelectionRange.Start;
            var end = Calendar1.SelectionRange.End;

            if (_Callback is not null)
            {
                var args = new DialogActionEventArgs(DialogAction.Submit, start, end);

                _Callback(this, args);

                if (args.Cancel)
                    return;

                if (args.Handled)
                {
                    DialogResult = DialogResult.None;
                    Close();
                    return;
                }
            }

            _MngRef.SelStartDate = start;
            _MngRef.SelEndDate = end;

            DialogResult = DialogResult.OK;

            Close();
        }

        private void frmCalendar_Load(Object sender, EventArgs e)
        {
            SuspendLayout();
            SettingsManager.ApplyTheme(this);
            if (!string.IsNullOrEmpty(_MngRef.Title))
                Text = _MngRef.Title;
            ResumeLayout();

            // Limits are applied before the defaults and clamps so that those steps use them. Any
            // exception in the block is swallowed, leaving the calendar with whatever settings
            // were made before it.
            try
            {
                if (!_Criteria.MinValue.IsMissing())
                {
                    Calendar1.MinDate = _Criteria.MinValue;
                    if (_Criteria.StartValue.IsMissing())
                        _Criteria.StartValue = Calendar1.MinDate;
                }

                if (!_Criteria.MaxValue.IsMissing())
                {
                    Calendar1.MaxDate = _Criteria.MaxValue;
                    if (_Criteria.EndValue.IsMissing())
                        _Criteria.EndValue = Calendar1.MaxDate;
                }

                if (_Criteria.StartValue.IsMissing())
                {
                    _Criteria.StartValue = System.DateTime.Now;
                }

                if (_Criteria.EndValue.IsMissing())
                {
                    _Criteria.EndValue = System.DateTime.Now;
                }

                if (_Criteria.StartValue < Calendar1.MinDate)
                {
                    _Criteria.StartValue = Calendar1.MinDate;
                }

                if (_Criteria.StartValue > Calendar1.MaxDate)
                {
                    _Criteria.StartValue = Calendar1.MaxDate;
                }

                if (_Criteria.EndValue < Calendar1.MinDate)
                {
                    _Criteria.EndValue = Calendar1.MinDate;
                }

                if (_Criteria.EndValue > Calendar1.MaxDate)
                {
                    _Criteria.EndValue = Calendar1.MaxDate;
                }

                // The selection count is the day span plus one, so the whole range fits: a start
                // two days before the end gives 2 + 1 = 3. A start later than the end gives a
                // count below one, which MonthCalendar rejects with an exception.
                Calendar1.MaxSelectionCount = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Day, _Criteria.StartValue, _Criteria.EndValue)) + 1;
                Calendar1.SetSelectionRange(_Criteria.StartValue, _Criteria.EndValue);
            }
            catch
            {
            }
        }

        private void frmCalendar_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Brings the owning window back to the front once the dialog has closed.
            Owner?.Activate();
        }

        /// <summary>
        /// The callback is fetched from the manager only once, here at construction.
        /// </summary>
        public frmCalendar(CommonDialogs manager, DateTimeCriteria criteria) : base()
        {
            InitializeComponent();
            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _Criteria = criteria;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            Calendar1 = new MonthCalendar();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            Calendar1.Location = new Point(8, 8);
            Calendar1.MaxSelectionCount = 1;
            Calendar1.Name = "Calendar1";
            Calendar1.TabIndex = 0;

            btnOK.Location = new Point(69, 176);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(80, 24);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(155, 176);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 24);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;

            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(244, 208);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(Calendar1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmCalendar";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Calendar";
            FormClosed += frmCalendar_FormClosed;
            Load += frmCalendar_Load;
            ResumeLayout(false);
        }
    }
}
