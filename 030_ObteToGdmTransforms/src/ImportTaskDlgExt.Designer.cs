namespace ObteTo.Gdm.Transforms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using ObteTo.Gdm;
    using ObteTo.Gdm.API;
    using ObteTo.Gdm.Resources;
    using Ixbetia;
    using Ixbetia.WinACL;
    class ImportTaskDlgExt : DialogExt
    {
        #region Fields (7)

        internal System.Windows.Forms.CheckBox chkInteractive;
        internal System.Windows.Forms.CheckBox chkSilent;
        internal System.Windows.Forms.ComboBox cmbServer;

        private readonly TransformManager _MngRef;
        private readonly ImportTask _Task;

        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.Label Label1;
        #endregion Fields
        #region Event Handlers (3)

        private void ImportTaskDlgExt_OnClosing(object sender, EventArgs e)
        {
            if(cmbServer.SelectedItem != null)
            {
                this._Task.Server = (ServerUri)((ItemData)cmbServer.SelectedItem).Tag;
            }

            this._Task.Interactive = chkInteractive.Checked;
            _Task.Options &= ~TaskOption.Silent;
            if(this._Task.Interactive)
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

        void ImportTaskDlgExt_Load(object sender, System.EventArgs e)
        {
            this.cmbServer.Items.Clear();

            // the group policies can effect the way data displays in the GUI	
            if(GroupPolicies.HideServerUrls)
            {
                this.cmbServer.Populate<string>(
                    this._MngRef.Dialogs.GetAllServers(),
                    v =>
                    {
                        ServerUri vuri = new ServerUri(v);
                        return new ItemData(vuri.Name, Convert.ToString(vuri.Name), vuri);
                    });
            }
            else
            {
                this.cmbServer.Populate<string>(
                    this._MngRef.Dialogs.GetAllServers(),
                     v =>
                    {
                        ServerUri vuri = new ServerUri(v);
                        return new ItemData(vuri.Name + " (" + vuri.GetUri(false) + ")", Convert.ToString(vuri.Name), vuri);
                    });
            }

            chkSilent.Checked = this._Task.IgnoreErrors;
            chkInteractive.Checked = this._Task.Interactive;

            if(this.cmbServer.Items.Count > 0)
            {
                if(this._Task.HasServer)
                {
                    this.cmbServer.SelectByData(Convert.ToString(this._Task.Server.Name), true);
                }
                else
                {
                    this.cmbServer.SelectedIndex = 0;
                }
            }

        }
        #endregion Event Handlers
        #region Methods (1)

        // Private Methods (1) 

        private void InitializeControls()
        {
            this.SuspendLayout();

            this.cmbServer.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));

            this.ResumeLayout();

        }
        #endregion Methods
        #region Constructors (1)

        public ImportTaskDlgExt(TransformManager manager,ImportTask task)
        {
            this.InitializeComponent();
            this.InitializeControls();
            this._MngRef = manager;
            this._Task = task;
        }
        #endregion Constructors 

        private void InitializeComponent()
        {
            this.Label1 = new System.Windows.Forms.Label();
            this.cmbServer = new System.Windows.Forms.ComboBox();
            this.chkInteractive = new System.Windows.Forms.CheckBox();
            this.chkSilent = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(98, 3);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(41, 13);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Server:";
            // 
            // cmbServer
            // 
            this.cmbServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServer.FormattingEnabled = true;
            this.cmbServer.Location = new System.Drawing.Point(195, 0);
            this.cmbServer.Name = "cmbServer";
            this.cmbServer.Size = new System.Drawing.Size(246, 21);
            this.cmbServer.TabIndex = 1;
            // 
            // chkInteractive
            // 
            this.chkInteractive.AutoSize = true;
            this.chkInteractive.Checked = true;
            this.chkInteractive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInteractive.Location = new System.Drawing.Point(195, 27);
            this.chkInteractive.Name = "chkInteractive";
            this.chkInteractive.Size = new System.Drawing.Size(76, 17);
            this.chkInteractive.TabIndex = 2;
            this.chkInteractive.Text = "Interactive";
            this.chkInteractive.UseVisualStyleBackColor = true;
            this.chkInteractive.CheckedChanged += new System.EventHandler(this.chkInteractive_CheckedChanged);
            // 
            // chkSilent
            // 
            this.chkSilent.AutoSize = true;
            this.chkSilent.Location = new System.Drawing.Point(282, 27);
            this.chkSilent.Name = "chkSilent";
            this.chkSilent.Size = new System.Drawing.Size(86, 17);
            this.chkSilent.TabIndex = 3;
            this.chkSilent.Text = "Ignore Errors";
            this.chkSilent.UseVisualStyleBackColor = true;
            // 
            // ImportTaskDlgExt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkSilent);
            this.Controls.Add(this.chkInteractive);
            this.Controls.Add(this.cmbServer);
            this.Controls.Add(this.Label1);
            this.Name = "ImportTaskDlgExt";
            this.Size = new System.Drawing.Size(560, 49);
            this.OnClosing += new System.EventHandler(this.ImportTaskDlgExt_OnClosing);
            this.Load += new System.EventHandler(this.ImportTaskDlgExt_Load);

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
    }
}
