namespace ObteTo.Gcb.Extensibility
{
    partial class frmValidationRpt
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private AxXtremeCommandBars.AxCommandBars CmdBar1;
        private System.Windows.Forms.Panel pnlBase;
        private ObteTo.Gdm.Dialogs.FiltersView FiltersView1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmValidationRpt));
            this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            this.pnlBase = new System.Windows.Forms.Panel();
            this.DataGrid = new System.Windows.Forms.DataGridView();
            this.FiltersView1 = new ObteTo.Gdm.Dialogs.FiltersView();
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
            this.pnlBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // CmdBar1
            // 
            this.CmdBar1.Enabled = true;
            this.CmdBar1.Location = new System.Drawing.Point(12, 12);
            this.CmdBar1.Name = "CmdBar1";
            this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
            this.CmdBar1.Size = new System.Drawing.Size(24, 24);
            this.CmdBar1.TabIndex = 0;
            this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
            this.CmdBar1.ResizeEvent += new System.EventHandler(this.CmdBar1_ResizeEvent);
            // 
            // pnlBase
            // 
            this.pnlBase.Controls.Add(this.DataGrid);
            this.pnlBase.Controls.Add(this.FiltersView1);
            this.pnlBase.Location = new System.Drawing.Point(12, 42);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Size = new System.Drawing.Size(627, 306);
            this.pnlBase.TabIndex = 1;
            // 
            // DataGrid
            // 
            this.DataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.DataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DataGrid.Location = new System.Drawing.Point(3, 51);
            this.DataGrid.Name = "DataGrid";
            this.DataGrid.Size = new System.Drawing.Size(456, 191);
            this.DataGrid.TabIndex = 1;
            this.DataGrid.VirtualMode = true;
            // 
            // FiltersView1
            // 
            this.FiltersView1.DisableView = true;
            this.FiltersView1.Location = new System.Drawing.Point(3, 3);
            this.FiltersView1.Name = "FiltersView1";
            this.FiltersView1.Size = new System.Drawing.Size(394, 40);
            this.FiltersView1.TabIndex = 0;
            this.FiltersView1.TabStop = false;
            this.FiltersView1.SelectionChanged += new System.EventHandler(this.FiltersView1_SelectionChanged);
            // 
            // frmValidationRpt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(761, 507);
            this.Controls.Add(this.pnlBase);
            this.Controls.Add(this.CmdBar1);
            this.Name = "frmValidationRpt";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Validation Report";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmValidationRpt_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmValidationRpt_FormClosed);
            this.Load += new System.EventHandler(this.frmValidationRpt_Load);
            this.Shown += new System.EventHandler(this.frmValidationRpt_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
            this.pnlBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
