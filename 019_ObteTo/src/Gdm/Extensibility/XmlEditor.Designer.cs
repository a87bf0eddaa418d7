namespace ObteTo.Gdm.Extensibility
{
    partial class XmlEditor
    {
        private System.ComponentModel.IContainer components = null;

        internal ActiproSoftware.SyntaxEditor.SyntaxEditor SyntaxEditor1;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            ActiproSoftware.SyntaxEditor.Document document1 = new ActiproSoftware.SyntaxEditor.Document();
            this.SyntaxEditor1 = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
            this.SuspendLayout();
            // 
            // SyntaxEditor1
            // 
            this.SyntaxEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SyntaxEditor1.Document = document1;
            this.SyntaxEditor1.Location = new System.Drawing.Point(0, 0);
            this.SyntaxEditor1.Name = "SyntaxEditor1";
            this.SyntaxEditor1.Size = new System.Drawing.Size(600, 450);
            this.SyntaxEditor1.TabIndex = 2;
            this.SyntaxEditor1.DocumentTextChanged += new ActiproSoftware.SyntaxEditor.DocumentModificationEventHandler(this.SyntaxEditor1_DocumentTextChanged);
            this.SyntaxEditor1.OverwriteModeChanged += new System.EventHandler(this.SyntaxEditor1_OverwriteModeChanged);
            this.SyntaxEditor1.SelectionChanged += new ActiproSoftware.SyntaxEditor.SelectionEventHandler(this.SyntaxEditor1_SelectionChanged);
            this.SyntaxEditor1.UserInterfaceUpdate += new System.EventHandler(this.SyntaxEditor1_UserInterfaceUpdate);
            this.SyntaxEditor1.Click += new System.EventHandler(this.SyntaxEditor1_Click);
            this.SyntaxEditor1.DoubleClick += new System.EventHandler(this.SyntaxEditor1_DoubleClick);
            this.SyntaxEditor1.Enter += new System.EventHandler(this.SyntaxEditor1_Enter);
            this.SyntaxEditor1.GotFocus += new System.EventHandler(this.SyntaxEditor1_GotFocus);
            this.SyntaxEditor1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SyntaxEditor1_KeyUp);
            this.SyntaxEditor1.Leave += new System.EventHandler(this.SyntaxEditor1_Leave);
            this.SyntaxEditor1.LostFocus += new System.EventHandler(this.SyntaxEditor1_LostFocus);
            this.SyntaxEditor1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SyntaxEditor1_MouseUp);
            // 
            // XmlEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SyntaxEditor1);
            this.Name = "XmlEditor";
            this.Size = new System.Drawing.Size(600, 450);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
