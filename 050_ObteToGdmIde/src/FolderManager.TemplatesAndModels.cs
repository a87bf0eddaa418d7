/*
 * Keeps the IDE folder tree's formula, template and template-view branches in step with the data
 * layer, and runs model commands (create, clone, edit, link, remove, delete) for the tree node
 * that was hit. A branch is only filled while it is expanded or the ExpandAll option is set;
 * otherwise its children are cleared and a partial node is added, and any branch holding a partial
 * node is left alone. The Folders_On* handlers apply single Created, Updated and Deleted changes
 * to visible nodes and fall back to a full refresh on Reset unless _RefreshByF5 is set. The model
 * commands read Folders.HitNodeInfo, open a Data dialog, and on OK call Folders.RaiseOnAfterSelect
 * so the selected node is shown again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Controls;
using FormulaInfo = ObteTo.Gdm.API.FormulaInfo;
using TemplateView = ObteTo.Gdm.API.TemplateView;

namespace ObteTo.Gdm.Ide
{
  /// <summary>
  /// Folder manager.
  /// </summary>
  internal partial class FolderManager : IdeHandlerExt
  {
    #region Helper functions

    /// <summary>
    /// Reconciles the formulas node with Data.Formulas. Not expanded and no ExpandAll: clear and
    /// add a partial node. List empty: clear with no partial node. Already partial: leave it.
    /// Expanded: add missing nodes and then drop stale ones. ExpandAll set but node collapsed:
    /// clear and add a partial node.
    /// </summary>
    private void RefreshFormulas(bool reset)
    {
      var node = Folders.FormulasNode;
      if (node == null) return;
      // The reset happens before Data.Formulas is read, so a reset call works on the list as it
      // stands after Data.ResetFormulas.
      if (reset) Data.ResetFormulas();
      if (MyApp.IdeApp.Options.HasFlag(IdeAppOption.ExpandAll) || node.IsExpanded)
      {
        var lst = Data.Formulas;
        if (lst.Count > 0)
        {
          if (node.IsPartialNode()) return;
          if (node.IsExpanded)
          {
            foreach (var fx in lst)
            {
              // The key combines Id and Name, so an existing node is reused only when both match;
              // a renamed formula gets a new node here.
              var key = KeyInfo.GetKey(KeyRefType.FormulaInfo, fx.Id, fx.Name);
              if (node.FindNode(key) == null) node.Nodes.Add(key, fx.Name, "1511", "1511");
            }
            // After missing nodes are added, equal counts mean there is nothing stale. Example: 3
            // formulas and 4 children means one stale node, and the sweep below stops as soon as 3
            // remain.
            if (node.Nodes.Count == lst.Count) return;
            // Staleness is judged by the code part of the node key (KeyInfo.GetCode), whereas the
            // template sweeps use KeyInfo.GetId.
            foreach (var tn in node.FindNodes(KeyRefType.FormulaInfo).Where(tn => !lst.Contains(KeyInfo.GetCode(tn.Name))))
            {
              tn.Remove();
              if (node.Nodes.Count == lst.Count) return;
            }
            return;
          }
          node.Nodes.Clear();
          node.AddPartialNode();
          return;
        }
        node.Nodes.Clear();
        return;
      }
      node.Nodes.Clear();
      node.AddPartialNode();
    }

    private void Folders_OnFormula(object sender, ExecutionEventArgs e)
    {
      var tn0 = Folders.FormulasNode;
      var fx0 = e.Item as FormulaInfo;
      // Reset is the only method accepted without a FormulaInfo item. A partial branch has no real
      // children to patch, so nothing is done.
      if (tn0 == null || tn0.IsPartialNode() || (fx0 == null && e.Method != ExecutionMethod.Reset)) return;
      switch (e.Method)
      {
        case ExecutionMethod.Created:
          // Created appends without checking for an existing node with the same key.
          tn0.Nodes.Add(KeyInfo.GetKey(KeyRefType.FormulaInfo, fx0.Id, fx0.Name), fx0.Name, "1511", "1511");
          break;
        case ExecutionMethod.Deleted:
          tn0.FindNode(KeyInfo.GetKey(KeyRefType.FormulaInfo, fx0.Id, fx0.Name))?.Remove();
          break;
        case ExecutionMethod.Reset:
          // Skipped while _RefreshByF5 is set; a reset flag is not passed, so the cached list is
          // kept.
          if (!_RefreshByF5) RefreshFormulas(false);
          break;
      }
    }

    /// <summary>
    /// Refreshes two sibling branches under AutoNode in turn: the flat template-view list, then the
    /// nested template tree through the overload below. A missing template-view node does not stop
    /// the template branch from being processed.
    /// </summary>
    private void RefreshTemplates(bool reset)
    {
      if (reset) Data.ResetTemplates();
      // The key indexer looks only at direct children of AutoNode.
      var tn0 = Folders.AutoNode.Nodes[KeyInfo.GetKey(KeyRefType.TemplateViews)];
      if (tn0 != null)
      {
        if (MyApp.IdeApp.Options.HasFlag(IdeAppOption.ExpandAll) || tn0.IsExpanded)
        {
          var lst = Data.TemplateViews;
          if (lst.Count > 0)
          {
            if (tn0.IsPartialNode())
            {
              //Do nothing.
            }
            else if (tn0.IsExpanded)
            {
              foreach (var tx in lst)
              {
                // The key uses Id and Code, not Name, so a rename is applied by updating Text on
                // the existing node.
                var key = KeyInfo.GetKey(KeyRefType.TemplateViewInfo, tx.Id, tx.Code);
                var tn = tn0.FindNode(key);
                if (tn != null)
                  tn.Text = tx.Name;
                else
                  tn0.Nodes.Add(key, tx.Name, "1228", "1228");
              }
              if (tn0.Nodes.Count == lst.Count)
              {
                //Do nothing.
              }
              else
              {
                // Stale template-view nodes are matched by the id in their key.
                foreach (var tn in tn0.FindNodes(KeyRefType.TemplateViewInfo).Where(tn => !lst.Contains(KeyInfo.GetId(tn.Name))))
                {
                  tn.Remove();
                  // Uses break rather than return so that the Templates branch below still gets
                  // refreshed.
                  if (tn0.Nodes.Count == lst.Count) break;
                }
              }
            }
            else
            {
              tn0.Nodes.Clear();
              tn0.AddPartialNode();
            }
          }
          else
            tn0.Nodes.Clear();
        }
        else
        {
          tn0.Nodes.Clear();
          tn0.AddPartialNode();
        }
      }
      tn0 = Folders.AutoNode.Nodes[KeyInfo.GetKey(KeyRefType.Templates)];
      if (tn0 == null) return;
      if (MyApp.IdeApp.Options.HasFlag(IdeAppOption.ExpandAll) || tn0.IsExpanded)
      {
        var templates = Data.Templates;
        if (templates.Count > 0)
        {
          if (tn0.IsPartialNode())
          { }
          else if (tn0.IsExpanded)
            RefreshTemplates(templates, tn0);
          else
          {
            tn0.Nodes.Clear();
            tn0.AddPartialNode();
          }
        }
        else
          tn0.Nodes.Clear();
      }
      else
      {
        tn0.Nodes.Clear();
        tn0.AddPartialNode();
      }
    }

    /// <summary>
    /// Recursive reconcile of one level of templates under parentNode. An existing node gets its
    /// Text updated; its children are refreshed recursively if expanded, replaced by a partial node
    /// if collapsed, or cleared if the template has no children. A new node gets a partial node
    /// only when the template has children.
    /// </summary>
    private void RefreshTemplates(Templates templates, TreeNode parentNode)
    {
      foreach (var template in templates)
      {
        var key = KeyInfo.GetKey(KeyRefType.TemplateInfo, template.Id, template.Code);
        var tn = parentNode.FindNode(key);
        if (tn != null)
        {
          tn.Text = template.Name;
          if (template.ChildTemplates.Count > 0)
          {
            if (tn.IsPartialNode())
            {
              //Do nothing.
            }
            else if (tn.IsExpanded)
              RefreshTemplates(template.ChildTemplates, tn);
            else
            {
              tn.Nodes.Clear();
              tn.AddPartialNode();
            }
          }
          else
            tn.Nodes.Clear();
        }
        else
        {
          // A node created here is never filled directly, even if it has children; it only
          // receives a partial node.
          tn = parentNode.Nodes.Add(key, template.Name, "1202", "1202");
          if (template.ChildTemplates.Count > 0) tn.AddPartialNode();
        }
      }
      // Same early exit as the formulas refresh: equal counts after adding missing nodes mean no
      // stale nodes remain at this level.
      if (parentNode.Nodes.Count == templates.Count) return;
      foreach (var tn in parentNode.FindNodes(KeyRefType.TemplateInfo).Where(tn => !templates.Contains(KeyInfo.GetId(tn.Name))))
      {
        tn.Remove();
        if (parentNode.Nodes.Count == templates.Count) return;
      }
    }

    private void Folders_OnTemplate(object sender, ExecutionEventArgs e)
    {
      // The Templates branch is looked up with FindNode(..., true), unlike RefreshTemplates, which
      // indexes AutoNode's direct children.
      var tn0 = Folders.AutoNode.FindNode(KeyInfo.GetKey(KeyRefType.Templates), true);
      if (tn0 == null) return;
      switch (e.Method)
      {
        case ExecutionMethod.Created:
        {
          if (tn0.IsPartialNode()) return;
          if (e.Item is Template template)
          {
            // A ParentId of 0 puts the new template at the top level; any other value attaches it
            // under its parent's node.
            if (template.ParentId != 0)
            {
              // The new child is added only if the parent template resolves and its node is
              // present and not partial. Otherwise nothing is added here, and a collapsed parent
              // holding a partial node is left as it is.
              var template2 = Data.Templates.FindChild(template.ParentId);
              if (template2 != null)
              {
                var tn2 = tn0.FindNode(KeyInfo.GetKey(KeyRefType.TemplateInfo, template2.Id, template2.Code), true);
                if (tn2 != null && !tn2.IsPartialNode())
                {
                  tn2 = tn2.Nodes.Add(KeyInfo.GetKey(KeyRefType.TemplateInfo, template.Id, template.Code), template.Name, "1202", "1202");
                  if (template.ChildTemplates.Count > 0 ) tn2.AddPartialNode();
                }
              }
            }
            else
            {
              var tn3 = tn0.Nodes.Add(KeyInfo.GetKey(KeyRefType.TemplateInfo, template.Id, template.Code), template.Name, "1202", "1202");
              if (template.ChildTemplates.Count > 0) tn3.AddPartialNode();
            }
            // Re-raises selection only when the Templates branch itself is selected.
            if (Folders.SelNodeRefType == KeyRefType.Templates) Folders.RaiseOnAfterSelect();
          }
        }
          break;

        case ExecutionMethod.Updated:
        {
          if (tn0.IsPartialNode()) return;
          if (e.Item is Template template)
          {
            var tn = tn0.FindNode(KeyInfo.GetKey(KeyRefType.TemplateInfo, template.Id, template.Code), true);
            if (tn == null) return;
            tn.Text = template.Name;
            if (Folders.SelNodeRefType == KeyRefType.Templates) Folders.RaiseOnAfterSelect();
          }
        }
          break;

        case ExecutionMethod.Deleted:
        {
          if (tn0.IsPartialNode()) return;
          if (e.Item is Template template)
          {
            var tn = tn0.FindNode(KeyInfo.GetKey(KeyRefType.TemplateInfo, template.Id, template.Code), true);
            if (tn == null) return;
            tn.Remove();
            if (Folders.SelNodeRefType == KeyRefType.Templates) Folders.RaiseOnAfterSelect();
          }
        }
          break;

        case ExecutionMethod.Reset:
          // Reset rebuilds both template branches through RefreshTemplates(false), keeping cached
          // data.
          if (!_RefreshByF5 && !tn0.IsPartialNode()) RefreshTemplates(false);
          break;

        case ExecutionMethod.Open:
          // Open carries a URI string instead of an item; non-template URIs are ignored.
          if (!ObteTo.Gdm.Base.UriBase.IsTemplateUri(e.ItemAsString)) return;
          MyApp.IdeFolders.GoToView(1319, Data.Templates.FindChild(e.ItemAsString, FindByMethod.Uri));
          break;
      }
    }

    /// <summary>
    /// Same event pattern as Folders_OnTemplate but for the flat template-view list, so every node
    /// is a direct child of the branch.
    /// </summary>
    private void Folders_OnTemplateView(object sender, ExecutionEventArgs e)
    {
      var tn0 = Folders.AutoNode.FindNode(KeyInfo.GetKey(KeyRefType.TemplateViews), true);
      if (tn0 == null) return;
      switch (e.Method)
      {
        case ExecutionMethod.Created:
        {
          if (tn0.IsPartialNode()) return;
          if (e.Item is TemplateView templateView)
          {
            tn0.Nodes.Add(KeyInfo.GetKey(KeyRefType.TemplateViewInfo, templateView.Id, templateView.Code), templateView.Name, "1228", "1228");
            if (Folders.SelNodeRefType == KeyRefType.TemplateViews) Folders.RaiseOnAfterSelect();
          }
        }
          break;

        case ExecutionMethod.Updated:
        {
          if (tn0.IsPartialNode()) return;
          if (e.Item is TemplateView templateView)
          {
            var tn = tn0.FindNode(KeyInfo.GetKey(KeyRefType.TemplateViewInfo, templateView.Id, templateView.Code), true);
            if (tn == null) return;
            tn.Text = templateView.Name;
            if (Folders.SelNodeRefType == KeyRefType.TemplateViews) Folders.RaiseOnAfterSelect();
          }
        }
          break;

        case ExecutionMethod.Deleted:
        {
          if (tn0.IsPartialNode()) return;
          if (e.Item is TemplateView templateView)
          {
            var tn = tn0.FindNode(KeyInfo.GetKey(KeyRefType.TemplateViewInfo, templateView.Id, templateView.Code), true);
            if (tn == null) return;
            tn.Remove();
            if (Folders.SelNodeRefType == KeyRefType.TemplateViews) Folders.RaiseOnAfterSelect();
          }
        }
          break;

        case ExecutionMethod.Reset:
          // Reset refreshes the template branch as well as the template-view branch, because
          // RefreshTemplates handles both.
          if (!_RefreshByF5 && !tn0.IsPartialNode()) RefreshTemplates(false);
          break;

        case ExecutionMethod.Open:
          if (!ObteTo.Gdm.Base.UriBase.IsTemplateUri(e.ItemAsString)) return;
          MyApp.IdeFolders.GoToView(1318, Data.TemplateViews.Find(e.ItemAsString, FindByMethod.Uri));
          break;
      }
    }

    /// <summary>
    /// Both ids must resolve in Workspace.Models before the link dialog opens. Selection is
    /// re-raised only when the source model is the selected node and the browser is in
    /// model-browser mode.
    /// </summary>
    private void CreateModelLinks(int fromModelId, int toModelId)
    {
      var fromModelInfo = Workspace.Models.Find(fromModelId);
      var toModelInfo = Workspace.Models.Find(toModelId);
      if ((fromModelInfo == null) || (toModelInfo == null)) return;
      if (Data.ShowModelLinks(fromModelInfo, toModelInfo, null) != DialogResult.OK) return;
      if ((Folders.SelNodeInfo.Id == fromModelInfo.Id) && (_BrowserExt.ViewMode == IdeViewMode.ModelBrowser))
        Folders.RaiseOnAfterSelect();
    }

    private void CreateModelLinks(IEnumerable<string> uris)
    {
      var uriArray = uris.AsArray();
      if (uriArray.Length == 0) return;
      var ki = Folders.HitNodeInfo;
      // Links are created only when the hit node is a model; any other node type ignores the URIs.
      if (ki.RefType == KeyRefType.ModelInfo) CreateModelLinks(Workspace.Models.Find(ki.Id), uriArray);
    }

    private void CreateModelLinks(ModelInfo fromModel, IEnumerable<string> uris)
    {
      var uriArray = uris.AsArray();
      if ((fromModel == null) || (uriArray.Length == 0)) return;
      // The wait cursor is shown before GetModelInfos resolves the URIs; if none resolve, the
      // method returns without showing the dialog.
      WaitCursor.Show();
      var modelList = API.GetModelInfos(uriArray);
      if (modelList.Count == 0) return;
      if (Data.ShowModelLinks(fromModel, modelList, null) != DialogResult.OK) return;
      if ((Folders.SelNodeInfo.Id == fromModel.Id) && (_BrowserExt.ViewMode == IdeViewMode.ModelBrowser))
        Folders.RaiseOnAfterSelect();
    }

    private void ShowModelProperties()
    {
      var ki = Folders.HitNodeInfo;
      if (ki.RefType != KeyRefType.ModelInfo) return;
      var model = Workspace.Models.Find(ki.Id);
      if (model != null) Data.ShowModelProperties(model, null);
    }

    /// <summary>
    /// Removes the model from the workspace collection only; it does not call
    /// ManagedAPI.DeleteModel.
    /// </summary>
    private void RemoveModel()
    {
      var ki = Folders.HitNodeInfo;
      var model = Workspace.Models.Find(ki.Id);
      // The lookup runs with the hit node's id before the RefType check, but nothing happens
      // unless both the type check and the lookup succeed.
      if (ki.RefType != KeyRefType.ModelInfo || model == null) return;
      Workspace.Models.Remove(model);
      Folders.RaiseOnAfterSelect();
    }

    /// <summary>
    /// Access is checked in two stages: CanDeleteModels before anything is shown, then CanDelete on
    /// the model's URI after the user confirms. Either check failing shows AccessDenied, with the
    /// URI only in the second case.
    /// </summary>
    private void DeleteModel()
    {
      if (PolicyControl.CanDeleteModels())
      {
        var ki = Folders.HitNodeInfo;
        var model = Workspace.Models.Find(ki.Id);
        if (ki.RefType != KeyRefType.ModelInfo || model == null) return;
        if (TaskDialog.Show(ResModule.LoadResString(217), TaskDialogIcon.Shield, TaskDialogButton.YesNo) == TaskDialogButton.No) return;
        if (PolicyControl.CanDelete(model.Uri))
        {
          // Selection is re-raised only when ManagedAPI.DeleteModel reports success.
          if (ManagedAPI.DeleteModel(Workspace.Models, model))
            Folders.RaiseOnAfterSelect();
        }
        else
          ErrorDialog.Show(GenericError.AccessDenied, model.Uri);
        return;
      }
      ErrorDialog.Show(GenericError.AccessDenied);
    }

    private void UpdateModel()
    {
      var ki = Folders.HitNodeInfo;
      if (ki.RefType != KeyRefType.ModelInfo) return;
      var model = Workspace.Models.Find(ki.Id);
      if (model == null) return;
      if (Data.ShowEditModel(Workspace.Models, model.Uri, null) != DialogResult.OK) return;
      // After a successful edit, the changed model is synced through IdeManager.SyncWorkspaces
      // with Parent before the selection is redrawn.
      MyApp.IdeManager.SyncWorkspaces(Parent, model);
      Folders.RaiseOnAfterSelect();
    }

    private DialogResult CreateModel(bool useWizard = false)
    {
      var ki = Folders.HitNodeInfo;
      // Any result other than OK is returned as Cancel. Selection is re-raised only for a
      // ModelGroup node, the one case where CreateModel(KeyInfo) adds the new model to
      // Workspace.Models itself.
      if (CreateModel(ki, useWizard) != DialogResult.OK) return DialogResult.Cancel;
      if (ki.RefType == KeyRefType.ModelGroup) Folders.RaiseOnAfterSelect();
      return DialogResult.OK;
    }

    /// <summary>
    /// Clones the model.
    /// </summary>
    public DialogResult CloneModel()
    {
      // Unlike the overload taking a model, this one adds Data.SelModel to Workspace.Models after
      // the dialog returns OK.
      var ki = Folders.HitNodeInfo;
      if (ki.RefType != KeyRefType.ModelInfo) return DialogResult.Cancel;
      var source = Workspace.Models.Find(ki.Id);
      if ((source == null) || (Data.ShowCloneModel(source, null) != DialogResult.OK)) return DialogResult.Cancel;
      Workspace.Models.Add(Data.SelModel);
      return DialogResult.OK;
    }

    /// <summary>
    /// Clones the model.
    /// </summary>
    /// <param name="source">The source.</param>
    public DialogResult CloneModel(Model source)
    {
      // Returns the dialog result only; the cloned model is not added to the workspace here.
      if (source == null) return DialogResult.Cancel;
      return Data.ShowCloneModel(source, null);
    }

    /// <summary>
    /// Creates the model.
    /// </summary>
    /// <param name="ki">The Ki.</param>
    /// <param name="useWizard">if set to <c>true</c> [use wizard].</param>
    /// <returns></returns>
    public DialogResult CreateModel(KeyInfo ki, bool useWizard = false)
    {
      // Picks the dialog from the node type. Group nodes pass their id with GroupModels, and other
      // nodes prefill a new Model: Category from ki.Code, Tag from ki.Key, or TemplateId from
      // ki.Id. Any other RefType returns Cancel.
      switch (ki.RefType)
      {
        case KeyRefType.All:
        case KeyRefType.GroupItemInfo:
        case KeyRefType.GroupInfo:
          // A group id of 0 or less falls through to Cancel with no message. A dynamic group shows
          // an error dialog and also ends in Cancel.
          if (ki.Id > 0)
          {
            if (!Data.IsDynamicGroup(ki.Id))
            {
              var modelKind = GroupModelKind.GroupModels;
              return (useWizard) ? Data.ShowNewModelWizard(ki.Id, modelKind) : Data.ShowAddModel(ki.Id, modelKind);
            }
            TaskDialog.Show(ResModule.LoadResString(459), TaskDialogIcon.Error, TaskDialogButton.OK);
          }
          break;

        case KeyRefType.ModelCategory:
        {
          var modelInfo = new Model { Category = ki.Code };
          return (useWizard) ? Data.ShowNewModelWizard(modelInfo) : Data.ShowAddModel(modelInfo);
        }

        case KeyRefType.CategoryList:
        case KeyRefType.ChildModel:
        {
          var modelInfo = new Model { Tag = ki.Key };
          return (useWizard) ? Data.ShowNewModelWizard(modelInfo) : Data.ShowAddModel(modelInfo);
        }

        case KeyRefType.TemplateInfo:
        {
          var modelInfo = new Model { TemplateId = ki.Id };
          return (useWizard) ? Data.ShowNewModelWizard(modelInfo) : Data.ShowAddModel(modelInfo);
        }

        // Only this case adds Data.SelModel to Workspace.Models itself, for both the wizard and
        // the plain add dialog.
        case KeyRefType.ModelGroup:
          //Check if useWizard
          if (useWizard)
          {
            if (Data.ShowNewModelWizard() == DialogResult.OK)
            {
              Workspace.Models.Add(Data.SelModel);
              return DialogResult.OK;
            }
          }
          else if (Data.ShowAddModel() == DialogResult.OK)
          {
            Workspace.Models.Add(Data.SelModel);
            return DialogResult.OK;
          }
          break;
      }
      return DialogResult.Cancel;
    }

    #endregion
  }
}
