using AxXtremeReportControl;

namespace ObteTo.Gdm.Dialogs
{
    partial class frmSelectionRules
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectionRules));
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.cmbKind = new System.Windows.Forms.ComboBox();
            this.cmbLeftValue = new System.Windows.Forms.ComboBox();
            this.cmbRightValue = new System.Windows.Forms.ComboBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.rptRules = new AxReportControl();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.chkMatchCase = new System.Windows.Forms.CheckBox();
            this.chkMatchWord = new System.Windows.Forms.CheckBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.chkResetSelection = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.rptRules)).BeginInit();
            this.SuspendLayout();
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(5, 8);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(34, 13);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "&Type:";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(102, 8);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(54, 13);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "&Condition:";
            // 
            // Label3
            // 
            this.Label3.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(264, 9);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(37, 13);
            this.Label3.TabIndex = 4;
            this.Label3.Text = "&Value:";
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(8, 24);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(88, 21);
            this.cmbType.TabIndex = 1;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // cmbKind
            // 
            this.cmbKind.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.cmbKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKind.FormattingEnabled = true;
            this.cmbKind.Location = new System.Drawing.Point(102, 24);
            this.cmbKind.Name = "cmbKind";
            this.cmbKind.Size = new System.Drawing.Size(156, 21);
            this.cmbKind.TabIndex = 3;
            this.cmbKind.SelectedIndexChanged += new System.EventHandler(this.cmbKind_SelectedIndexChanged);
            // 
            // cmbLeftValue
            // 
            this.cmbLeftValue.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.cmbLeftValue.FormattingEnabled = true;
            this.cmbLeftValue.Location = new System.Drawing.Point(264, 25);
            this.cmbLeftValue.Name = "cmbLeftValue";
            this.cmbLeftValue.Size = new System.Drawing.Size(175, 21);
            this.cmbLeftValue.TabIndex = 5;
            this.cmbLeftValue.TextChanged += new System.EventHandler(this.cmbLeftValue_TextChanged);
            this.cmbLeftValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cmbLeftValue_KeyUp);
            this.cmbLeftValue.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmbLeftValue_MouseUp);
            this.cmbLeftValue.GotFocus += new System.EventHandler(this.cmbLeftValue_GotFocus);
            this.cmbLeftValue.LostFocus += new System.EventHandler(this.cmbLeftValue_LostFocus);
            // 
            // cmbRightValue
            // 
            this.cmbRightValue.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.cmbRightValue.Enabled = false;
            this.cmbRightValue.FormattingEnabled = true;
            this.cmbRightValue.Location = new System.Drawing.Point(476, 24);
            this.cmbRightValue.Name = "cmbRightValue";
            this.cmbRightValue.Size = new System.Drawing.Size(170, 21);
            this.cmbRightValue.TabIndex = 7;
            this.cmbRightValue.TextChanged += new System.EventHandler(this.cmbLeftValue_TextChanged);
            this.cmbRightValue.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmbLeftValue_MouseUp);
            this.cmbRightValue.GotFocus += new System.EventHandler(this.cmbLeftValue_GotFocus);
            this.cmbRightValue.LostFocus += new System.EventHandler(this.cmbLeftValue_LostFocus);
            // 
            // Label4
            // 
            this.Label4.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.Label4.AutoSize = true;
            this.Label4.Enabled = false;
            this.Label4.Location = new System.Drawing.Point(445, 28);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(25, 13);
            this.Label4.TabIndex = 6;
            this.Label4.Text = "and";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(566, 306);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(480, 306);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 18;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // rptRules
            // 
            this.rptRules.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.rptRules.Location = new System.Drawing.Point(8, 81);
            this.rptRules.Name = "rptRules";
            this.rptRules.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptRules.OcxState")));
            this.rptRules.Size = new System.Drawing.Size(638, 219);
            this.rptRules.TabIndex = 16;
            this.rptRules.SelectionChanged += new System.EventHandler(this.rptRules_SelectionChanged);
            this.rptRules.KeyDownEvent += new _DReportControlEvents_KeyDownEventHandler(this.rptRules_KeyDownEvent);
            this.rptRules.MouseDownEvent += new _DReportControlEvents_MouseDownEventHandler(this.rptRules_MouseDownEvent);
            this.rptRules.PreviewKeyDownEvent += new _DReportControlEvents_PreviewKeyDownEventHandler(this.rptRules_PreviewKeyDownEvent);
            this.rptRules.RecordsDropped += new _DReportControlEvents_RecordsDroppedEventHandler(this.rptRules_RecordsDropped);
            // 
            // btnDown
            // 
            this.btnDown.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnDown.Enabled = false;
            this.btnDown.Location = new System.Drawing.Point(622, 51);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(24, 24);
            this.btnDown.TabIndex = 15;
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnUp
            // 
            this.btnUp.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnUp.Enabled = false;
            this.btnUp.Location = new System.Drawing.Point(596, 51);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(24, 24);
            this.btnUp.TabIndex = 14;
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnNew.Location = new System.Drawing.Point(292, 51);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(70, 24);
            this.btnNew.TabIndex = 10;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnAdd.Enabled = false;
            this.btnAdd.Location = new System.Drawing.Point(368, 51);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(70, 24);
            this.btnAdd.TabIndex = 11;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnRemove.Enabled = false;
            this.btnRemove.Location = new System.Drawing.Point(444, 51);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(70, 24);
            this.btnRemove.TabIndex = 12;
            this.btnRemove.Text = "&Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // chkMatchCase
            // 
            this.chkMatchCase.AutoSize = true;
            this.chkMatchCase.Location = new System.Drawing.Point(8, 51);
            this.chkMatchCase.Name = "chkMatchCase";
            this.chkMatchCase.Size = new System.Drawing.Size(82, 17);
            this.chkMatchCase.TabIndex = 8;
            this.chkMatchCase.Text = "Match cas&e";
            this.chkMatchCase.UseVisualStyleBackColor = true;
            this.chkMatchCase.CheckedChanged += new System.EventHandler(this.cmbLeftValue_TextChanged);
            // 
            // chkMatchWord
            // 
            this.chkMatchWord.AutoSize = true;
            this.chkMatchWord.Location = new System.Drawing.Point(102, 51);
            this.chkMatchWord.Name = "chkMatchWord";
            this.chkMatchWord.Size = new System.Drawing.Size(113, 17);
            this.chkMatchWord.TabIndex = 9;
            this.chkMatchWord.Text = "Match &whole word";
            this.chkMatchWord.UseVisualStyleBackColor = true;
            this.chkMatchWord.CheckedChanged += new System.EventHandler(this.cmbLeftValue_TextChanged);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnClear.Enabled = false;
            this.btnClear.Location = new System.Drawing.Point(520, 51);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(70, 24);
            this.btnClear.TabIndex = 13;
            this.btnClear.Text = "Clear All";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // chkResetSelection
            // 
            this.chkResetSelection.AutoSize = true;
            this.chkResetSelection.Checked = true;
            this.chkResetSelection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkResetSelection.Location = new System.Drawing.Point(8, 306);
            this.chkResetSelection.Name = "chkResetSelection";
            this.chkResetSelection.Size = new System.Drawing.Size(135, 17);
            this.chkResetSelection.TabIndex = 17;
            this.chkResetSelection.Text = "Reset current selection";
            this.chkResetSelection.UseVisualStyleBackColor = true;
            // 
            // frmSelectionRules
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(654, 337);
            this.Controls.Add(this.rptRules);
            this.Controls.Add(this.chkResetSelection);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.chkMatchWord);
            this.Controls.Add(this.chkMatchCase);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.cmbRightValue);
            this.Controls.Add(this.cmbLeftValue);
            this.Controls.Add(this.cmbKind);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectionRules";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Selection Rules";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSelectionRules_FormClosed);
            this.Load += new System.EventHandler(this.frmSelectionRules_Load);
            ((System.ComponentModel.ISupportInitialize)(this.rptRules)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.ComboBox cmbType;
        internal System.Windows.Forms.ComboBox cmbKind;
        internal System.Windows.Forms.ComboBox cmbLeftValue;
        internal System.Windows.Forms.ComboBox cmbRightValue;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.CheckBox chkMatchCase;
        internal System.Windows.Forms.CheckBox chkMatchWord;
        internal System.Windows.Forms.Button btnNew;
        internal System.Windows.Forms.Button btnAdd;
        internal System.Windows.Forms.Button btnRemove;
        internal System.Windows.Forms.Button btnDown;
        internal System.Windows.Forms.Button btnUp;
        internal AxReportControl rptRules;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.Button btnClear;
        internal System.Windows.Forms.CheckBox chkResetSelection;
    }
}
