using System.Windows.Forms;
using System;
namespace ObteTo.Gdm.Dialogs
{

	partial class frmRelativeRule : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.Label lblInfo;
		internal System.Windows.Forms.Label Label6;
		internal System.Windows.Forms.TextBox txtResult;
		internal System.Windows.Forms.TextBox txtRule;
		internal System.Windows.Forms.Label Label5;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.NumericUpDown udInterval;
		internal System.Windows.Forms.DomainUpDown udPrefix;
		internal System.Windows.Forms.TableLayoutPanel pnlTable;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.PictureBox imgRule;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.Button btnCancel;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			GroupBox1 = new System.Windows.Forms.GroupBox();
			lblInfo = new System.Windows.Forms.Label();
			Label6 = new System.Windows.Forms.Label();
			txtResult = new System.Windows.Forms.TextBox();
			txtRule = new System.Windows.Forms.TextBox();
			Label5 = new System.Windows.Forms.Label();
			Label4 = new System.Windows.Forms.Label();
			Label3 = new System.Windows.Forms.Label();
			udInterval = new System.Windows.Forms.NumericUpDown();
			udPrefix = new System.Windows.Forms.DomainUpDown();
			pnlTable = new System.Windows.Forms.TableLayoutPanel();
			Label2 = new System.Windows.Forms.Label();
			Label1 = new System.Windows.Forms.Label();
			imgRule = new System.Windows.Forms.PictureBox();
			btnOK = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			GroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)udInterval).BeginInit();
			((System.ComponentModel.ISupportInitialize)imgRule).BeginInit();
			SuspendLayout();
			//
			//GroupBox1
			//
			GroupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			GroupBox1.Controls.Add(lblInfo);
			GroupBox1.Controls.Add(Label6);
			GroupBox1.Controls.Add(txtResult);
			GroupBox1.Controls.Add(txtRule);
			GroupBox1.Controls.Add(Label5);
			GroupBox1.Controls.Add(Label4);
			GroupBox1.Controls.Add(Label3);
			GroupBox1.Controls.Add(udInterval);
			GroupBox1.Controls.Add(udPrefix);
			GroupBox1.Controls.Add(pnlTable);
			GroupBox1.Controls.Add(Label2);
			GroupBox1.Controls.Add(Label1);
			GroupBox1.Controls.Add(imgRule);
			GroupBox1.Location = new System.Drawing.Point(8, 8);
			GroupBox1.Name = "GroupBox1";
			GroupBox1.Size = new System.Drawing.Size(424, 245);
			GroupBox1.TabIndex = 0;
			GroupBox1.TabStop = false;
			GroupBox1.Text = "Details";
			//
			//lblInfo
			//
			lblInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			lblInfo.Location = new System.Drawing.Point(77, 21);
			lblInfo.Name = "lblInfo";
			lblInfo.Size = new System.Drawing.Size(338, 32);
			lblInfo.TabIndex = 0;
			lblInfo.Text = "info...";
			//
			//Label6
			//
			Label6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			Label6.AutoSize = true;
			Label6.Location = new System.Drawing.Point(179, 72);
			Label6.Name = "Label6";
			Label6.Size = new System.Drawing.Size(41, 13);
			Label6.TabIndex = 4;
			Label6.Text = "interval";
			//
			//txtResult
			//
			txtResult.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			txtResult.BackColor = System.Drawing.SystemColors.Window;
			txtResult.ForeColor = System.Drawing.SystemColors.WindowText;
			txtResult.Location = new System.Drawing.Point(78, 211);
			txtResult.Name = "txtResult";
			txtResult.ReadOnly = true;
			txtResult.Size = new System.Drawing.Size(324, 20);
			txtResult.TabIndex = 11;
			txtResult.TabStop = false;
			//
			//txtRule
			//
			txtRule.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			txtRule.Location = new System.Drawing.Point(78, 177);
			txtRule.MaxLength = 75;
			txtRule.Name = "txtRule";
			txtRule.Size = new System.Drawing.Size(324, 20);
			txtRule.TabIndex = 9;
			txtRule.TextChanged += new System.EventHandler(txtRule_TextChanged);
            txtRule.GotFocus += new System.EventHandler(txtRule_GotFocus);
            txtRule.KeyPress += new KeyPressEventHandler(txtRule_KeyPress);
			txtRule.LostFocus += new System.EventHandler(txtRule_LostFocus);
			txtRule.MouseLeave += new System.EventHandler(UpDownEdit_MouseLeave);
			txtRule.MouseHover += new System.EventHandler(UpDownEdit_MouseHover);
			//
			//Label5
			//
			Label5.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			Label5.AutoSize = true;
			Label5.Location = new System.Drawing.Point(12, 214);
			Label5.Name = "Label5";
			Label5.Size = new System.Drawing.Size(40, 13);
			Label5.TabIndex = 10;
			Label5.Text = "Result:";
			//
			//Label4
			//
			Label4.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			Label4.AutoSize = true;
			Label4.Location = new System.Drawing.Point(12, 180);
			Label4.Name = "Label4";
			Label4.Size = new System.Drawing.Size(32, 13);
			Label4.TabIndex = 8;
			Label4.Text = "&Rule:";
			//
			//Label3
			//
			Label3.AutoSize = true;
			Label3.Location = new System.Drawing.Point(12, 72);
			Label3.Name = "Label3";
			Label3.Size = new System.Drawing.Size(33, 13);
			Label3.TabIndex = 1;
			Label3.Text = "Time:";
			//
			//udInterval
			//
			udInterval.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			udInterval.Location = new System.Drawing.Point(117, 70);
			udInterval.Maximum = new decimal(new int[] {999999, 0, 0, 0});
			udInterval.Minimum = new decimal(new int[] {999999, 0, 0, -2147483648});
			udInterval.Name = "udInterval";
			udInterval.Size = new System.Drawing.Size(60, 20);
			udInterval.TabIndex = 3;
			//
			//udPrefix
			//
			udPrefix.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			udPrefix.BackColor = System.Drawing.SystemColors.Window;
			udPrefix.Location = new System.Drawing.Point(78, 70);
			udPrefix.Name = "udPrefix";
			udPrefix.ReadOnly = true;
			udPrefix.Size = new System.Drawing.Size(36, 20);
			udPrefix.TabIndex = 2;
			udPrefix.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//pnlTable
			//
			pnlTable.AutoSize = true;
			pnlTable.BackColor = System.Drawing.SystemColors.Window;
			pnlTable.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			pnlTable.ColumnCount = 9;
			pnlTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42f));
			pnlTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34f));
			pnlTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34f));
			pnlTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34f));
			pnlTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34f));
			pnlTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34f));
			pnlTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34f));
			pnlTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34f));
			pnlTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 37f));
			pnlTable.Location = new System.Drawing.Point(78, 100);
			pnlTable.Margin = new System.Windows.Forms.Padding(0);
			pnlTable.Name = "pnlTable";
			pnlTable.RowCount = 5;
			pnlTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18f));
			pnlTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3f));
			pnlTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18f));
			pnlTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3f));
			pnlTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18f));
			pnlTable.Size = new System.Drawing.Size(327, 66);
			pnlTable.TabIndex = 7;
			//
			//Label2
			//
			Label2.AutoSize = true;
			Label2.Location = new System.Drawing.Point(12, 145);
			Label2.Name = "Label2";
			Label2.Size = new System.Drawing.Size(51, 13);
			Label2.TabIndex = 6;
			Label2.Text = "Absolute:";
			//
			//Label1
			//
			Label1.AutoSize = true;
			Label1.Location = new System.Drawing.Point(12, 124);
			Label1.Name = "Label1";
			Label1.Size = new System.Drawing.Size(49, 13);
			Label1.TabIndex = 5;
			Label1.Text = "Relative:";
			//
			//imgRule
			//
			imgRule.Location = new System.Drawing.Point(12, 21);
			imgRule.Name = "imgRule";
			imgRule.Size = new System.Drawing.Size(32, 32);
			imgRule.TabIndex = 24;
			imgRule.TabStop = false;
			//
			//btnOK
			//
			btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			btnOK.Location = new System.Drawing.Point(266, 259);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(80, 24);
			btnOK.TabIndex = 1;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new System.EventHandler(btnOK_Click);
			//
			//btnCancel
			//
			btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(352, 259);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(80, 24);
			btnCancel.TabIndex = 2;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			//
			//frmRelativeRule
			//
			AcceptButton = btnOK;
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(440, 290);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			Controls.Add(GroupBox1);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmRelativeRule";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Rule";
			FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmRelativeRule_FormClosing);
			FormClosed += new System.Windows.Forms.FormClosedEventHandler(frmRelativeRule_FormClosed);
			Load += new System.EventHandler(frmRelativeRule_Load);
			GroupBox1.ResumeLayout(false);
			GroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)udInterval).EndInit();
			((System.ComponentModel.ISupportInitialize)imgRule).EndInit();
			ResumeLayout(false);
		}
	}
}
