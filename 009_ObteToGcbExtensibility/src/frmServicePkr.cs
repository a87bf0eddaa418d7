/*
 * A Windows Forms dialog that lets the user pick one service, or several through checkboxes, from
 * a tree. Load restores saved state, applies the theme and sets the description text. Shown and
 * the F5 key both call LoadServices, and F5 first resets the manager's Service types. OK stays
 * disabled until a node tagged with a ServiceInfo is selected or checked. OK then gathers those
 * infos and offers them to the manager's callback, which may cancel or handle the choice;
 * otherwise it stores them on the manager and closes with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Ixbetia.WinACL;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    internal partial class frmServicePkr : Form
    {
        #region Private Variables

        private readonly GcbManager _Manager;
        private readonly DialogActionEventHandler _Callback;
        private readonly FinaliserType _Type;
        private readonly SelectOption _Options;
        /// <summary>
        /// Re-entry guard for AfterCheck: check-state changes made inside that handler can raise
        /// AfterCheck again, and those nested calls return at once while this is true.
        /// </summary>
        private Boolean _IsChecking;

        private IContainer components;
        internal Button btnCancel;
        internal Button btnOK;
        internal Label lblDesc;
        internal TreeView tvServices;

        #endregion

        #region Button Handling

        private void btnOK_Click(Object sender, EventArgs e)
        {
            ServiceInfos infos = new ServiceInfos();

            // Checkbox mode takes every checked node whose Tag is a ServiceInfo and skips any
            // other nodes. Single mode relies on OK being enabled only when the selected node
            // carries a ServiceInfo.
            if (_Options.HasFlag(SelectOption.CheckBoxes))
            {
                infos.AddRange(tvServices.GetCheckedNodes().Where(tn => tn.Tag is ServiceInfo).Select(tn => (ServiceInfo)tn.Tag));
            }
            else
            {
                infos.Add(tvServices.SelectedNode.Tag as ServiceInfo);
            }

            if (_Callback != null)
            {
                DialogActionEventArgs args = new DialogActionEventArgs(DialogAction.Select, infos);
                _Callback(this, args);

                // Cancel keeps the dialog open and stores nothing. Handled closes it with
                // DialogResult.None without setting SelServices.
                if (args.Cancel)
                {
                    return;
                }

                if (args.Handled)
                {
                    this.DialogResult = DialogResult.None;
                    this.Close();

                    return;
                }
            }

            // Reached only when there is no callback, or when the callback neither cancelled nor
            // handled the selection.
            _Manager.SelServices = infos;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion

        #region Initialisation

        public frmServicePkr(GcbManager manager, FinaliserType type, SelectOption options)
        {
            this.InitializeComponent();

            _Manager = manager;
            // The callback is fetched once, here, and reused for every OK press.
            _Callback = manager.AcquireCallback();

            _Type = type;
            _Options = options;
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.lblDesc = new Label();
            this.tvServices = new TreeView();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(231, 269);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new Point(145, 269);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // lblDesc
            // 
            this.lblDesc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDesc.Location = new Point(8, 9);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new Size(303, 39);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.Text = "desc...";
            // 
            // tvServices
            // 
            this.tvServices.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tvServices.Indent = 16;
            this.tvServices.Location = new Point(11, 41);
            this.tvServices.Name = "tvServices";
            this.tvServices.ShowLines = false;
            this.tvServices.ShowRootLines = false;
            this.tvServices.Size = new Size(300, 221);
            this.tvServices.TabIndex = 1;
            this.tvServices.AfterCheck += new TreeViewEventHandler(this.tvServices_AfterCheck);
            this.tvServices.AfterSelect += new TreeViewEventHandler(this.tvServices_AfterSelect);
            this.tvServices.DoubleClick += new EventHandler(this.tvServices_DoubleClick);
            // 
            // frmServicePkr
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(322, 303);
            this.Controls.Add(this.tvServices);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblDesc);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmServicePkr";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Service";
            this.FormClosing += new FormClosingEventHandler(this.frmServicePkr_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.frmServicePkr_FormClosed);
            this.Load += new EventHandler(this.frmServicePkr_Load);
            this.Shown += new EventHandler(this.frmServicePkr_Shown);
            this.KeyUp += new KeyEventHandler(this.frmServicePkr_KeyUp);
            this.ResumeLayout(false);
        }

        #endregion

        #region Event Handling

        private void frmServicePkr_KeyUp(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.F5)
            {
                return;
            }

            // Resets the manager's Service types before reloading, so the reload is not served
            // from the state that is being refreshed.
            _Manager.ResetTypes(GcbMetaType.Service);
            this.LoadServices();
        }

        private void frmServicePkr_Shown(Object sender, EventArgs e)
        {
            // Processes pending window messages first, so the newly shown form can paint before
            // LoadServices runs on the UI thread.
            Application.DoEvents();
            this.LoadServices();
        }

        private void frmServicePkr_Load(Object sender, EventArgs e)
        {
            this.SuspendLayout();

            SettingsManager.RestoreState(this);
            SettingsManager.ApplyTheme(this);

            tvServices.ImageList = ResourceManager.SmallImageList;

            // The description is chosen by precedence: the default text, then the multi-select
            // text in checkbox mode, then the manager's Description if it is non-empty.
            lblDesc.Text = ResModule.LoadResString(131, "service");

            if (_Options.HasFlag(SelectOption.CheckBoxes) == true)
            {
                tvServices.CheckBoxes = true;
                lblDesc.Text = ResModule.LoadResString(215);
            }
            
            if (!String.IsNullOrEmpty(_Manager.Description) == true)
            {
                lblDesc.Text = _Manager.Description;
            }

            this.ResumeLayout();
        }

        private void frmServicePkr_FormClosing(Object sender, FormClosingEventArgs e)
        {
            SettingsManager.SaveState(this);
        }

        private void frmServicePkr_FormClosed(Object sender, FormClosedEventArgs e)
        {
            if (this.Owner != null)
            {
                this.Owner.Activate();
            }
        }

        #endregion

        #region Service Tree

        private void tvServices_DoubleClick(Object sender, EventArgs e)
        {
            if (_Options.HasFlag(SelectOption.CheckBoxes) == true)
            {
                return;
            }

            // Double-click acts as OK only in single mode, only when a node was actually hit, and
            // only when OK is enabled.
            if (tvServices.IsTreeNodeClicked() == true && btnOK.Enabled == true)
            {
                btnOK.PerformClick();
            }
        }

        private void tvServices_AfterSelect(Object sender, TreeViewEventArgs e)
        {
            if (_Options.HasFlag(SelectOption.CheckBoxes) == false)
            {
                btnOK.Enabled = tvServices.SelectedNode.Tag is ServiceInfo;
            }
        }

        private void tvServices_AfterCheck(Object sender, TreeViewEventArgs e)
        {
            if (_Options.HasFlag(SelectOption.CheckBoxes) == false || _IsChecking == true)
            {
                return;
            }

            _IsChecking = true;
            // Suppresses redrawing while the check states of many nodes change at once.
            tvServices.BeginUpdate();

            // First pushes the node's new state both up and down the tree. Then sets the ancestors
            // from whether the node reports any checked nodes, so an unchecked node with checked
            // descendants keeps its parents checked.
            e.Node.SetNodesCheckedState(e.Node.Checked, DirectionMethod.UpDown);
            e.Node.SetNodesCheckedState((e.Node.GetCheckedNodesCount(true) > 0), DirectionMethod.Up);

            tvServices.EndUpdate();
            _IsChecking = false;

            // OK becomes enabled only if at least one checked node carries a ServiceInfo.
            btnOK.Enabled = tvServices.GetCheckedNodes().Any(tn => tn.Tag is ServiceInfo);
        }

        private Boolean IsMatchingType(ServiceInfo info)
        {
            // Compares against the finaliser type passed to the constructor.
            return info.Type == _Type;
        }

        #endregion
    }
}
