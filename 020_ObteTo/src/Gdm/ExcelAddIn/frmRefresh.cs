/*
 * Runs a modal dialog that lets the user choose what to refresh in an Excel workbook and how, then
 * hands that choice to the OfficeManager. On load it adds one list item per worksheet after the
 * fixed "ALL" item and restores the controls from the workbook's ExcelConfig. The CheckedChanged
 * and ItemCheck handlers keep the controls consistent with each other while the user edits. The
 * Refresh button writes the choices back to the ExcelConfig, saves it to the workbook and, if the
 * choice is valid, sets RefreshOptions and closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Ixbetia.WinACL;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.ExcelAddIn
{
    internal class frmRefresh : Form
    {
        private readonly OfficeManager _Manager;
        private readonly Workbook _Workbook;
        /// <summary>
        /// Created in frmRefresh_Load and set to null on close, so btnUpdate_Click relies on Load
        /// having run first.
        /// </summary>
        private ExcelConfig _Config;
        /// <summary>
        /// True while a check change comes from the user; set false while clbWorkSheets_ItemCheck
        /// changes checks itself, because those changes raise ItemCheck again.
        /// </summary>
        private bool _User = true;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton rbtnSelection;
        private System.Windows.Forms.RadioButton rbtnWorkSheets;
        private System.Windows.Forms.CheckBox chkAutoRefresh;
        private System.Windows.Forms.CheckBox chkBlk;
        private System.Windows.Forms.GroupBox grpOptions;
        private System.Windows.Forms.RadioButton rbData;
        private System.Windows.Forms.RadioButton rbProps;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.ListView clbWorkSheets;
        private System.Windows.Forms.RadioButton rbtnRiskReport;
        private System.Windows.Forms.RadioButton rbFormulas;

        /// <summary>
        /// Only stores its arguments; the sheet list and saved settings are read later, in
        /// frmRefresh_Load.
        /// </summary>
        public frmRefresh(Workbook wb, OfficeManager manager)
        {
            InitializeComponent();
            _Manager = manager;
            _Workbook = wb;
        }
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Options are reset first, so they stay reset if the empty-selection check below keeps
            // the dialog open.
            _Manager.RefreshOptions.Reset();
            // Item 0 is the "ALL" item from InitializeComponent; real sheets start at index 1.
            if (clbWorkSheets.Items[0].Checked)
                _Config.AllSheets = true;
            else
            {
                _Config.AllSheets = false;
                for (var i = 1; i < clbWorkSheets.Items.Count; i++)
                    _Config.SetSheetState(clbWorkSheets.Items[i].Name, clbWorkSheets.Items[i].Checked);
            }
            _Config.WorkSheets = !rbtnSelection.Checked;
            _Config.AutoRefresh = chkAutoRefresh.Checked;
            // The interval is kept only with auto refresh on; for example, the spinner at 5 with
            // the box unchecked stores 0.
            _Config.RefreshIntervalValue = _Config.AutoRefresh? Convert.ToInt32(numericUpDown1.Value):0;
            if (rbData.Checked)
                _Config.DataKind = RefreshDataKind.Data;
            else if (rbProps.Checked)
                _Config.DataKind = RefreshDataKind.Properties;
            else if (rbFormulas.Checked)
                _Config.DataKind = RefreshDataKind.Formulas;
            else
                _Config.DataKind = RefreshDataKind.RiskReport;
            // Saved before validation, so the choices persist even when the warning below is
            // shown.
            _Config.SaveConfig(_Workbook);
            // Worksheets mode with nothing checked shows a message and returns without closing.
            if (rbtnWorkSheets.Checked && (clbWorkSheets.CheckedItems.Count == 0))
            {
                TaskDialog.Show(ResModule.LoadResString(219),
                    TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
                return;
            }

            // Replaces the reset options; the caller reads these after the dialog returns OK.
            _Manager.RefreshOptions = new RefreshDataOptions
            {
                SelExcelConfig = _Config,
                SelBlockRefresh = chkBlk.Checked,
                DataKind = _Config.DataKind,
                SelWorkSheets = !rbtnSelection.Checked,
                SelRefreshInterval = _Config.RefreshIntervalValue
            };

            DialogResult = DialogResult.OK;
            Close();
        }
        private void rbtnWorkSheets_CheckedChanged(object sender, EventArgs e)
        {
            clbWorkSheets.Enabled = rbtnWorkSheets.Checked;
            chkAutoRefresh.Enabled = rbtnWorkSheets.Checked;
            numericUpDown1.Enabled = chkAutoRefresh.Checked;
            // Worksheet mode forces the block option off and locks it; selection mode turns it
            // back on.
            chkBlk.Checked = !rbtnWorkSheets.Checked;
            chkBlk.Enabled = !rbtnWorkSheets.Checked;
        }
        private void rbtnSelection_CheckedChanged(object sender, EventArgs e)
        {
            clbWorkSheets.Enabled = !rbtnSelection.Checked;
            // The block option can be changed only in selection mode and when Properties is not
            // chosen.
            chkBlk.Enabled = rbtnSelection.Checked && !rbProps.Checked;
            chkBlk.Checked = rbtnSelection.Checked;
            chkAutoRefresh.Enabled = !rbtnSelection.Checked;
            chkAutoRefresh.Checked = false;
            numericUpDown1.Enabled = chkAutoRefresh.Checked;
            // Switching to selection clears every check, the ALL item included.
            if (!rbtnSelection.Checked) 
                return;
            for (var i = 0; i < clbWorkSheets.Items.Count; i++)
                clbWorkSheets.Items[i].Checked = false;
        }
        private void chkAutoRefresh_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDown1.Enabled = chkAutoRefresh.Checked;
        }
        private void rbProps_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing Properties checks the block option and enables the options group.
            chkBlk.Enabled = rbData.Checked && rbtnSelection.Checked;
            chkBlk.Checked = rbProps.Checked;
            grpOptions.Enabled = rbProps.Checked;
        }
        private void rbtnRiskReport_CheckedChanged(object sender, EventArgs e)
        {
            grpOptions.Enabled = !rbtnRiskReport.Checked;
            chkBlk.Enabled = rbData.Checked && rbtnSelection.Checked;
        }
        private void rbData_CheckedChanged(object sender, EventArgs e)
        {
            grpOptions.Enabled = rbData.Checked;
            chkBlk.Enabled = rbData.Checked && rbtnSelection.Checked;
        }
        private void rbFormulas_CheckedChanged(object sender, EventArgs e)
        {
            grpOptions.Enabled = !rbFormulas.Checked;
            // Formulas with Worksheets mode checks ALL, which through clbWorkSheets_ItemCheck
            // checks every sheet; leaving Formulas clears ALL the same way.
            clbWorkSheets.Items[0].Checked = rbFormulas.Checked && rbtnWorkSheets.Checked;
            chkBlk.Enabled = rbData.Checked && rbtnSelection.Checked;
        }

        private void clbWorkSheets_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.Index == 0)
            {
                // Returns when the ALL item is changed by the code itself, so the sheet checks are
                // not overwritten.
                if (!_User) return;
                _User = false;
                if (e.NewValue == CheckState.Checked)
                {
                    for (var i = 1; i < clbWorkSheets.Items.Count; i++)
                        clbWorkSheets.Items[i].Checked = true;
                }
                else
                {
                    for (var i = 1; i < clbWorkSheets.Items.Count; i++)
                        clbWorkSheets.Items[i].Checked = false;
                }
                _User = true;
            }
            else
            {
                if (_User)
                {
                    _User = false;
                    // Unchecking one sheet clears ALL. Because _User is false at that point, the
                    // resulting ItemCheck for ALL returns early and the other sheets keep their
                    // checks.
                    if (e.NewValue == CheckState.Unchecked) clbWorkSheets.Items[0].Checked = false;
                }
                // Reset here whatever the branch did, so the next change is treated as the user's.
                _User = true;
            }
        }
        private void frmRefresh_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            SettingsManager.ApplyTheme(this);
            // The Risk Report choice is shown only when the plugin with this identifier is
            // running.
            rbtnRiskReport.Visible = MyApp.Plugins.IsRunning("C1D6BDD4-6E62-40A9-9EDC-F7BB562A4596");
            clbWorkSheets.CheckBoxes = true;
            // Sheets are appended after "ALL", so list index i maps to sheet position i.
            foreach (Worksheet ws in this._Workbook.Worksheets)
            {
                clbWorkSheets.Items.Add(new ListViewItem(ws.Name) {Name = ws.Name});
            }
            _Config = new ExcelConfig(_Workbook);
            rbtnSelection.Checked = !_Config.WorkSheets;
            rbtnWorkSheets.Checked = _Config.WorkSheets;
            chkAutoRefresh.Checked = _Config.AutoRefresh;
            numericUpDown1.Value = _Config.RefreshIntervalValue;
            clbWorkSheets.Enabled = _Config.WorkSheets;
            // Setting a radio button raises its CheckedChanged handler, which updates the
            // dependent controls.
            if (_Config.DataKind == RefreshDataKind.RiskReport)
                rbtnRiskReport.Checked = true;
            else if (_Config.DataKind == RefreshDataKind.Properties)
                rbProps.Checked = true;
            else if (_Config.DataKind == RefreshDataKind.Formulas)
                rbFormulas.Checked = true;
            else
                rbData.Checked = true;
            ResumeLayout();
            // Done after ResumeLayout. Checking ALL checks every sheet through ItemCheck; the loop
            // then checks the sheets the config marks as checked.
            if (_Config.AllSheets)
                clbWorkSheets.Items[0].Checked = true;
            for (var i = 1; i < clbWorkSheets.Items.Count; i++)
                if (_Config.GetSheetState(clbWorkSheets.Items[i].Name)) clbWorkSheets.Items[i].Checked = true;
        }
        private void frmUpdateSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Drops the config so it is not kept after close; a later dialog builds a new one in
            // Load.
            _Config = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var allItem = new ListViewItem("ALL");
            btnUpdate = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            rbtnSelection = new System.Windows.Forms.RadioButton();
            rbtnWorkSheets = new System.Windows.Forms.RadioButton();
            chkAutoRefresh = new System.Windows.Forms.CheckBox();
            chkBlk = new System.Windows.Forms.CheckBox();
            grpOptions = new System.Windows.Forms.GroupBox();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            clbWorkSheets = new System.Windows.Forms.ListView();
            rbData = new System.Windows.Forms.RadioButton();
            rbProps = new System.Windows.Forms.RadioButton();
            label1 = new System.Windows.Forms.Label();
            rbtnRiskReport = new System.Windows.Forms.RadioButton();
            rbFormulas = new System.Windows.Forms.RadioButton();
            grpOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1).BeginInit();
            SuspendLayout();
            // 
            // btnUpdate
            // 
            btnUpdate.Location = new System.Drawing.Point(147, 304);
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new System.Drawing.Size(80, 24);
            btnUpdate.TabIndex = 4;
            btnUpdate.Text = "Refresh";
            btnUpdate.UseVisualStyleBackColor = true;
            btnUpdate.Click += new EventHandler(btnUpdate_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(233, 304);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(80, 24);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // rbtnSelection
            // 
            rbtnSelection.AutoSize = true;
            rbtnSelection.Checked = true;
            rbtnSelection.Location = new System.Drawing.Point(8, 21);
            rbtnSelection.Name = "rbtnSelection";
            rbtnSelection.Size = new System.Drawing.Size(69, 17);
            rbtnSelection.TabIndex = 0;
            rbtnSelection.TabStop = true;
            rbtnSelection.Text = "Selection";
            rbtnSelection.UseVisualStyleBackColor = true;
            rbtnSelection.CheckedChanged += new EventHandler(rbtnSelection_CheckedChanged);
            // 
            // rbtnWorkSheets
            // 
            rbtnWorkSheets.AutoSize = true;
            rbtnWorkSheets.Location = new System.Drawing.Point(8, 44);
            rbtnWorkSheets.Name = "rbtnWorkSheets";
            rbtnWorkSheets.Size = new System.Drawing.Size(82, 17);
            rbtnWorkSheets.TabIndex = 2;
            rbtnWorkSheets.Text = "Worksheets";
            rbtnWorkSheets.UseVisualStyleBackColor = true;
            rbtnWorkSheets.CheckedChanged += new EventHandler(rbtnWorkSheets_CheckedChanged);
            // 
            // chkAutoRefresh
            // 
            chkAutoRefresh.AutoSize = true;
            chkAutoRefresh.Enabled = false;
            chkAutoRefresh.Location = new System.Drawing.Point(8, 192);
            chkAutoRefresh.Name = "chkAutoRefresh";
            chkAutoRefresh.Size = new System.Drawing.Size(114, 17);
            chkAutoRefresh.TabIndex = 4;
            chkAutoRefresh.Text = "Auto Refresh Data";
            chkAutoRefresh.UseVisualStyleBackColor = true;
            chkAutoRefresh.CheckedChanged += new EventHandler(chkAutoRefresh_CheckedChanged);
            // 
            // chkBlk
            // 
            chkBlk.AutoSize = true;
            chkBlk.Checked = true;
            chkBlk.CheckState = CheckState.Checked;
            chkBlk.Location = new System.Drawing.Point(91, 22);
            chkBlk.Name = "chkBlk";
            chkBlk.Size = new System.Drawing.Size(98, 17);
            chkBlk.TabIndex = 1;
            chkBlk.Text = "Selected Block";
            chkBlk.UseVisualStyleBackColor = true;
            // 
            // grpOptions
            // 
            grpOptions.Controls.Add(label3);
            grpOptions.Controls.Add(label2);
            grpOptions.Controls.Add(numericUpDown1);
            grpOptions.Controls.Add(chkBlk);
            grpOptions.Controls.Add(rbtnSelection);
            grpOptions.Controls.Add(chkAutoRefresh);
            grpOptions.Controls.Add(rbtnWorkSheets);
            grpOptions.Controls.Add(clbWorkSheets);
            grpOptions.Location = new System.Drawing.Point(5, 52);
            grpOptions.Name = "grpOptions";
            grpOptions.Size = new System.Drawing.Size(308, 246);
            grpOptions.TabIndex = 3;
            grpOptions.TabStop = false;
            grpOptions.Text = "Options";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(229, 217);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(31, 13);
            label3.TabIndex = 7;
            label3.Text = "mins.";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(5, 217);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(84, 13);
            label2.TabIndex = 5;
            label2.Text = "Refresh interval:";
            // 
            // numericUpDown1
            // 
            numericUpDown1.Enabled = false;
            numericUpDown1.Location = new System.Drawing.Point(102, 215);
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = new System.Drawing.Size(124, 20);
            numericUpDown1.TabIndex = 6;
            numericUpDown1.Value = 1m;
            // 
            // clbWorkSheets
            // 
            clbWorkSheets.CheckBoxes = true;
            clbWorkSheets.Enabled = false;
            allItem.StateImageIndex = 0;
            clbWorkSheets.Items.AddRange(new ListViewItem[] { allItem });
            clbWorkSheets.Location = new System.Drawing.Point(8, 67);
            clbWorkSheets.Name = "clbWorkSheets";
            clbWorkSheets.Size = new System.Drawing.Size(294, 109);
            clbWorkSheets.TabIndex = 3;
            clbWorkSheets.UseCompatibleStateImageBehavior = false;
            clbWorkSheets.View = System.Windows.Forms.View.List;
            clbWorkSheets.ItemCheck += new ItemCheckEventHandler(clbWorkSheets_ItemCheck);
            // 
            // rbData
            // 
            rbData.AutoSize = true;
            rbData.Checked = true;
            rbData.Location = new System.Drawing.Point(68, 6);
            rbData.Name = "rbData";
            rbData.Size = new System.Drawing.Size(48, 17);
            rbData.TabIndex = 1;
            rbData.Text = "Data";
            rbData.UseVisualStyleBackColor = true;
            rbData.CheckedChanged += new EventHandler(rbData_CheckedChanged);
            // 
            // rbProps
            // 
            rbProps.AutoSize = true;
            rbProps.Location = new System.Drawing.Point(153, 6);
            rbProps.Name = "rbProps";
            rbProps.Size = new System.Drawing.Size(72, 17);
            rbProps.TabIndex = 2;
            rbProps.Text = "Properties";
            rbProps.UseVisualStyleBackColor = true;
            rbProps.CheckedChanged += new EventHandler(rbProps_CheckedChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(8, 8);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(50, 13);
            label1.TabIndex = 0;
            label1.Text = "Refresh: ";
            // 
            // rbtnRiskReport
            // 
            rbtnRiskReport.AutoSize = true;
            rbtnRiskReport.Location = new System.Drawing.Point(153, 29);
            rbtnRiskReport.Name = "rbtnRiskReport";
            rbtnRiskReport.Size = new System.Drawing.Size(81, 17);
            rbtnRiskReport.TabIndex = 3;
            rbtnRiskReport.Text = "Risk Report";
            rbtnRiskReport.UseVisualStyleBackColor = true;
            rbtnRiskReport.CheckedChanged += new EventHandler(rbtnRiskReport_CheckedChanged);
            // 
            // rbFormulas
            // 
            rbFormulas.AutoSize = true;
            rbFormulas.Location = new System.Drawing.Point(68, 29);
            rbFormulas.Name = "rbFormulas";
            rbFormulas.Size = new System.Drawing.Size(67, 17);
            rbFormulas.TabIndex = 6;
            rbFormulas.Text = "Formulas";
            rbFormulas.UseVisualStyleBackColor = true;
            rbFormulas.CheckedChanged += new EventHandler(rbFormulas_CheckedChanged);
            // 
            // frmRefresh
            // 
            AcceptButton = btnUpdate;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(319, 336);
            Controls.Add(rbFormulas);
            Controls.Add(rbtnRiskReport);
            Controls.Add(label1);
            Controls.Add(rbProps);
            Controls.Add(rbData);
            Controls.Add(grpOptions);
            Controls.Add(btnCancel);
            Controls.Add(btnUpdate);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmRefresh";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Refresh Data";
            FormClosed += new FormClosedEventHandler(frmUpdateSettings_FormClosed);
            Load += new EventHandler(frmRefresh_Load);
            grpOptions.ResumeLayout(false);
            grpOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }

}
