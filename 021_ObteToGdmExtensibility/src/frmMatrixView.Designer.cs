namespace ObteTo.Gdm.Extensibility {
    partial class frmMatrixView {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            try {
                if (disposing && (components != null)) {
                    components.Dispose();
                }
            } finally {
                base.Dispose(disposing);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMatrixView));
            this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            this.MatrixDataChart1 = new ObteTo.Gdm.Extensibility.MatrixDataChart();
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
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
            this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
            this.CmdBar1.ResizeEvent += new System.EventHandler(this.CmdBar1_ResizeEvent);
            // 
            // MatrixDataChart1
            // 
            this.MatrixDataChart1.Location = new System.Drawing.Point(12, 42);
            this.MatrixDataChart1.Name = "MatrixDataChart1";
            this.MatrixDataChart1.Options = ObteTo.Gdm.Extensibility.DataChartOption.LabelButton;
            this.MatrixDataChart1.Size = new System.Drawing.Size(710, 436);
            this.MatrixDataChart1.TabIndex = 1;
            // 
            // frmMatrixView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 512);
            this.Controls.Add(this.MatrixDataChart1);
            this.Controls.Add(this.CmdBar1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMatrixView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Matrix Viewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMatrixView_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMatrixView_FormClosed);
            this.Load += new System.EventHandler(this.frmMatrixView_Load);
            this.Shown += new System.EventHandler(this.frmMatrixView_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal AxXtremeCommandBars.AxCommandBars CmdBar1;
        internal MatrixDataChart MatrixDataChart1;

    }
}
