namespace ObteTo.Gdm.Extensibility
{
    partial class frmRtfEditor
    {
        private System.ComponentModel.IContainer components;
        internal AxXtremeCommandBars.AxCommandBars CmdBar1;
        internal System.Windows.Forms.RichTextBox RichTextBox1;

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRtfEditor));
            CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            RichTextBox1 = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)CmdBar1).BeginInit();
            SuspendLayout();
            // 
            // CmdBar1
            // 
            CmdBar1.Enabled = true;
            CmdBar1.Location = new System.Drawing.Point(12, 12);
            CmdBar1.Name = "CmdBar1";
            CmdBar1.OcxState = (System.Windows.Forms.AxHost.State)resources.GetObject("CmdBar1.OcxState");
            CmdBar1.Size = new System.Drawing.Size(24, 24);
            CmdBar1.TabIndex = 0;
            CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(CmdBar1_Execute);
            CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(CmdBar1_UpdateEvent);
            CmdBar1.ResizeEvent += new System.EventHandler(CmdBar1_ResizeEvent);
            // 
            // RichTextBox1
            // 
            RichTextBox1.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            RichTextBox1.Location = new System.Drawing.Point(39, 12);
            RichTextBox1.Margin = new System.Windows.Forms.Padding(0);
            RichTextBox1.Name = "RichTextBox1";
            RichTextBox1.Size = new System.Drawing.Size(786, 591);
            RichTextBox1.TabIndex = 1;
            RichTextBox1.Text = "";
            RichTextBox1.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(RichTextBox1_LinkClicked);
            RichTextBox1.SelectionChanged += new System.EventHandler(RichTextBox1_SelectionChanged);
            RichTextBox1.TextChanged += new System.EventHandler(RichTextBox1_TextChanged);
            RichTextBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(RichTextBox1_KeyUp);
            RichTextBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(RichTextBox1_MouseUp);
            // 
            // frmRtfEditor
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(834, 612);
            Controls.Add(RichTextBox1);
            Controls.Add(CmdBar1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmRtfEditor";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Rich Text Editor";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmRtfEditor_FormClosing);
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(frmRtfEditor_FormClosed);
            Load += new System.EventHandler(frmRtfEditor_Load);
            Shown += new System.EventHandler(frmRtfEditor_Shown);
            ((System.ComponentModel.ISupportInitialize)CmdBar1).EndInit();
            ResumeLayout(false);
        }
    }
}
