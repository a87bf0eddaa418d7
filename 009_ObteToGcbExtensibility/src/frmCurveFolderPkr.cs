/*
 * Shows a dialog for picking a curve folder from a tree whose roots are the manager's private
 * and/or shared folder collections, as selected by the kind flags. The roots are added when the
 * form is shown, and child nodes are built on first expansion from the object stored in each
 * node's Tag. Each node's Name holds a key whose reference type decides both whether OK is enabled
 * and which folder kind is written back. On OK the selection is stored on the manager, an optional
 * callback may cancel or take over the close, and otherwise the dialog closes with OK.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;

using Ixbetia.WinACL;
#endregion

namespace ObteTo.Gcb.Extensibility
{
  /// <summary>
  /// Curve Folder User Interface.
  /// </summary>
  internal class frmCurveFolderPkr : Form
  {
    #region Private Fields
    private readonly GcbManager _Manager;
    private readonly DialogActionEventHandler _Callback;
    private readonly CurveFolderKind _Kind;
    private readonly SelectOption _Options;
    #endregion

    #region Designer Fields
    private IContainer components;
    internal Label lblDesc;
    internal Button btnCancel;
    internal Button btnOK;
    internal TreeView tvFolders;
    #endregion

    #region Event Handlers
    private void btnOK_Click(object sender, EventArgs e)
    {
      // The node's key decides which kind the selection belongs to; a key of any other reference
      // type leaves SelCurveFolderKind as it was.
      var keyInfo = new KeyInfo(tvFolders.SelectedNode.Name);
      switch (keyInfo.RefType)
      {
        case KeyRefType.FolderId:
        case KeyRefType.FolderCode:
          _Manager.SelCurveFolderKind = CurveFolderKind.Private;
          break;

        case KeyRefType.SharedFolderId:
        case KeyRefType.SharedFolderCode:
          _Manager.SelCurveFolderKind = CurveFolderKind.Shared;
          break;
      }
      // Root nodes carry a folder collection in Tag rather than a single folder, and the as-cast
      // yields null for any Tag that is not a CurveFolder.
      _Manager.SelCurveFolder = tvFolders.SelectedNode.Tag as CurveFolder;
      if (_Callback != null)
      {
        var args = new DialogActionEventArgs(DialogAction.Forward, _Manager.SelCurveFolder, _Manager.SelCurveFolderKind);
        _Callback(this, args);
        // On Cancel the dialog stays open, but the selection has already been stored on the
        // manager.
        if (args.Cancel)
          return;

        // Handled means the callback has dealt with the selection, so the dialog closes without
        // reporting OK.
        if (args.Handled)
        {
          DialogResult = DialogResult.None;
          Close();
          return;
        }
      }
      DialogResult = DialogResult.OK;
      Close();
    }

    private void tvFolders_DoubleClick(object sender, EventArgs e)
    {
      // Double-click acts as OK only under the IsTreeNodeClicked check and only while OK is
      // enabled, so the rules set in AfterSelect still apply.
      if (tvFolders.IsTreeNodeClicked() && btnOK.Enabled)
        btnOK.PerformClick();
    }

    private void tvFolders_AfterSelect(object sender, TreeViewEventArgs e)
    {
      var keyInfo = new KeyInfo(e.Node.Name);
      switch (keyInfo.RefType)
      {
        case KeyRefType.FolderId:
        case KeyRefType.SharedFolderId:
          // FolderId and SharedFolderId keys belong to the two root nodes, so NoGrandFolder stops
          // a whole root from being chosen; every other node enables OK.
          btnOK.Enabled = !_Options.HasFlag(SelectOption.NoGrandFolder);
          break;

        default:
          btnOK.Enabled = true;
          break;
      }
    }

    private void tvFolders_BeforeExpand(object sender, TreeViewCancelEventArgs e)
    {
      // Children are built here only when IsPartialNode reports the node as partial, and the
      // placeholder is cleared before they are added.
      if (!e.Node.IsPartialNode())
        return;

      tvFolders.BeginUpdate();
      e.Node.Nodes.Clear();
      var nodes = new List<TreeNode>(100);
      var keyInfo = new KeyInfo(e.Node.Name);
      // Root keys hold a CurveFolders collection in Tag, and deeper nodes hold a CurveFolder whose
      // ChildFolders are listed. The children of roots get FolderCode or SharedFolderCode keys,
      // and deeper children reuse the parent's reference type. For example, expanding Shared
      // Folders gives SharedFolderCode nodes, and expanding one of those gives SharedFolderCode
      // children again, so the private or shared kind carries down the tree.
      switch (keyInfo.RefType)
      {
        case KeyRefType.FolderId:
          foreach (var folder in (CurveFolders)e.Node.Tag)
          {
            var node = tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.FolderCode, folder.Id, folder.Code), folder.Name, "702", "702");
            node.Tag = folder;
            if (folder.HasChildFolders)
              node.AddPartialNode(false);
            nodes.Add(node);
          }
          break;

        case KeyRefType.SharedFolderId:
          foreach (var folder in (CurveFolders)e.Node.Tag)
          {
            var node = tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.SharedFolderCode, folder.Id, folder.Code), folder.Name, "702", "702");
            node.Tag = folder;
            if (folder.HasChildFolders)
              node.AddPartialNode(false);
            nodes.Add(node);
          }
          break;

        default:
          foreach (var folder in ((CurveFolder)e.Node.Tag).ChildFolders)
          {
            var node = tvFolders.CreateNode(KeyInfo.GetKey(keyInfo.RefType, folder.Id, folder.Code), folder.Name, "702", "702");
            node.Tag = folder;
            if (folder.HasChildFolders)
              node.AddPartialNode(false);
            nodes.Add(node);
          }
          break;
      }
      // All children are added in one AddRange between BeginUpdate and EndUpdate, so the tree
      // redraws once.
      e.Node.Nodes.AddRange(nodes.ToArray());
      tvFolders.EndUpdate();
    }

    private void frmCurveFolder_Shown(object sender, EventArgs e)
    {
      // Pending messages are processed first so the form can paint before the wait cursor and the
      // loading.
      Application.DoEvents();
      using (new WaitCursor())
      {
        if (_Kind.HasFlag(CurveFolderKind.Private))
        {
          var node = tvFolders.Nodes.Add(KeyInfo.GetKey(KeyRefType.FolderId), "My Folders", "708", "708");
          node.Tag = _Manager.LocalCurveFolders;
          // A root gets an expand placeholder only when its collection has entries.
          if (_Manager.LocalCurveFolders.Count > 0)
            node.AddPartialNode(false);
        }
        if (_Kind.HasFlag(CurveFolderKind.Shared))
        {
          var node = tvFolders.Nodes.Add(KeyInfo.GetKey(KeyRefType.SharedFolderId), "Shared Folders", "710", "710");
          node.Tag = _Manager.SharedCurveFolders;
          if (_Manager.SharedCurveFolders.Count > 0)
            node.AddPartialNode(false);
        }
        // With neither kind flag set there are no roots, so nothing is selected and OK stays
        // disabled.
        if (tvFolders.Nodes.Count < 1)
          return;

        // Selecting the first root fires AfterSelect, which sets the OK state. A lone root is
        // expanded, which loads its children through BeforeExpand.
        tvFolders.SelectedNode = tvFolders.Nodes[0];
        if (tvFolders.Nodes.Count == 1)
          tvFolders.SelectedNode.Expand();
      }
    }
    #endregion

    #region Constructors
    public frmCurveFolderPkr(GcbManager manager, CurveFolderKind kind, SelectOption options)
    {
      InitializeComponent();
      this._Manager = manager;
      // The callback is taken from the manager once, when the dialog is built. When it is null, OK
      // simply closes with OK.
      _Callback = _Manager.AcquireCallback();
      _Kind = kind;
      _Options = options;
    }
    #endregion

    #region File Events
    private void frmCurveFolderPkr_Load(object sender, EventArgs e)
    {
      SuspendLayout();
      SettingsManager.RestoreState(this);
      SettingsManager.ApplyTheme(this);
      // The resource text is the default, and the manager's Description and Title replace it only
      // when they are not blank.
      lblDesc.Text = ResModule.LoadResString(131, "folder");
      if (!string.IsNullOrWhiteSpace(_Manager.Description))
        lblDesc.Text = _Manager.Description;
      if (!string.IsNullOrWhiteSpace(_Manager.Title))
        Text = _Manager.Title;
      tvFolders.ImageList = ResourceManager.SmallImageList;
      ResumeLayout();
    }

    private void frmCurveFolderPkr_FormClosed(object sender, FormClosedEventArgs e)
    {
      Owner?.Activate();
    }

    private void frmCurveFolderPkr_FormClosing(object sender, FormClosingEventArgs e)
    {
      // The state saved here is restored by RestoreState in Load.
      SettingsManager.SaveState(this);
    }
    #endregion

    #region Designer
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      lblDesc = new Label();
      btnCancel = new Button();
      btnOK = new Button();
      tvFolders = new TreeView();
      SuspendLayout();
      // lblDesc
      lblDesc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      lblDesc.Location = new Point(10, 9);
      lblDesc.Name = "lblDesc";
      lblDesc.Size = new Size(303, 39);
      lblDesc.TabIndex = 0;
      lblDesc.Text = "desc...";
      // btnCancel
      btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Location = new Point(231, 282);
      btnCancel.Name = "btnCancel";
      btnCancel.Size = new Size(80, 24);
      btnCancel.TabIndex = 3;
      btnCancel.Text = "Cancel";
      btnCancel.UseVisualStyleBackColor = true;
      // btnOK
      btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnOK.Enabled = false;
      btnOK.Location = new Point(145, 282);
      btnOK.Name = "btnOK";
      btnOK.Size = new Size(80, 24);
      btnOK.TabIndex = 2;
      btnOK.Text = "OK";
      btnOK.UseVisualStyleBackColor = true;
      btnOK.Click += btnOK_Click;
      // tvFolders
      tvFolders.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      tvFolders.HideSelection = false;
      tvFolders.Indent = 16;
      tvFolders.Location = new Point(11, 55);
      tvFolders.Name = "tvFolders";
      tvFolders.ShowLines = false;
      tvFolders.Size = new Size(300, 221);
      tvFolders.TabIndex = 1;
      tvFolders.BeforeExpand += tvFolders_BeforeExpand;
      tvFolders.AfterSelect += tvFolders_AfterSelect;
      tvFolders.DoubleClick += tvFolders_DoubleClick;
      // frmCurveFolderPkr
      AcceptButton = btnOK;
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = btnCancel;
      ClientSize = new Size(322, 315);
      Controls.Add(lblDesc);
      Controls.Add(btnCancel);
      Controls.Add(btnOK);
      Controls.Add(tvFolders);
      MaximizeBox = false;
      MinimizeBox = false;
      MinimumSize = new Size(338, 354);
      Name = "frmCurveFolderPkr";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "Curve Folders";
      FormClosing += frmCurveFolderPkr_FormClosing;
      FormClosed += frmCurveFolderPkr_FormClosed;
      Load += frmCurveFolderPkr_Load;
      Shown += frmCurveFolder_Shown;
      ResumeLayout(false);
    }
    #endregion
  }
}
