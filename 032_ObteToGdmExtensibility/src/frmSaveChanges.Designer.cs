using System;
using System.ComponentModel;
using System.Drawing;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using Ixbetia.WinACL;
using ObteTo.Gdm.Resources;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Controls;
using System.Collections.Generic;
using ObteTo.Gdm.Settings;
using Ixbetia.WinAGL;
using static ObteTo.Gdm.Settings.SettingsManager;

namespace ObteTo.Gdm.Extensibility
{
    partial class frmSaveChanges
    {
        #region Designer

        private IContainer components;
        internal Label lblInfo;
        internal ColumnHeader lvcName;
        internal Button btnCancel;
        internal Button btnNo;
        internal Button btnYes;
        internal ListView lvItems;

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null) components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.lvItems = new ListView();
            this.lvcName = new ColumnHeader();
            this.btnCancel = new Button();
            this.btnNo = new Button();
            this.btnYes = new Button();
            this.SuspendLayout();
            //
            // lblInfo
            //
            this.lblInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblInfo.Location = new Point(8, 8);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(374, 30);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "info...";
            //
            // lvItems
            //
            this.lvItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvItems.BackColor = SystemColors.Window;
            this.lvItems.Columns.AddRange(new[] { this.lvcName });
            this.lvItems.HeaderStyle = ColumnHeaderStyle.None;
            this.lvItems.HideSelection = false;
            this.lvItems.Location = new Point(11, 41);
            this.lvItems.Name = "lvItems";
            this.lvItems.ShowGroups = false;
            this.lvItems.Size = new Size(371, 175);
            this.lvItems.TabIndex = 1;
            this.lvItems.UseCompatibleStateImageBehavior = false;
            this.lvItems.View = View.Details;
            this.lvItems.SelectedIndexChanged += new EventHandler(this.lvItems_SelectedIndexChanged);
            //
            // lvcName
            //
            this.lvcName.Text = "Name";
            this.lvcName.Width = 350;
            //
            // btnCancel
            //
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(302, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // btnNo
            //
            this.btnNo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNo.DialogResult = DialogResult.No;
            this.btnNo.Location = new Point(216, 222);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new Size(80, 24);
            this.btnNo.TabIndex = 3;
            this.btnNo.Text = "No";
            this.btnNo.UseVisualStyleBackColor = true;
            //
            // btnYes
            //
            this.btnYes.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnYes.DialogResult = DialogResult.Yes;
            this.btnYes.Location = new Point(130, 222);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new Size(80, 24);
            this.btnYes.TabIndex = 2;
            this.btnYes.Text = "Yes";
            this.btnYes.UseVisualStyleBackColor = true;
            //
            // frmSaveChanges
            //
            this.AcceptButton = this.btnYes;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(394, 255);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lvItems);
            this.Controls.Add(this.lblInfo);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(410, 294);
            this.Name = "frmSaveChanges";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Save Changes";
            this.FormClosing += new FormClosingEventHandler(this.frmSaveChanges_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.frmSaveChanges_FormClosed);
            this.Load += new EventHandler(this.frmSaveChanges_Load);
            this.ResumeLayout(false);
        }

        #endregion

        #region Private Methods and Events

        #region --- Form Events

        private void lvItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            lvItems.SelectedItems.Clear();
        }
        private void frmSaveChanges_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            ApplyTheme(this);
            RestoreState(this);

            lblInfo.Text = ResModule.LoadResString(_State == TriState.True ? 102 : 101);
            lvItems.SmallImageList = GlobalResources.GetGlbResImageList(new[] { "500" }, ImageSize.Small);
            lvItems.BeginUpdate();
            ResumeLayout();

            var items = new List<ListViewItem>(50);
            items.AddRange(from x in (from frm in _MngRef.GetForms<IdeForm>(_Options) select new { frm, bs = _State == TriState.Default || (_State == TriState.True ? frm.CloseOnDisconnect : _State == TriState.False && !frm.CloseOnDisconnect) }) where (x.bs && x.frm.Changed && !string.IsNullOrEmpty(x.frm.Text)) let y = new { x.frm, bs = x.bs, sv = x.frm.Text.EndsWith("*", StringComparison.Ordinal) ? x.frm.Text.Substring(0, x.frm.Text.Length - 1) : x.frm.Text } select  lvItems.CreateItem(null, y.sv, GetImageKey(y.frm)));
            lvItems.Items.AddRange(items.ToArray());
            lvItems.EndUpdate();
            lvItems.Select();
        }
        private string GetImageKey(Form form)
        {
            if (form.Icon == null) return "500";

            try
            {
                var st = new System.IO.MemoryStream();
                form.Icon.Save(st);

                var key = CoreGlobals.ComputeHashToStr(st.ToArray());
                if (!lvItems.SmallImageList.Images.ContainsKey(key))
                {
                    lvItems.SmallImageList.Images.Add(key, new System.Drawing.Icon(form.Icon, new System.Drawing.Size(16, 16)));
                }
                st.Dispose();
                return key;
            }
            catch (Exception e) { Logger.Add(e, $"{nameof(frmSaveChanges)}_{nameof(GetImageKey)}"); }
            return "500";
        }
        private void frmSaveChanges_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveState(this);
        }
        private void frmSaveChanges_FormClosed(object sender, FormClosedEventArgs e)
        {
            Owner?.Activate();
        }

        #endregion

        #endregion
    }
}
