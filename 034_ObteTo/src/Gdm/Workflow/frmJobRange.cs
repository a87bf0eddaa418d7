/*
 * Copies the manager's selected range into two date-time pickers when the form opens, and copies
 * the pickers back into the manager on OK. Both pickers use the global short date-time format.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Workflow
{
    /// <summary>
    /// Dialog that picks the date and time range the day-view monitor lists jobs and executions
    /// for. It starts from the manager's SelStartDate and SelEndDate and writes both back on OK;
    /// Cancel leaves them as they were.
    /// </summary>
    internal class frmJobRange : Form
    {
        private readonly WorkflowManager _Manager;

        private Label lblStart;
        private Label lblEnd;
        private DateTimePicker dtpStart;
        private DateTimePicker dtpEnd;
        private Button btnOK;
        private Button btnCancel;

        public frmJobRange(WorkflowManager manager)
        {
            InitializeComponent();
            _Manager = manager;
        }

        private void frmJobRange_Load(object sender, EventArgs e)
        {
            SettingsManager.ApplyTheme(this);
            dtpStart.CustomFormat = dtpEnd.CustomFormat = GlobalSettings.ShortDateTimeFormat;
            dtpStart.Value = Fit(_Manager.SelStartDate);
            dtpEnd.Value = Fit(_Manager.SelEndDate);
        }

        /// <summary>
        /// A date the picker cannot show (an unset range) starts at today.
        /// </summary>
        private DateTime Fit(DateTime date)
        {
            // Setting a DateTimePicker value outside its MinDate–MaxDate range throws, so a date
            // such as DateTime.MinValue is replaced by today before it is assigned. Neither
            // picker's limits are changed, so dtpStart's limits serve for both.
            return date < dtpStart.MinDate || date > dtpStart.MaxDate ? DateTime.Today : date;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _Manager.SelStartDate = dtpStart.Value;
            _Manager.SelEndDate = dtpEnd.Value;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            lblStart = new Label { Text = "&From:", Location = new Point(12, 15), AutoSize = true };
            dtpStart = new DateTimePicker { Name = "dtpStart", Format = DateTimePickerFormat.Custom, Location = new Point(60, 12), Size = new Size(180, 20), TabIndex = 1 };
            lblEnd = new Label { Text = "&To:", Location = new Point(12, 45), AutoSize = true };
            dtpEnd = new DateTimePicker { Name = "dtpEnd", Format = DateTimePickerFormat.Custom, Location = new Point(60, 42), Size = new Size(180, 20), TabIndex = 3 };
            btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(84, 80), Size = new Size(75, 23), TabIndex = 4 };
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(165, 80), Size = new Size(75, 23), TabIndex = 5 };
            btnOK.Click += btnOK_Click;
            SuspendLayout();
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(252, 115);
            Controls.AddRange(new Control[] { lblStart, dtpStart, lblEnd, dtpEnd, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmJobRange";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Date Range";
            Load += frmJobRange_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
