using System.Windows.Forms;

namespace ObteTo.Gdm.Ide
{
	
	
	internal class frmDocViewer : Form
	{
		private System.ComponentModel.IContainer components;
		
		internal RichTextBox RtfViewer;

        public override bool Focused => RtfViewer.Focused;

        private void frmDocViewer_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                var r = ClientRectangle;

                r.Height -= 1;
                r.Width -= 1;

                e.Graphics.Clear(System.Drawing.SystemColors.Window);

                e.Graphics.DrawRectangle(new System.Drawing.Pen(_BorderClr), r);
            }
            catch
            {
            }
        }

        private System.Drawing.Color _BorderClr;

        private void frmDocViewer_SystemColorsChanged(object sender, System.EventArgs e)
        {
            _BorderClr = Ixbetia.WinAGL.WinGlobals.GetThemedBorderColor(Handle);
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
			_BorderClr = Ixbetia.WinAGL.WinGlobals.GetThemedBorderColor(Handle);
        }

        public frmDocViewer()
		{
			InitializeComponent();
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		
		private void InitializeComponent()
		{
            RtfViewer = new System.Windows.Forms.RichTextBox();
            SuspendLayout();
            // 
            // RtfViewer
            // 
            RtfViewer.BackColor = System.Drawing.SystemColors.Window;
            RtfViewer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            RtfViewer.Cursor = System.Windows.Forms.Cursors.Arrow;
            RtfViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            RtfViewer.Font = new System.Drawing.Font("Calibri", 11.25F);
            RtfViewer.Location = new System.Drawing.Point(1, 1);
            RtfViewer.Name = "RtfViewer";
            RtfViewer.ReadOnly = true;
            RtfViewer.Size = new System.Drawing.Size(228, 768);
            RtfViewer.TabIndex = 1;
            RtfViewer.TabStop = false;
            RtfViewer.Text = "";
            // 
            // frmDocViewer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(230, 770);
            Controls.Add(RtfViewer);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "frmDocViewer";
            Padding = new System.Windows.Forms.Padding(1);
            Text = "frmDocViewer";
            Paint += new System.Windows.Forms.PaintEventHandler(frmDocViewer_Paint);
            SystemColorsChanged += new System.EventHandler(frmDocViewer_SystemColorsChanged);
            ResumeLayout(false);

        }

    }
}
