using System.Windows.Forms;

namespace ObteTo.Gdm.Dialogs
{
    partial class OPRangePresets
    {
		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		///  Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components is not null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		#region Windows Form Designer generated code

		/// <summary>
		///  Required method for Designer support - do not modify
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new(typeof(OPRangePresets));
            Label4 = new Label();
            lvPresets = new ListView();
            chName = new ColumnHeader();
            chType = new ColumnHeader();
            pnlCmds = new Panel();
            tsCmds = new ToolStrip();
            tbNew = new ToolStripButton();
            tbEdit = new ToolStripButton();
            tbDelete = new ToolStripButton();
            pnlCmds.SuspendLayout();
            tsCmds.SuspendLayout();
            SuspendLayout();
            // 
            // Label4
            // 
            Label4.AutoSize = true;
            Label4.Location = new System.Drawing.Point(-3, 9);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(45, 13);
            Label4.TabIndex = 0;
            Label4.Text = "Presets:";
            // 
            // lvPresets
            // 
            lvPresets.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvPresets.Columns.AddRange(new ColumnHeader[] { chName, chType });
            lvPresets.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvPresets.HideSelection = false;
            lvPresets.Location = new System.Drawing.Point(0, 25);
            lvPresets.MultiSelect = false;
            lvPresets.Name = "lvPresets";
            lvPresets.Size = new System.Drawing.Size(533, 200);
            lvPresets.TabIndex = 1;
            lvPresets.UseCompatibleStateImageBehavior = false;
            lvPresets.View = View.Details;
            lvPresets.SelectedIndexChanged += lvPresets_SelectedIndexChanged;
            lvPresets.DoubleClick += lvPresets_DoubleClick;
            // 
            // chName
            // 
            chName.Text = "Name";
            chName.Width = 319;
            // 
            // chType
            // 
            chType.Text = "Type";
            chType.Width = 193;
            // 
            // pnlCmds
            // 
            pnlCmds.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pnlCmds.Controls.Add(tsCmds);
            pnlCmds.Location = new System.Drawing.Point(375, 0);
            pnlCmds.Name = "pnlCmds";
            pnlCmds.Size = new System.Drawing.Size(160, 24);
            pnlCmds.TabIndex = 8;
            // 
            // tsCmds
            // 
            tsCmds.BackColor = System.Drawing.Color.Transparent;
            tsCmds.Dock = DockStyle.None;
            tsCmds.GripStyle = ToolStripGripStyle.Hidden;
            tsCmds.Items.AddRange(new ToolStripItem[] { tbNew, tbEdit, tbDelete });
            tsCmds.Location = new System.Drawing.Point(0, 0);
            tsCmds.Name = "tsCmds";
            tsCmds.RenderMode = ToolStripRenderMode.Professional;
            tsCmds.Size = new System.Drawing.Size(161, 25);
            tsCmds.TabIndex = 0;
            tsCmds.Text = "ToolStrip1";
            tsCmds.ItemClicked += tsCmds_ItemClicked;
            // 
            // tbNew
            // 
            tbNew.Image = (System.Drawing.Image)resources.GetObject("tbNew.Image");
            tbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbNew.Name = "tbNew";
            tbNew.Size = new System.Drawing.Size(51, 22);
            tbNew.Text = "New";
            // 
            // tbEdit
            // 
            tbEdit.Enabled = false;
            tbEdit.Image = (System.Drawing.Image)resources.GetObject("tbEdit.Image");
            tbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbEdit.Name = "tbEdit";
            tbEdit.Size = new System.Drawing.Size(47, 22);
            tbEdit.Text = "Edit";
            // 
            // tbDelete
            // 
            tbDelete.Enabled = false;
            tbDelete.Image = (System.Drawing.Image)resources.GetObject("tbDelete.Image");
            tbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbDelete.Name = "tbDelete";
            tbDelete.Size = new System.Drawing.Size(60, 22);
            tbDelete.Text = "Delete";
            // 
            // OPRangePresets
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlCmds);
            Controls.Add(lvPresets);
            Controls.Add(Label4);
            Name = "OPRangePresets";
            pnlCmds.ResumeLayout(false);
            pnlCmds.PerformLayout();
            tsCmds.ResumeLayout(false);
            tsCmds.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

		#endregion

		internal Label Label4;
        internal ColumnHeader chName;
        internal ColumnHeader chType;
        internal ListView lvPresets;
        internal Panel pnlCmds;
        internal ToolStrip tsCmds;
        internal ToolStripButton tbNew;
        internal ToolStripButton tbEdit;
        internal ToolStripButton tbDelete;
    }
}
