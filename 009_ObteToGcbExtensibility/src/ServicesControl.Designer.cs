namespace ObteTo.Gcb.Extensibility
{
    partial class ServicesControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServicesControl));
            this.tsCmds = new System.Windows.Forms.ToolStrip();
            this.tbRemove = new System.Windows.Forms.ToolStripButton();
            this.tbInfo = new System.Windows.Forms.ToolStripLabel();
            this.tbAdd = new System.Windows.Forms.ToolStripButton();
            this.pgParams = new AxXtremePropertyGrid.AxPropertyGrid();
            this.tsCmds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pgParams)).BeginInit();
            this.SuspendLayout();
            // 
            // tsCmds
            // 
            this.tsCmds.BackColor = System.Drawing.Color.Transparent;
            this.tsCmds.GripMargin = new System.Windows.Forms.Padding(0);
            this.tsCmds.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsCmds.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbRemove,
            this.tbInfo,
            this.tbAdd});
            this.tsCmds.Location = new System.Drawing.Point(0, 0);
            this.tsCmds.Name = "tsCmds";
            this.tsCmds.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tsCmds.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsCmds.Size = new System.Drawing.Size(424, 25);
            this.tsCmds.Stretch = true;
            this.tsCmds.TabIndex = 0;
            this.tsCmds.Visible = false;
            this.tsCmds.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsCmds_ItemClicked);
            // 
            // tbRemove
            // 
            this.tbRemove.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tbRemove.AutoSize = false;
            this.tbRemove.Image = ((System.Drawing.Image)(resources.GetObject("tbRemove.Image")));
            this.tbRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbRemove.Margin = new System.Windows.Forms.Padding(0);
            this.tbRemove.Name = "tbRemove";
            this.tbRemove.Size = new System.Drawing.Size(74, 23);
            this.tbRemove.Text = "Remove";
            this.tbRemove.ToolTipText = "Remove Service";
            // 
            // tbInfo
            // 
            this.tbInfo.Name = "tbInfo";
            this.tbInfo.Size = new System.Drawing.Size(98, 22);
            this.tbInfo.Text = "Selected services:";
            // 
            // tbAdd
            // 
            this.tbAdd.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tbAdd.AutoSize = false;
            this.tbAdd.Image = ((System.Drawing.Image)(resources.GetObject("tbAdd.Image")));
            this.tbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAdd.Margin = new System.Windows.Forms.Padding(0);
            this.tbAdd.Name = "tbAdd";
            this.tbAdd.Size = new System.Drawing.Size(54, 23);
            this.tbAdd.Text = "Add";
            this.tbAdd.ToolTipText = "Add Service";
            // 
            // pgParams
            // 
            this.pgParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgParams.Location = new System.Drawing.Point(0, 25);
            this.pgParams.Name = "pgParams";
            this.pgParams.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("pgParams.OcxState")));
            this.pgParams.Size = new System.Drawing.Size(424, 391);
            this.pgParams.TabIndex = 1;
            this.pgParams.ValueChanged += new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEventHandler(this.pgParams_ValueChanged);
            this.pgParams.InplaceButtonDown += new AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEventHandler(this.pgParams_InplaceButtonDown);
            // 
            // ServicesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pgParams);
            this.Controls.Add(this.tsCmds);
            this.Name = "ServicesControl";
            this.Size = new System.Drawing.Size(424, 416);
            this.tsCmds.ResumeLayout(false);
            this.tsCmds.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pgParams)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.ToolStrip tsCmds;
        internal System.Windows.Forms.ToolStripButton tbAdd;
        internal System.Windows.Forms.ToolStripButton tbRemove;
        private AxXtremePropertyGrid.AxPropertyGrid pgParams;
        private System.Windows.Forms.ToolStripLabel tbInfo;
    }
}
