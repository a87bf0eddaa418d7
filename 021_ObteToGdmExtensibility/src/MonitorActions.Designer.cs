using System.Drawing;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
    partial class Monitor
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

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            try
            {
                var gr = e.Graphics;
                var rc = ClientRectangle;
                rc.Width--;
                rc.Height -= 2;
                gr.DrawRectangle(_BorderPen, rc);
            }
            catch
            {
            }
        }

        protected override void OnSystemColorsChanged(System.EventArgs e)
        {
            base.OnSystemColorsChanged(e);
            _BorderPen = new Pen(Ixbetia.WinAGL.WinGlobals.GetThemedBorderColor(Handle));
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            _BorderPen = new Pen(Ixbetia.WinAGL.WinGlobals.GetThemedBorderColor(Handle));
        }

        #region > Component Designer generated code <

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.MinimumSize = new System.Drawing.Size(75, 75);
            this.Name = nameof(Monitor);
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(250, 250);
            this.ResumeLayout(false);

        }

        #endregion

        #region > Constructors <

        public Monitor()
        {
            InitializeComponent();
            SetStyle(ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.DoubleBuffer, true);

            SetStyle(ControlStyles.ContainerControl | ControlStyles.Selectable, false);
            BackColor = SystemColors.Window;

            Size = new Size(386, 285);
            MinimumSize = new Size(75, 75);

            _Title = GetType().Name;
            _Options = MonitorOption.RunsOnline;

            if (_Dashboard != null) _IdeApp = _Dashboard.IdeApp;
        }

        #endregion
    }
}
