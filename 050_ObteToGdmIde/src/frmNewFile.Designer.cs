using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObteTo.Gdm.Ide
{
    internal partial class frmNewFile
    {
        private IContainer components;
        internal Label Label1;
        internal Label Label2;
        internal DataGridView dgCategories;
        internal DataGridView dgTypes;
        internal Button btnOpen;
        internal Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            try
            {
                if(disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            btnOpen = new Button();
            btnCancel = new Button();
            Label1 = new Label();
            Label2 = new Label();
            dgCategories = new DataGridView();
            dgTypes = new DataGridView();
            ((ISupportInitialize)dgCategories).BeginInit();
            ((ISupportInitialize)dgTypes).BeginInit();
            SuspendLayout();
            //
            // btnOpen
            //
            btnOpen.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOpen.Location = new Point(417, 340);
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new Size(80, 24);
            btnOpen.TabIndex = 5;
            btnOpen.Text = "Open";
            btnOpen.UseVisualStyleBackColor = true;
            btnOpen.Click += btnOpen_Click;
            //
            // btnCancel
            //
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(503, 340);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 24);
            btnCancel.TabIndex = 6;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            //
            // Label1
            //
            Label1.AutoSize = true;
            Label1.Location = new Point(8, 8);
            Label1.Name = "Label1";
            Label1.Size = new Size(60, 13);
            Label1.TabIndex = 0;
            Label1.Text = "&Categories:";
            //
            // Label2
            //
            Label2.AutoSize = true;
            Label2.Location = new Point(204, 8);
            Label2.Name = "Label2";
            Label2.Size = new Size(39, 13);
            Label2.TabIndex = 2;
            Label2.Text = "&Types:";
            //
            // dgCategories
            //
            dgCategories.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            dgCategories.BackgroundColor = SystemColors.Window;
            dgCategories.BorderStyle = BorderStyle.Fixed3D;
            dgCategories.Location = new Point(11, 24);
            dgCategories.Name = "dgCategories";
            dgCategories.ReadOnly = true;
            dgCategories.Size = new Size(190, 310);
            dgCategories.TabIndex = 1;
            dgCategories.CellPainting += dgCategories_CellPainting;
            dgCategories.SelectionChanged += dgCategories_SelectionChanged;
            //
            // dgTypes
            //
            dgTypes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgTypes.BackgroundColor = SystemColors.Window;
            dgTypes.BorderStyle = BorderStyle.Fixed3D;
            dgTypes.Location = new Point(207, 24);
            dgTypes.Name = "dgTypes";
            dgTypes.ReadOnly = true;
            dgTypes.Size = new Size(375, 310);
            dgTypes.TabIndex = 3;
            dgTypes.CellMouseDoubleClick += dgTypes_CellMouseDoubleClick;
            dgTypes.CellPainting += dgTypes_CellPainting;
            dgTypes.SelectionChanged += dgTypes_SelectionChanged;
            //
            // frmNewFile
            //
            AcceptButton = btnOpen;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            CancelButton = btnCancel;
            ClientSize = new Size(594, 372);
            Controls.Add(dgTypes);
            Controls.Add(dgCategories);
            Controls.Add(Label2);
            Controls.Add(Label1);
            Controls.Add(btnCancel);
            Controls.Add(btnOpen);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmNewFile";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "New File";
            FormClosed += frmNewFile_FormClosed;
            Load += frmNewFile_Load;
            ((ISupportInitialize)dgCategories).EndInit();
            ((ISupportInitialize)dgTypes).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
