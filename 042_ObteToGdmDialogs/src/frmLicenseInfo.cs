/*
 * Shows a license as a two-column Name/Value grid with a single OK button. The constructor builds
 * the controls and keeps the LicenseControl. On Load the theme is applied, GetLicenseTable turns
 * the license into text rows, and the grid is bound to them. On close the owner form, if there is
 * one, is activated again.
 */
namespace ObteTo.Gdm.Dialogs
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    using ObteTo.Gdm.API;
    using ObteTo.Gdm.Settings;

    /// <summary>
    /// Shows the server's license: to whom it is issued, its kind, limits, expiry and the licensed
    /// products, one row each, read only.
    /// </summary>
    internal class frmLicenseInfo : Form
    {
        private readonly LicenseControl _LicenseControl;

        internal DataGridView DataGrid;
        internal Button btnOK;

        private void frmLicenseInfo_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            SettingsManager.ApplyTheme(this);
            ResumeLayout();
            // Binding generates the grid columns from the table, so the two size-mode lines below
            // only work after it; column 0 fits the names and column 1 fills the rest.
            DataGrid.DataSource = GetLicenseTable(_LicenseControl);
            DataGrid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            DataGrid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        private void frmLicenseInfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Owner is null when the form is shown without one, and the null-conditional then
            // skips the call.
            Owner?.Activate();
        }

        /// <summary>
        /// The license as name/value rows.
        /// </summary>
        internal static DataTable GetLicenseTable(LicenseControl license)
        {
            var table = new DataTable("License");
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Value", typeof(string));
            table.Rows.Add("Licensed To", license.LicensedTo);
            table.Rows.Add("License Kind", license.LicenseKind.ToString());
            table.Rows.Add("Maximum Connections", license.MaxConnections.ToString());
            table.Rows.Add("Expiry Date", license.ExpiryDate.ToShortDateString());
            table.Rows.Add("User Idle Time", license.UserIdleTime.ToString());
            table.Rows.Add("Licensed Products", string.Join(", ", license.GetLicensedProducts()));
            return table;
        }

        private void InitializeComponent()
        {
            DataGrid = new DataGridView();
            btnOK = new Button();
            ((System.ComponentModel.ISupportInitialize)DataGrid).BeginInit();
            SuspendLayout();
            DataGrid.AllowUserToAddRows = false;
            DataGrid.AllowUserToDeleteRows = false;
            DataGrid.AllowUserToResizeRows = false;
            DataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            DataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            DataGrid.Location = new Point(8, 8);
            DataGrid.Name = "DataGrid";
            DataGrid.ReadOnly = true;
            DataGrid.RowHeadersVisible = false;
            DataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DataGrid.Size = new Size(400, 200);
            DataGrid.TabIndex = 0;
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(333, 216);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            AcceptButton = btnOK;
            CancelButton = btnOK;
            ClientSize = new Size(416, 247);
            Controls.Add(DataGrid);
            Controls.Add(btnOK);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(300, 200);
            Name = "frmLicenseInfo";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "License Information";
            Load += frmLicenseInfo_Load;
            FormClosed += frmLicenseInfo_FormClosed;
            ((System.ComponentModel.ISupportInitialize)DataGrid).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// The license is stored after InitializeComponent, which is still in time because the Load
        /// handler that reads it runs only when the form is shown.
        /// </summary>
        public frmLicenseInfo(LicenseControl licenseControl)
        {
            InitializeComponent();
            _LicenseControl = licenseControl;
        }
    }
}
