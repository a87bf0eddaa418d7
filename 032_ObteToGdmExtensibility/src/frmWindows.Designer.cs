using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using Ixbetia.WinACL;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinAGL;
using static ObteTo.Gdm.Settings.SettingsManager;

namespace ObteTo.Gdm.Extensibility
{
    partial class frmWindows
    {
        #region Designer

        private IContainer components;
        internal ColumnHeader lvcName;
        internal ColumnHeader lvcType;
        internal ListView lvWindows;
        internal Button btnOK;
        internal Button btnActivate;
        internal Button btnClose;
        internal Button btnCascade;
        internal Button btnTileHorz;
        internal Button btnTileVert;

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
            this.lvWindows = new ListView();
            this.lvcName = new ColumnHeader();
            this.lvcType = new ColumnHeader();
            this.btnOK = new Button();
            this.btnActivate = new Button();
            this.btnClose = new Button();
            this.btnCascade = new Button();
            this.btnTileHorz = new Button();
            this.btnTileVert = new Button();
            this.SuspendLayout();
            //
            // lvWindows
            //
            this.lvWindows.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvWindows.BackColor = SystemColors.Window;
            this.lvWindows.Columns.AddRange(new[] { this.lvcName, this.lvcType });
            this.lvWindows.HideSelection = false;
            this.lvWindows.Location = new Point(8, 8);
            this.lvWindows.Name = "lvWindows";
            this.lvWindows.Size = new Size(456, 350);
            this.lvWindows.TabIndex = 0;
            this.lvWindows.UseCompatibleStateImageBehavior = false;
            this.lvWindows.View = View.Details;
            this.lvWindows.SelectedIndexChanged += new EventHandler(this.lvWindows_SelectedIndexChanged);
            this.lvWindows.DoubleClick += new EventHandler(this.lvWindows_DoubleClick);
            //
            // lvcName
            //
            this.lvcName.Text = "Name";
            this.lvcName.Width = 270;
            //
            // lvcType
            //
            this.lvcType.Text = "Type";
            this.lvcType.Width = 159;
            //
            // btnOK
            //
            this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.Cancel;
            this.btnOK.Location = new Point(470, 38);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(118, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            //
            // btnActivate
            //
            this.btnActivate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnActivate.DialogResult = DialogResult.OK;
            this.btnActivate.Enabled = false;
            this.btnActivate.Location = new Point(470, 8);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new Size(118, 24);
            this.btnActivate.TabIndex = 1;
            this.btnActivate.Text = "Activate";
            this.btnActivate.UseVisualStyleBackColor = true;
            this.btnActivate.Click += new EventHandler(this.btnActivate_Click);
            //
            // btnClose
            //
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.Enabled = false;
            this.btnClose.Location = new Point(470, 174);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(118, 24);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close Window(s)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnActivate_Click);
            //
            // btnCascade
            //
            this.btnCascade.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCascade.Location = new Point(470, 76);
            this.btnCascade.Name = "btnCascade";
            this.btnCascade.Size = new Size(118, 24);
            this.btnCascade.TabIndex = 3;
            this.btnCascade.Text = "Cascade";
            this.btnCascade.UseVisualStyleBackColor = true;
            this.btnCascade.Click += new EventHandler(this.btnActivate_Click);
            //
            // btnTileHorz
            //
            this.btnTileHorz.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnTileHorz.Location = new Point(470, 106);
            this.btnTileHorz.Name = "btnTileHorz";
            this.btnTileHorz.Size = new Size(118, 24);
            this.btnTileHorz.TabIndex = 4;
            this.btnTileHorz.Text = "Tile Horizontally";
            this.btnTileHorz.UseVisualStyleBackColor = true;
            this.btnTileHorz.Click += new EventHandler(this.btnActivate_Click);
            //
            // btnTileVert
            //
            this.btnTileVert.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnTileVert.Location = new Point(470, 136);
            this.btnTileVert.Name = "btnTileVert";
            this.btnTileVert.Size = new Size(118, 24);
            this.btnTileVert.TabIndex = 5;
            this.btnTileVert.Text = "Tile Vertically";
            this.btnTileVert.UseVisualStyleBackColor = true;
            this.btnTileVert.Click += new EventHandler(this.btnActivate_Click);
            //
            // frmWindows
            //
            this.AcceptButton = this.btnActivate;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(594, 367);
            this.Controls.Add(this.btnTileVert);
            this.Controls.Add(this.btnTileHorz);
            this.Controls.Add(this.btnCascade);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnActivate);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lvWindows);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(610, 406);
            this.Name = "frmWindows";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Windows";
            this.FormClosing += new FormClosingEventHandler(this.frmWindows_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.frmWindows_FormClosed);
            this.Load += new EventHandler(this.frmWindows_Load);
            this.ResumeLayout(false);
        }

        #endregion

        #region Private Methods and Events

        #region --- Form Events

        private void btnActivate_Click(object sender, EventArgs e)
        {
            if (sender.Equals(btnActivate))
            {
                if (lvWindows.SelectedItems.Count != 1) return;
                _MngRef.SelWindow = lvWindows.SelectedItems[0].Tag as Form;
                DialogResult = DialogResult.OK;
                Close();
            }
            else if (sender.Equals(btnClose))
            {
                for (var i = 0; i < lvWindows.SelectedItems.Count; i++)
                {
                    try
                    {
                        ((Form)lvWindows.SelectedItems[i].Tag).Close();
                        lvWindows.SelectedItems[i].Remove();
                        i--;
                    }
                    catch (Exception ex) { Logger.Add(ex, $"{nameof(frmWindows)}_{nameof(btnActivate_Click)}"); }
                }
            }
            else if (sender.Equals(btnCascade))
                _MngRef.IdeMain.LayoutMdi(MdiLayout.Cascade);
            else if (sender.Equals(btnTileHorz))
                _MngRef.IdeMain.LayoutMdi(MdiLayout.TileHorizontal);
            else if (sender.Equals(btnTileVert))
                _MngRef.IdeMain.LayoutMdi(MdiLayout.TileVertical);
        }
        private void lvWindows_DoubleClick(object sender, EventArgs e)
        {
            if (lvWindows.SelectedItems.Count == 1) btnActivate.PerformClick();
        }
        private void lvWindows_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnActivate.Enabled = lvWindows.SelectedItems.Count == 1;
            btnClose.Enabled = lvWindows.SelectedItems.Count > 0;
        }
        private void frmWindows_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            ApplyTheme(this);
            RestoreState(this);

            lvWindows.SmallImageList = GlobalResources.GetGlbResImageList(new[] { "500" }, ImageSize.Small);
            lvWindows.BeginUpdate();
            var items = new List<ListViewItem>(50);
            if (_Options.HasFlag(IdeMsgOption.MdiChildren))
            {
                foreach (Form frm in _MngRef.MdiChildren)
                {
                    var li = lvWindows.CreateItem(null, frm.Text, GetImageKey(frm));
                    li.Group = GetGroup(frm, IdeMsgOption.MdiChildren);
                    li.SubItems.Add("Tab window");
                    li.Tag = frm;
                    items.Add(li);
                }
            }
            if (_Options.HasFlag(IdeMsgOption.OwnedForms))
            {
                foreach (Form frm in _MngRef.OwnedForms.Where(frm => frm is not frmWindows && frm.Owner != null && !frm.IsMdiContainer && !frm.IsMdiChild && !frm.InvokeRequired))
                {
                    var li = lvWindows.CreateItem(null, frm.Text, GetImageKey(frm));
                    li.Group = GetGroup(frm, IdeMsgOption.OwnedForms);
                    li.SubItems.Add("External window");
                    li.Tag = frm;
                    items.Add(li);
                }
            }
            if (_Options.HasFlag(IdeMsgOption.ExternalForms))
            {
                foreach (Form frm in _MngRef.ExternalForms.Where(frm => frm is not frmWindows && frm.Owner == null && !frm.IsMdiContainer && !frm.IsMdiChild && !frm.InvokeRequired))
                {
                    var li = lvWindows.CreateItem(null, frm.Text, GetImageKey(frm));
                    li.Group = GetGroup(frm, IdeMsgOption.ExternalForms);
                    li.SubItems.Add("External window");
                    li.Tag = frm;
                    items.Add(li);
                }
            }
            lvWindows.Items.AddRange(items.ToArray());
            lvWindows.EndUpdate();
            ResumeLayout();
            lvWindows.Select();
        }
        private ListViewGroup GetGroup(Form form, IdeMsgOption recipient)
        {
            var sg = _Grouping?.Invoke(form, recipient);
            if (string.IsNullOrWhiteSpace(sg)) return null;
            var gp = lvWindows.Groups[sg];
            if (gp != null) return gp;
            gp = new ListViewGroup(sg, sg);
            lvWindows.Groups.Add(gp);
            return gp;
        }
        private string GetImageKey(Form form)
        {
            if (form.Icon == null) return "500";

            try
            {
                using (var st = new MemoryStream())
                {
                    form.Icon.Save(st);
                    var key = CoreGlobals.ComputeHashToStr(st.ToArray());
                    if (!lvWindows.SmallImageList.Images.ContainsKey(key))
                    {
                        lvWindows.SmallImageList.Images.Add(key, new Icon(form.Icon, new Size(16, 16)));
                    }
                    return key;
                }
            }
            catch (Exception e) { Logger.Add(e, $"{nameof(frmWindows)}_{nameof(GetImageKey)}"); }
            return "500";
        }
        private void frmWindows_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveState(this);
        }
        private void frmWindows_FormClosed(object sender, FormClosedEventArgs e)
        {
            Owner?.Activate();
        }

        #endregion

        #endregion
    }
}
