/*
 * Dialog that collects the settings for a new data chart tab: name, layout, display screen,
 * external and owned window options, and series and vector range URIs. Load applies the theme and
 * icons, fills the combos, restores the saved window bounds and state, and proposes the manager's
 * next chart name plus the stored range URIs. OK validates the name; when it passes, it stores a
 * DataChartTabInfo in the manager's SelDataChart and closes with DialogResult.OK, while a failed
 * check leaves the dialog open. Closing saves the window state and then reactivates the owner
 * form.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Ixbetia;
using Ixbetia.WinACL;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;

// ReSharper disable All

namespace ObteTo.Gdm.Ide
{
    internal class frmNewDataChart : Form
    {
        /// <summary>
        /// Supplies the name checks, the default name and the range picker dialogs, and receives
        /// the resulting tab info; set once in the constructor.
        /// </summary>
        private readonly IdeManager _MngRef;

        #region " Windows Form Designer generated code "

        [DebuggerNonUserCode()]
        public frmNewDataChart(IdeManager manager)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            _MngRef = manager;
        }

        // Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                        components.Dispose();
                }
            }

            finally
            {
                base.Dispose(disposing);
            }
        }

        internal System.Windows.Forms.GroupBox GroupBox1;
        internal System.Windows.Forms.GroupBox GroupBox2;
        internal System.Windows.Forms.PictureBox imgChart;
        internal System.Windows.Forms.PictureBox imgRange;
        internal System.Windows.Forms.Label lblDetails;
        internal System.Windows.Forms.Label lblOptions;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.TextBox txtName;
        internal System.Windows.Forms.ComboBox cmbLayout;
        internal System.Windows.Forms.ComboBox cmbScreen;
        internal System.Windows.Forms.CheckBox chkExternal;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.TextBox txtSeriesRange;
        internal System.Windows.Forms.Button btnSeriesRangePkr;
        internal System.Windows.Forms.TextBox txtVectorRange;
        internal System.Windows.Forms.Button btnVectorRangePkr;
        internal System.Windows.Forms.CheckBox chkOwned;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbScreen = new System.Windows.Forms.ComboBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.chkOwned = new System.Windows.Forms.CheckBox();
            this.lblDetails = new System.Windows.Forms.Label();
            this.imgChart = new System.Windows.Forms.PictureBox();
            this.chkExternal = new System.Windows.Forms.CheckBox();
            this.cmbLayout = new System.Windows.Forms.ComboBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.lblOptions = new System.Windows.Forms.Label();
            this.imgRange = new System.Windows.Forms.PictureBox();
            this.btnVectorRangePkr = new System.Windows.Forms.Button();
            this.txtVectorRange = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.txtSeriesRange = new System.Windows.Forms.TextBox();
            this.btnSeriesRangePkr = new System.Windows.Forms.Button();
            GroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)imgChart).BeginInit();
            GroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)imgRange).BeginInit();
            SuspendLayout();
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(12, 61);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(38, 13);
            Label1.TabIndex = 1;
            Label1.Text = "&Name:";
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(12, 87);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(42, 13);
            Label2.TabIndex = 3;
            Label2.Text = "&Layout:";
            // 
            // GroupBox1
            // 
            GroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            GroupBox1.Controls.Add(cmbScreen);
            GroupBox1.Controls.Add(Label5);
            GroupBox1.Controls.Add(chkOwned);
            GroupBox1.Controls.Add(lblDetails);
            GroupBox1.Controls.Add(imgChart);
            GroupBox1.Controls.Add(chkExternal);
            GroupBox1.Controls.Add(cmbLayout);
            GroupBox1.Controls.Add(txtName);
            GroupBox1.Controls.Add(Label1);
            GroupBox1.Controls.Add(Label2);
            GroupBox1.Location = new System.Drawing.Point(8, 8);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new System.Drawing.Size(388, 164);
            GroupBox1.TabIndex = 0;
            GroupBox1.TabStop = false;
            GroupBox1.Text = "Details";
            // 
            // cmbScreen
            // 
            cmbScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            cmbScreen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbScreen.FormattingEnabled = true;
            cmbScreen.IntegralHeight = false;
            cmbScreen.Location = new System.Drawing.Point(70, 111);
            cmbScreen.Name = "cmbScreen";
            cmbScreen.Size = new System.Drawing.Size(300, 21);
            cmbScreen.TabIndex = 6;
            // 
            // Label5
            // 
            Label5.AutoSize = true;
            Label5.Location = new System.Drawing.Point(12, 114);
            Label5.Name = "Label5";
            Label5.Size = new System.Drawing.Size(44, 13);
            Label5.TabIndex = 5;
            Label5.Text = "&Screen:";
            // 
            // chkOwned
            // 
            chkOwned.AutoSize = true;
            chkOwned.Enabled = false;
            chkOwned.Location = new System.Drawing.Point(192, 138);
            chkOwned.Name = "chkOwned";
            chkOwned.Size = new System.Drawing.Size(99, 17);
            chkOwned.TabIndex = 8;
            chkOwned.Text = "Owned window";
            chkOwned.UseVisualStyleBackColor = true;
            // 
            // lblDetails
            // 
            lblDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            lblDetails.Location = new System.Drawing.Point(67, 16);
            lblDetails.Name = "lblDetails";
            lblDetails.Size = new System.Drawing.Size(303, 32);
            lblDetails.TabIndex = 0;
            lblDetails.Text = "info...";
            // 
            // imgChart
            // 
            imgChart.Location = new System.Drawing.Point(10, 18);
            imgChart.Name = "imgChart";
            imgChart.Size = new System.Drawing.Size(32, 32);
            imgChart.TabIndex = 13;
            imgChart.TabStop = false;
            // 
            // chkExternal
            // 
            chkExternal.AutoSize = true;
            chkExternal.Location = new System.Drawing.Point(70, 138);
            chkExternal.Name = "chkExternal";
            chkExternal.Size = new System.Drawing.Size(103, 17);
            chkExternal.TabIndex = 7;
            chkExternal.Text = "External window";
            chkExternal.UseVisualStyleBackColor = true;
            chkExternal.Click += new System.EventHandler(chkExternal_Click);
            // 
            // cmbLayout
            // 
            cmbLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            cmbLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbLayout.FormattingEnabled = true;
            cmbLayout.IntegralHeight = false;
            cmbLayout.Location = new System.Drawing.Point(70, 84);
            cmbLayout.Name = "cmbLayout";
            cmbLayout.Size = new System.Drawing.Size(300, 21);
            cmbLayout.TabIndex = 4;
            // 
            // txtName
            // 
            txtName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            txtName.Location = new System.Drawing.Point(70, 58);
            txtName.MaxLength = 30;
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(300, 20);
            txtName.TabIndex = 2;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(316, 301);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(80, 24);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            btnOK.Location = new System.Drawing.Point(230, 301);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(80, 24);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // GroupBox2
            // 
            GroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            GroupBox2.Controls.Add(lblOptions);
            GroupBox2.Controls.Add(imgRange);
            GroupBox2.Controls.Add(btnVectorRangePkr);
            GroupBox2.Controls.Add(txtVectorRange);
            GroupBox2.Controls.Add(Label4);
            GroupBox2.Controls.Add(Label3);
            GroupBox2.Controls.Add(txtSeriesRange);
            GroupBox2.Controls.Add(btnSeriesRangePkr);
            GroupBox2.Location = new System.Drawing.Point(8, 178);
            GroupBox2.Name = "GroupBox2";
            GroupBox2.Size = new System.Drawing.Size(388, 117);
            GroupBox2.TabIndex = 1;
            GroupBox2.TabStop = false;
            GroupBox2.Text = "Options";
            // 
            // lblOptions
            // 
            lblOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            lblOptions.Location = new System.Drawing.Point(67, 18);
            lblOptions.Name = "lblOptions";
            lblOptions.Size = new System.Drawing.Size(303, 32);
            lblOptions.TabIndex = 0;
            lblOptions.Text = "info...";
            // 
            // imgRange
            // 
            imgRange.Location = new System.Drawing.Point(10, 18);
            imgRange.Name = "imgRange";
            imgRange.Size = new System.Drawing.Size(32, 32);
            imgRange.TabIndex = 14;
            imgRange.TabStop = false;
            // 
            // btnVectorRangePkr
            // 
            btnVectorRangePkr.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            btnVectorRangePkr.Location = new System.Drawing.Point(347, 84);
            btnVectorRangePkr.Name = "btnVectorRangePkr";
            btnVectorRangePkr.Size = new System.Drawing.Size(23, 20);
            btnVectorRangePkr.TabIndex = 6;
            btnVectorRangePkr.UseVisualStyleBackColor = true;
            btnVectorRangePkr.Click += new System.EventHandler(btnSeriesRangePkr_Click);
            // 
            // txtVectorRange
            // 
            txtVectorRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            txtVectorRange.Location = new System.Drawing.Point(70, 84);
            txtVectorRange.MaxLength = 50;
            txtVectorRange.Name = "txtVectorRange";
            txtVectorRange.ReadOnly = true;
            txtVectorRange.Size = new System.Drawing.Size(274, 20);
            txtVectorRange.TabIndex = 5;
            txtVectorRange.TabStop = false;
            // 
            // Label4
            // 
            Label4.AutoSize = true;
            Label4.Location = new System.Drawing.Point(12, 87);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(46, 13);
            Label4.TabIndex = 4;
            Label4.Text = "Vectors:";
            // 
            // Label3
            // 
            Label3.AutoSize = true;
            Label3.Location = new System.Drawing.Point(12, 61);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(39, 13);
            Label3.TabIndex = 1;
            Label3.Text = "Series:";
            // 
            // txtSeriesRange
            // 
            txtSeriesRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            txtSeriesRange.Location = new System.Drawing.Point(70, 58);
            txtSeriesRange.MaxLength = 50;
            txtSeriesRange.Name = "txtSeriesRange";
            txtSeriesRange.ReadOnly = true;
            txtSeriesRange.Size = new System.Drawing.Size(274, 20);
            txtSeriesRange.TabIndex = 2;
            txtSeriesRange.TabStop = false;
            // 
            // btnSeriesRangePkr
            // 
            btnSeriesRangePkr.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            btnSeriesRangePkr.Location = new System.Drawing.Point(347, 58);
            btnSeriesRangePkr.Name = "btnSeriesRangePkr";
            btnSeriesRangePkr.Size = new System.Drawing.Size(23, 20);
            btnSeriesRangePkr.TabIndex = 3;
            btnSeriesRangePkr.UseVisualStyleBackColor = true;
            btnSeriesRangePkr.Click += new System.EventHandler(btnSeriesRangePkr_Click);
            // 
            // frmNewDataChart
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(404, 332);
            Controls.Add(GroupBox2);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(GroupBox1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmNewDataChart";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "New Chart";
            FormClosing += new FormClosingEventHandler(frmNewDataChart_FormClosing);
            FormClosed += new FormClosedEventHandler(frmNewDataChart_FormClosed);
            Load += new EventHandler(frmNewDataChart_Load);
            HelpRequested += new HelpEventHandler(frmNewDataChart_HelpRequested);
            GroupBox1.ResumeLayout(false);
            GroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)imgChart).EndInit();
            GroupBox2.ResumeLayout(false);
            GroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)imgRange).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Trimmed so a name made only of spaces counts as empty, and so the uniqueness check
            // and the stored name never carry outer whitespace.
            string name = Strings.Trim(txtName.Text);
            if (string.IsNullOrEmpty(name))
            {
                TaskDialog.Show(ResModule.LoadResString(415), TaskDialogIcon.ShieldWarningBar, TaskDialogButton.OK);
                txtName.Select();
            }

            else if (!_MngRef.IsDataChartNameNew(name))
            {
                // A name the manager already uses gets a separate warning, and the text box is
                // selected again so the user can edit it.
                TaskDialog.Show(ResModule.LoadResString(434), TaskDialogIcon.ShieldWarningBar, TaskDialogButton.OK);
                txtName.Select();
            }

            else
            {
                // Range texts are copied untrimmed, exactly as shown in the read-only boxes.
                var tabInfo = new DataChartTabInfo
                {
                    Name = name,
                    Layout = (PaneTabLayout)cmbLayout.GetSelData(0),
                    DisplayScreen = cmbScreen.GetSelData<Screen>(null),
                    SeriesRangeUri = txtSeriesRange.Text,
                    VectorRangeUri = txtVectorRange.Text
                };
            
                // Owned is only added together with Form, since it is read only when External is
                // checked.
                if (chkExternal.Checked)
                {
                    tabInfo.Options |= IdeTabOption.Form;
                    if (chkOwned.Checked)
                        tabInfo.Options |= IdeTabOption.Owned;
                }

                // set tab 
                _MngRef.SelDataChart = tabInfo;
                // btnOK has no DialogResult set in the designer, so the result is set here only
                // after validation passes.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Keeps the rule that Owned can be ticked only while External is ticked; unticking
        /// External also clears Owned.
        /// </summary>
        private void chkExternal_Click(object sender, EventArgs e)
        {
            if (chkExternal.Checked)
                chkOwned.Enabled = true;

            else
            {
                chkOwned.Checked = false;
                chkOwned.Enabled = false;
            }
        }

        private void btnSeriesRangePkr_Click(object sender, EventArgs e)
        {
            // Both picker buttons share this handler, so the sender decides which box and range
            // kind to use. The trimmed current text is the starting selection, and the box changes
            // only if the picker returns OK.
            if (sender.Equals(btnSeriesRangePkr))
            {
                if (_MngRef.Dialogs.ShowSelectRange(Strings.Trim(txtSeriesRange.Text), RangeKind.Series) == DialogResult.OK)
                    txtSeriesRange.Text = _MngRef.Dialogs.SelRangeUri.GetUri();
            }

            else if (sender.Equals(btnVectorRangePkr))
            {
                if (_MngRef.Dialogs.ShowSelectRange(Strings.Trim(txtVectorRange.Text), RangeKind.Vector) == DialogResult.OK)
                    txtVectorRange.Text = _MngRef.Dialogs.SelRangeUri.GetUri();
            }
        }

        private void frmNewDataChart_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpManager.ShowHelp("idh_charts");
        }

        private void frmNewDataChart_Load(object sender, EventArgs e)
        {
            // Layout is suspended while the theme and images are applied, and resumed before the
            // texts and combos are filled.
            SuspendLayout();
            SettingsManager.ApplyTheme(this);

            imgChart.Image = GlobalResources.LoadGlbResImage(2018, ImageSize.Size32);
            imgRange.Image = GlobalResources.LoadGlbResImage(1404, ImageSize.Size32);

            btnSeriesRangePkr.Image = GlobalResources.LoadGlbResImage(1404, ImageSize.Size16);
            btnVectorRangePkr.Image = GlobalResources.LoadGlbResImage(1404, ImageSize.Size16);


            // Marks the name box as a required field.
            GlobalResources.AddFieldReqIcon(new Control[] { txtName }, false);

            ResumeLayout();


            lblDetails.Text = ResModule.LoadResString(411);
            lblOptions.Text = ResModule.LoadResString(412);


            // populate combos
            cmbLayout.Populate(ResModule.LoadResString(410), ";", ":");
            // The layout combo is filled from one resource string split with ';' and ':', and then
            // the first entry is selected, so OK starts with a layout chosen.
            cmbLayout.SelectedIndex = 0;
            IdeTabInfo.PopulateScreenNames(cmbScreen, this);


            // restore state
            SettingsManager.RestoreState(this, StateControlKind.FormWinBounds | StateControlKind.FormWinState, true);


            // defaults        
            txtName.Text = _MngRef.GetNextDataChartName(DataChartTabInfo.DefaultName);
            // Range boxes start from the values stored under SeriesRangeUri and VectorRangeUri, or
            // empty when none is stored.
            txtSeriesRange.Text = SettingsManager.GetValueAsString("SeriesRangeUri", "");
            txtVectorRange.Text = SettingsManager.GetValueAsString("VectorRangeUri", "");
        }

        private void frmNewDataChart_FormClosing(object sender, FormClosingEventArgs e)
        {
            //save state
            SettingsManager.SaveState(this, StateControlKind.FormWinBounds | StateControlKind.FormWinState, true);
        }

        private void frmNewDataChart_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Owner is null when the dialog was shown without one, and activation is then skipped.
            Owner?.Activate();
        }
    }
}
