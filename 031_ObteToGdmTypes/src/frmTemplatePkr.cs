/*
 * Shows a picker dialog that lists either template views or the template hierarchy in a tree and
 * stores the chosen item on a TypesManager. The constructor fixes the mode and takes a callback
 * from the manager. Load sets the title and description text, Shown adds one root node, and child
 * nodes are built only when BeforeExpand meets a node that still holds the partial marker. F5
 * calls ResetTemplates and then brings the expanded parts of the tree in line with the manager,
 * recursing through nested templates. OK first passes the selection to the callback, which can
 * cancel or handle it, and otherwise writes it to SelTemplateView or SelTemplate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Settings;
using Resources = ObteTo.Gdm.Resources;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Types
{
    /// <summary>
    /// Each instance works in a single mode, either TemplateViews or Templates, and every handler
    /// branches on that mode.
    /// </summary>
    internal class frmTemplatePkr : Form
    {
        #region Interface Controls

        internal Label lblDesc;
        internal TreeView tvTemplates;
        internal Button btnCancel;
        internal Button btnOK;

        #endregion

        #region Private Fields

        /// <summary>
        /// Supplies the data shown in the tree and receives the chosen item when OK succeeds.
        /// </summary>
        private readonly TypesManager _MngRef;
        /// <summary>
        /// May be null, so btnOK_Click checks it before raising the select action.
        /// </summary>
        private readonly DialogActionEventHandler _Callback;
        /// <summary>
        /// The mode chosen at construction; it decides which root node is added, which node type
        /// enables OK and which collection is read.
        /// </summary>
        private readonly KeyRefType _RefType;

        #endregion

        #region Private Methods

        /// <summary>
        /// AfterSelect enables OK only for a node of the mode's leaf type, so SelectedNode here is
        /// a view or template node. If the callback sets Cancel, the dialog stays open. If it sets
        /// Handled, the dialog closes with DialogResult.None and nothing is stored on the manager.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_RefType == KeyRefType.TemplateViews)
            {
                // The node name was built by KeyInfo.GetKey from the item's id and code, so GetId
                // recovers the id used for the lookup.
                TemplateView view = _MngRef.TemplateViews.Find(KeyInfo.GetId(tvTemplates.SelectedNode.Name));
                if (_Callback != null)
                {
                    DialogActionEventArgs cbeArgs = new DialogActionEventArgs(DialogAction.Select, view);
                    _Callback(this, cbeArgs);
                    if (cbeArgs.Cancel)
                    {
                        return;
                    }
                    if (cbeArgs.Handled)
                    {
                        DialogResult = DialogResult.None;
                        Close();
                        return;
                    }
                }
                // Reached only when there is no callback, or the callback set neither Cancel nor
                // Handled.
                _MngRef.SelTemplateView = view;
            }
            else if (_RefType == KeyRefType.Templates)
            {
                Template template = _MngRef.Templates.FindChild(KeyInfo.GetId(tvTemplates.SelectedNode.Name));
                if (_Callback != null)
                {
                    DialogActionEventArgs cbeArgs = new DialogActionEventArgs(DialogAction.Select, template);
                    _Callback(this, cbeArgs);
                    if (cbeArgs.Cancel)
                    {
                        return;
                    }
                    if (cbeArgs.Handled)
                    {
                        DialogResult = DialogResult.None;
                        Close();
                        return;
                    }
                }
                _MngRef.SelTemplate = template;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Runs on F5 and reconciles the tree in place, so expansion state and existing nodes
        /// survive where the data still matches.
        /// </summary>
        private void RefreshTemplates()
        {
            using (new WaitCursor())
            {
                // Called first so the collections read below reflect the manager's state after the
                // reset.
                _MngRef.ResetTemplates();

                #region Template Views

                // Shown adds only the root for the current mode, so one of the two root lookups
                // finds nothing and its block is skipped.
                TreeNode tvNode = tvTemplates.Nodes.FindNode(KeyInfo.GetKey(KeyRefType.TemplateViews), true);
                if (tvNode != null)
                {
                    TemplateViews views = _MngRef.TemplateViews;
                    if (views.Count > 0)
                    {
                        // A node still holding the partial marker has never loaded its children,
                        // so BeforeExpand will build them fresh and there is nothing to update
                        // here.
                        if (!tvNode.IsPartialNode())
                        {
                            if (tvNode.IsExpanded)
                            {
                                #region Refresh

                                // Renames nodes that already exist and adds nodes for new views.
                                // Pruning follows, because deleted views still have nodes.
                                foreach (TemplateView view in views)
                                {
                                    string tvNodeName = KeyInfo.GetKey(KeyRefType.TemplateView, view.Id, view.Code);
                                    TreeNode tvChild = tvNode.FindNode(tvNodeName, false);
                                    if (tvChild != null)
                                    {
                                        tvChild.Text = view.Name;
                                    }
                                    else
                                    {
                                        tvNode.Nodes.Add(tvNodeName, view.Name, "1228", "1228");
                                    }
                                }
                                // Example: the tree holds 4 view nodes and the manager now has 3.
                                // The loop leaves 4 nodes, the counts differ, the stale node is
                                // removed and the loop stops once the count is 3.
                                if (tvNode.Nodes.Count != views.Count)
                                {
                                    foreach (TreeNode tvChild in
                                        from tn in tvNode.FindNodes(KeyRefType.TemplateView, false)
                                        where (!views.Contains(KeyInfo.GetId(tn.Name)))
                                        select tn)
                                    {
                                        tvChild.Remove();
                                        if (tvNode.Nodes.Count == views.Count)
                                        {
                                            break;
                                        }
                                    }
                                }

                                #endregion
                            }
                            else
                            {
                                // A collapsed but loaded node drops its children and takes the
                                // marker again, so the next expand rebuilds it from current data.
                                tvNode.Nodes.Clear();

                                tvNode.AddPartialNode();
                            }
                        }
                    }
                    else
                    {
                        // An empty collection also removes any marker, so the node has nothing
                        // left to expand.
                        tvNode.Nodes.Clear();
                    }
                }

                #endregion

                #region Templates

                tvNode = tvTemplates.Nodes.FindNode(KeyInfo.GetKey(KeyRefType.Templates), true);
                if (tvNode == null)
                {
                    return;
                }

                Templates templates = _MngRef.Templates;
                if (templates.Count > 0)
                {
                    // This return ends the whole method, because the Templates block is the last
                    // step.
                    if (tvNode.IsPartialNode())
                    {
                        return;
                    }

                    if (tvNode.IsExpanded)
                    {
                        RefreshTemplates(templates, tvNode);
                    }
                    else
                    {
                        tvNode.Nodes.Clear();

                        tvNode.AddPartialNode();
                    }
                }
                else
                {
                    tvNode.Nodes.Clear();
                }

                #endregion
            }
        }

        /// <summary>
        /// Reconciles one level of the template tree against one collection. It recurses only into
        /// expanded child nodes that have already loaded their children, and uses the same rename,
        /// add and prune steps as the view refresh.
        /// </summary>
        private void RefreshTemplates(Templates templates, TreeNode parentNode)
        {
            foreach (Template template in templates)
            {
                string tnName = KeyInfo.GetKey(KeyRefType.Template, template.Id, template.Code);
                TreeNode tvNode = parentNode.FindNode(tnName, false);
                if (tvNode != null)
                {
                    tvNode.Text = template.Name;

                    if (template.ChildTemplates.Count > 0)
                    {
                        if (!tvNode.IsPartialNode())
                        {
                            if (tvNode.IsExpanded)
                            {
                                RefreshTemplates(template.ChildTemplates, tvNode);
                            }
                            else
                            {
                                tvNode.Nodes.Clear();

                                tvNode.AddPartialNode();
                            }
                        }
                    }
                    else
                    {
                        // A template that no longer has children loses its child nodes, including
                        // any marker.
                        tvNode.Nodes.Clear();
                    }
                }
                else
                {
                    tvNode = parentNode.Nodes.Add(tnName, template.Name, "1202", "1202");
                    if (template.ChildTemplates.Count > 0)
                    {
                        // A new node with children gets only the marker; its children load on
                        // first expand.
                        tvNode.AddPartialNode();
                    }
                }
            }

            // When the counts already match, no stale nodes can remain, so pruning is skipped.
            if (parentNode.Nodes.Count == templates.Count)
            {
                return;
            }

            foreach (TreeNode tvChild in
                from tn in parentNode.FindNodes(KeyRefType.Template, false)
                where (!templates.Contains(KeyInfo.GetId(tn.Name)))
                select tn)
            {
                tvChild.Remove();
                if (parentNode.Nodes.Count == templates.Count)
                {
                    return;
                }
            }
        }

        private void tvTemplates_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a node of the right type acts like OK. Clicks on empty space, or on
            // nodes that leave OK disabled, are ignored.
            if (tvTemplates.IsTreeNodeClicked() && btnOK.Enabled)
            {
                btnOK.PerformClick();
            }
        }

        private void tvTemplates_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // In Templates mode only template nodes enable OK, and in TemplateViews mode only view
            // nodes do. For any other mode the button state is left unchanged.
            btnOK.Enabled = _RefType == KeyRefType.Templates
                ? KeyInfo.GetRefType(e.Node.Name) == KeyRefType.Template
                : _RefType == KeyRefType.TemplateViews
                    ? KeyInfo.GetRefType(e.Node.Name) == KeyRefType.TemplateView
                    : btnOK.Enabled;
        }

        private void tvTemplates_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Nodes whose children are already loaded expand as they are. Only marked nodes are
            // filled.
            if (!e.Node.IsPartialNode())
            {
                return;
            }

            // BeginUpdate holds off repainting while the marker is replaced and many nodes are
            // added; EndUpdate at the end lets the tree redraw.
            tvTemplates.BeginUpdate();
            e.Node.Nodes.Clear();

            if (_RefType == KeyRefType.TemplateViews)
            {
                e.Node.Nodes.AddRange(_MngRef.TemplateViews
                    .Select<TemplateView, TreeNode>(view => tvTemplates.CreateNode(
                        KeyInfo.GetKey(KeyRefType.TemplateView, view.Id, view.Code), view.Name,
                        "1228", "1228")).ToArray());
            }
            else if (_RefType == KeyRefType.Templates)
            {
                Templates templates = null;
                // Only the Templates root added in Shown uses image key "1201", so that node lists
                // the top-level templates. Any other node finds its template by the id in its
                // name.
                if (e.Node.ImageKey == "1201")
                {
                    templates = _MngRef.Templates;
                }
                else
                {
                    Template template = _MngRef.Templates.FindChild(KeyInfo.GetId(e.Node.Name));
                    if (template != null)
                    {
                        templates = template.ChildTemplates;
                    }
                }

                // If the template is not found, the node is left with no children after the marker
                // is cleared.
                if (templates != null)
                {
                    List<TreeNode> treeNodes = new List<TreeNode>(templates.Count);
                    foreach (Template template in templates)
                    {
                        TreeNode tvChild = tvTemplates.CreateNode(
                            KeyInfo.GetKey(KeyRefType.Template, template.Id, template.Code), template.Name,
                            "1202", "1202");
                        // Nested templates with children get the marker, so the hierarchy loads
                        // one level per expand.
                        if (template.ChildTemplates.Count > 0)
                        {
                            tvChild.AddPartialNode();
                        }
                        treeNodes.Add(tvChild);
                    }
                    e.Node.Nodes.AddRange(treeNodes.ToArray());
                }
            }

            tvTemplates.EndUpdate();
        }

        #region Form Events

        private void frmTemplatePkr_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                RefreshTemplates();
            }
        }

        private void frmTemplatePkr_Shown(object sender, EventArgs e)
        {
            // Processes pending window messages before the root node is built under the wait
            // cursor.
            Application.DoEvents();

            using (new WaitCursor())
            {
                if (_RefType == KeyRefType.TemplateViews)
                {
                    TreeNode tvParent = tvTemplates.Nodes.Add(KeyInfo.GetKey(KeyRefType.TemplateViews),
                        "Template Views",
                        "1227", "1227");

                    if (_MngRef.TemplateViews.Count > 0)
                    {
                        // The marker is added only when there is data, so an empty collection
                        // gives a root that cannot be expanded.
                        tvParent.AddPartialNode(true);
                    }
                    // Selecting the root raises AfterSelect, which leaves OK disabled because the
                    // root is not a leaf type.
                    tvTemplates.SelectedNode = tvParent;
                }
                else if (_RefType == KeyRefType.Templates)
                {
                    TreeNode tvParent = tvTemplates.Nodes.Add(KeyInfo.GetKey(KeyRefType.Templates),
                        "Templates",
                        "1201", "1201");

                    if (_MngRef.Templates.Count > 0)
                    {
                        tvParent.AddPartialNode(true);
                    }

                    tvTemplates.SelectedNode = tvParent;
                }
            }
        }

        private void frmTemplatePkr_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            // Restores the state saved by FormClosing, then applies the theme.
            SettingsManager.RestoreState(this);
            SettingsManager.ApplyTheme(this);

            tvTemplates.ImageList = Resources.ResourceManager.SmallImageList;

            if (_RefType == KeyRefType.TemplateViews)
            {
                Text = "Template Views";
                lblDesc.Text = ResModule.LoadResString(131, "template view");
                if (!string.IsNullOrEmpty(_MngRef.Description))
                {
                    // A non-empty description on the manager replaces the default resource text.
                    lblDesc.Text = _MngRef.Description;
                }
            }
            else if (_RefType == KeyRefType.Templates)
            {
                Text = "Templates";
                lblDesc.Text = ResModule.LoadResString(131, "template");
                if (!string.IsNullOrEmpty(_MngRef.Description))
                {
                    lblDesc.Text = _MngRef.Description;
                }

                Application.DoEvents();
            }

            ResumeLayout();
        }

        private void frmTemplatePkr_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves state on every close, whether by OK, Cancel or a handled callback, to pair
            // with RestoreState in Load.
            SettingsManager.SaveState(this);
        }

        private void frmTemplatePkr_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Owner != null)
            {
                // Gives focus back to the owner after the dialog closes.
                Owner.Activate();
            }
        }

        #endregion

        #region Class Events

        public frmTemplatePkr(TypesManager manager, KeyRefType refType)
        {
            InitializeComponent();

            _MngRef = manager;
            // The callback is taken once here and used for every OK press.
            _Callback = manager.AcquireCallback();
            _RefType = refType;
        }

        #endregion

        #endregion

        #region Designer Generated Code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The finally block makes sure base disposal runs even if disposing the components
            // throws.
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tvTemplates = new System.Windows.Forms.TreeView();
            this.lblDesc = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tvTemplates
            // 
            this.tvTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvTemplates.Indent = 16;
            this.tvTemplates.Location = new System.Drawing.Point(11, 55);
            this.tvTemplates.Name = "tvTemplates";
            this.tvTemplates.ShowLines = false;
            this.tvTemplates.ShowRootLines = false;
            this.tvTemplates.Size = new System.Drawing.Size(300, 221);
            this.tvTemplates.TabIndex = 0;
            this.tvTemplates.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvTemplates_BeforeExpand);
            this.tvTemplates.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvTemplates_AfterSelect);
            this.tvTemplates.DoubleClick += new System.EventHandler(this.tvTemplates_DoubleClick);
            // 
            // lblDesc
            // 
            this.lblDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDesc.Location = new System.Drawing.Point(10, 9);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(303, 39);
            this.lblDesc.TabIndex = 3;
            this.lblDesc.Text = "desc...";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(233, 283);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(147, 283);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmTemplatePkr
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(322, 316);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tvTemplates);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(338, 354);
            this.Name = "frmTemplatePkr";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Templates";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTemplatePkr_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmTemplatePkr_FormClosed);
            this.Load += new System.EventHandler(this.frmTemplatePkr_Load);
            this.Shown += new System.EventHandler(this.frmTemplatePkr_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmTemplatePkr_KeyUp);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
