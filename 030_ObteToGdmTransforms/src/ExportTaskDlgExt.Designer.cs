namespace ObteTo.Gdm.Transforms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Ixbetia;
    using Ixbetia.WinACL;
    class ExportTaskDlgExt : Ixbetia.WinACL.DialogExt
    {
        #region Fields (5)

        private readonly TransformManager _MngRef;
        private readonly ExportTask _Task;
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.CheckBox chkInteractive;
        internal System.Windows.Forms.CheckBox chkSilent;
        #endregion Fields 
        #region Event Handlers (3)

        private void ExportTaskDlgExt_OnClosing(object sender, EventArgs e)
        {
            _Task.Interactive = chkInteractive.Checked;
            _Task.Options &= ~TaskOption.Silent;
            if(_Task.Interactive)
            {
                if(chkSilent.Checked)
                {
                    _Task.Options |= TaskOption.Silent;
                }

            }

        }

        void chkInteractive_CheckedChanged(object sender, EventArgs e)
        {
            if(chkInteractive.Checked)
            {
                chkSilent.Enabled = true;
            }
            else
            {
                chkSilent.Checked = false;
                chkSilent.Enabled = false;
            }

        }

        void ExportTaskDlgExt_Load(object sender, System.EventArgs e)
        {
            chkSilent.Checked = _Task.IgnoreErrors;
            chkInteractive.Checked = _Task.Interactive;
        }

        #endregion Event Handlers 
        #region Constructors (1)

        public ExportTaskDlgExt(TransformManager manager,ExportTask task)
        {
            this.InitializeComponent();
            this._MngRef = manager;
            this._Task = task;
        }
        #endregion Constructors 
        #region Methods (2)

        private void InitializeComponent()
        {
            this.chkInteractive = new CheckBox();
            this.chkSilent = new CheckBox();
            this.SuspendLayout();

            this.chkInteractive.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.chkInteractive.AutoSize = true;
            this.chkInteractive.Checked = true;
            this.chkInteractive.CheckState = CheckState.Checked;
            this.chkInteractive.Location = new Point(195, 2);
            this.chkInteractive.Name = "chkInteractive";
            this.chkInteractive.Size = new Size(76, 17);
            this.chkInteractive.TabIndex = 5;
            this.chkInteractive.Text = "Interactive";
            this.chkInteractive.UseVisualStyleBackColor = true;

            this.chkInteractive.CheckedChanged += new EventHandler(chkInteractive_CheckedChanged);

            this.chkSilent.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.chkSilent.AutoSize = true;
            this.chkSilent.Location = new Point(282, 2);
            this.chkSilent.Name = "chkSilent";
            this.chkSilent.Size = new Size(86, 17);
            this.chkSilent.TabIndex = 6;
            this.chkSilent.Text = "Ignore Errors";
            this.chkSilent.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.chkSilent);
            this.Controls.Add(this.chkInteractive);
            this.Name = "ExportTaskDlgExt";
            this.Size = new Size(560, 24);

            this.OnClosing += new EventHandler(ExportTaskDlgExt_OnClosing);
            this.Load += new EventHandler(this.ExportTaskDlgExt_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if(disposing)
                {
                    if(this.components != null)
                    {
                        this.components.Dispose();
                    }

                }

            }
            finally
            {
                base.Dispose(disposing);
            }

        }

        #endregion Methods 
    }
}
