/*
 * Supplies the folder tree's hover tooltips and the curve, tenor and curve-date commands reached
 * from the tree. The tooltip handler picks text by the node's KeyInfo.RefType. Collection nodes
 * get the node text plus a resource string. Entity nodes get a fixed title plus name/value lines
 * read from the workspace or type caches by Id or Code. The command methods all read
 * Folders.HitNodeInfo, re-resolve the object from Workspace.Models, and change it through a dialog
 * or ManagedAPI. After a change they call IdeManager.SyncWorkspaces and Folders.RaiseOnAfterSelect
 * so that other workspaces and the current view are refreshed.
 */
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;
using Ixbetia.WinACL;
using System;
using System.Windows.Forms;

namespace ObteTo.Gdm.Ide
{
  internal partial class FolderManager : ObteTo.Gdm.Extensibility.IdeHandlerExt
  {
    /// <summary>
    /// Fills the tooltip in place on the event args: ToolTipTitle, ToolTipText or AppendLine rows.
    /// A RefType with no case below leaves the args untouched. For entity cases, a failed lookup
    /// still sets the title, so the tooltip shows a title with no detail rows.
    /// </summary>
    private void FolderManager_IdeFolderToolTip(object sender, IdeFolderNodeToolTipEventArgs e)
    {
      KeyInfo nodeInfo = e.NodeInfo;
      switch (nodeInfo.RefType)
      {
        case KeyRefType.Server:
          e.ToolTipTitle = "Server Details";
          e.AppendLine("Name", e.Node.Text);
          // Shows the IDE application version under the server node, not a version reported by the
          // server.
          e.AppendLine("Version", MyApp.IdeApp.Version);
          // The server URL row is left out whenever the HideServerUrls group policy is set; name
          // and version are always shown.
          if (!GroupPolicies.HideServerUrls)
            e.AppendLine("Url", MyApp.ServerUri.GetServerUrl());
          break;
        case KeyRefType.ServerModels:
          e.ToolTipTitle = e.Node.Text;
          e.ToolTipText = ResModule.LoadResString(235);
          break;
        case KeyRefType.Attributes:
          e.ToolTipTitle = e.Node.Text;
          e.ToolTipText = ResModule.LoadResString(209);
          break;
        case KeyRefType.SingleValuedAttribute:
          e.ToolTipTitle = e.Node.Text;
          e.ToolTipText = ResModule.LoadResString(202);
          break;

        case KeyRefType.AttributeList:
          e.ToolTipTitle = e.Node.Text;
          e.ToolTipText = ResModule.LoadResString(203);
          break;

        case KeyRefType.UnusefulAttribute:
          e.ToolTipTitle = e.Node.Text;
          e.ToolTipText = ResModule.LoadResString(201);
          break;
        case KeyRefType.TimeVariants:
          e.ToolTipTitle = e.Node.Text;
          e.ToolTipText = ResModule.LoadResString(210);
          break;
        case KeyRefType.TemplateDataSuppliers:
          e.ToolTipTitle = e.Node.Text;
          e.ToolTipText = ResModule.LoadResString(460);
          break;
        case KeyRefType.UnusefulAttributes:
          e.ToolTipTitle = e.Node.Text;
          e.ToolTipText = ResModule.LoadResString(206);
          break;
        case KeyRefType.UnusefulGroupList:
          e.ToolTipTitle = e.Node.Text;
          e.ToolTipText = ResModule.LoadResString(208);
          break;

        case KeyRefType.Templates:
          e.ToolTipTitle = e.Node.Text;
          e.ToolTipText = ResModule.LoadResString(224);
          break;
        case KeyRefType.Formulas:
          e.ToolTipTitle = e.Node.Text;
          e.ToolTipText = ResModule.LoadResString(402);
          break;

        case KeyRefType.DataSuppliers:
          e.ToolTipTitle = e.Node.Text;
          e.ToolTipText = ResModule.LoadResString(405);
          break;

        case KeyRefType.Model:
          e.ToolTipTitle = "Model Details";
          // Models are looked up by numeric Id, while suppliers, packages, templates, views and
          // categories further down are looked up by nodeInfo.Code.
          ObteTo.Gdm.API.Model model = Workspace.Models.Find(nodeInfo.Id);
          if (model != null)
          {
            e.AppendLine("Uri", model.Uri);
            e.AppendLine("Name", model.Name);
            // The empty string is the fallback GetDisplayName is given for a type id it cannot
            // resolve.
            e.AppendLine("Type", Types.ModelTypes.GetDisplayName<ObteTo.Gdm.API.ModelType>(model.TypeId, ""));
            e.AppendLine("Template", Types.Templates.GetDisplayName(model.TemplateId));
            e.AppendLine("Description", model.Description);
            break;
          }
          else
            break;

        case KeyRefType.Profile:
          e.ToolTipTitle = "Profile Details";
          ObteTo.Gdm.API.Profile profile = Workspace.Models.FindProfile(nodeInfo.Id);
          if (profile != null)
          {
            e.AppendLine("Uri", profile.Uri);
            e.AppendLine("Name", profile.Name);
            e.AppendLine("Type", Types.DataTypes.GetDisplayName<ObteTo.Gdm.API.DataType>(profile.DataTypeId, ""));
            break;
          }
          else
            break;

        case KeyRefType.Curve:
          e.ToolTipTitle = "Curve Details";
          ObteTo.Gdm.API.Curve curve = Workspace.Models.FindCurve(nodeInfo.Id);
          if (curve != null)
          {
            e.AppendLine("Uri", curve.Uri);
            e.AppendLine("Name", curve.Name);
            e.AppendLine("Type", Types.DataTypes.GetDisplayName<ObteTo.Gdm.API.DataType>(curve.DataTypeId, ""));
            break;
          }
          else
            break;

        case KeyRefType.Matrix:
          e.ToolTipTitle = "Matrix Details";
          ObteTo.Gdm.API.Matrix matrix = Workspace.Models.FindMatrix(nodeInfo.Id);
          if (matrix != null)
          {
            e.AppendLine("Uri", matrix.Uri);
            e.AppendLine("Name", matrix.Name);
            e.AppendLine("Type", Types.DataTypes.GetDisplayName<ObteTo.Gdm.API.DataType>(matrix.DataTypeId, ""));
            break;
          }
          else
            break;

        case KeyRefType.Option:
          e.ToolTipTitle = "Option Details";
          ObteTo.Gdm.API.Option option = Workspace.Models.FindOption(nodeInfo.Id);
          if (option != null)
          {
            e.AppendLine("Uri", option.Uri);
            e.AppendLine("Name", option.Name);
            e.AppendLine("Type", Types.DataTypes.GetDisplayName<ObteTo.Gdm.API.DataType>(option.DataTypeId, ""));
            break;
          }
          else
            break;

        case KeyRefType.Structure:
          e.ToolTipTitle = "Structure Details";
          ObteTo.Gdm.API.Structure structure = Workspace.Models.FindStructure(nodeInfo.Id);
          if (structure != null)
          {
            e.AppendLine("Uri", structure.Uri);
            e.AppendLine("Name", structure.Name);
            e.AppendLine("Type", Types.DataTypes.GetDisplayName<ObteTo.Gdm.API.DataType>(structure.DataTypeId, ""));
            break;
          }
          else
            break;

        case KeyRefType.DataContent:
          e.ToolTipTitle = e.Node.Text;
          // Only a positive Id is looked up as a data content record; zero or negative ids fall
          // back to a resource description instead of detail rows.
          if (nodeInfo.Id > 0)
          {
            ObteTo.Gdm.API.DataContent content = Types.DataSuppliers.FindContent(nodeInfo.Id);
            // A content lookup that returns null leaves only the title, with no text and no rows.
            if (content != null)
            {
              e.AppendLine("Code", content.Code);
              e.AppendLine("Description", content.Details);
            }
          }
          else
            e.ToolTipText = ResModule.LoadResString(207);
          break;
        // These three group-related node kinds share one tooltip built from the group found by Id
        // through Data.GetGroup.
        case KeyRefType.Group:
        case KeyRefType.UnusefulGroup:
        case KeyRefType.UnusefulGroupMembers:
          e.ToolTipTitle = "Group Details";
          ObteTo.Gdm.API.Group grp = Data.GetGroup(nodeInfo.Id);
          if (grp != null)
          {
            e.AppendLine("Uri", grp.Uri);
            e.AppendLine("Name", grp.Name);
            e.AppendLine("Type", Data.GroupTypes.GetDisplayName<ObteTo.Gdm.API.GroupType>(grp.TypeId, ""));
            e.AppendLine("Description", grp.Description);
            break;
          }
          else
            break;

        case KeyRefType.GroupCategory:
          e.ToolTipTitle = "Category Details";
          ObteTo.Gdm.API.CategoryInfo cat = Data.Categories.Find(nodeInfo.Code);
          if (cat != null)
          {
            // Name comes from the tree node's text rather than the category object; only Code and
            // Supplier come from the lookup.
            e.AppendLine("Name", e.Node.Text);
            e.AppendLine("Code", cat.Code);
            e.AppendLine("Supplier", cat.Supplier);
          }
          break;

        case KeyRefType.DataSupplier:
          e.ToolTipTitle = "Supplier Details";
          ObteTo.Gdm.API.DataSupplier ds = Types.DataSuppliers.Find(nodeInfo.Code);
          if (ds != null)
          {
            e.AppendLine("Name", e.Node.Text);
            e.AppendLine("Code", ds.Code);
            e.AppendLine("Description", ds.Details);
          }
          break;
        case KeyRefType.DatasetPackage:
          e.ToolTipTitle = "Dataset Package Details";
          ObteTo.Gdm.API.DatasetPackage pkg = Types.DataPackages.FindDatasetPackage(nodeInfo.Code);
          if (pkg != null)
          {
            e.AppendLine("Name", e.Node.Text);
            e.AppendLine("Code", pkg.Code);
            e.AppendLine("Description", pkg.Details);
          }
          break;

        case KeyRefType.Template:
          e.ToolTipTitle = "Template Details";
          ObteTo.Gdm.API.Template tmpl = Types.Templates.FindChild(nodeInfo.Code);
          if (tmpl != null)
          {
            e.AppendLine("Name", e.Node.Text);
            e.AppendLine("Code", tmpl.Code);
            e.AppendLine("Type", Data.ModelTypes.GetDisplayName<ObteTo.Gdm.API.ModelType>(tmpl.ModelTypeId, ""));
            e.AppendLine("Description", tmpl.Description);
          }
          break;
        case KeyRefType.View:
          e.ToolTipTitle = "View Details";
          ObteTo.Gdm.API.TemplateView view = Types.TemplateViews.Find(nodeInfo.Code);
          if (view != null)
          {
            e.AppendLine("Name", e.Node.Text);
            e.AppendLine("Code", view.Code);
            e.AppendLine("Type", Data.ModelTypes.GetDisplayName<ObteTo.Gdm.API.ModelType>(view.ModelTypeId, ""));
            e.AppendLine("Description", view.Description);
          }
          break;
        case KeyRefType.DataPackages:
          e.ToolTipTitle = e.Node.Text;
          e.ToolTipText = ResModule.LoadResString(233);
          break;
        case KeyRefType.DatasetPackages:
          e.ToolTipTitle = e.Node.Text;
          e.ToolTipText = ResModule.LoadResString(234);
          break;
        case KeyRefType.StoredProcedures:
          e.ToolTipTitle = e.Node.Text;
          e.ToolTipText = ResModule.LoadResString(441);
          break;
        case KeyRefType.SavedStuff:
          // SavedStuff nodes are told apart by their Code string. Only "528" and "527" get a title
          // and text; a null or any other code leaves the tooltip empty.
          string code = nodeInfo.Code;
          if (code != null)
          {
            switch (code)
            {
              case "528":
                e.ToolTipTitle = "Saved DataCharts";
                e.ToolTipText = ResModule.LoadResString(442);
                break;
              case "527":
                e.ToolTipTitle = "Saved Workspaces";
                e.ToolTipText = ResModule.LoadResString(443);
                break;
            }
          }
          break;
        case KeyRefType.Units:
          e.ToolTipTitle = e.Node.Text;
          e.ToolTipText = ResModule.LoadResString(236);
          break;
        case KeyRefType.Formula:
          e.ToolTipTitle = "Formula Details";
          ObteTo.Gdm.API.FormulaInfo formula = Types.Formulas.Find(nodeInfo.Id);
          if (formula != null)
          {
            e.AppendLine("Name", e.Node.Text);
            e.AppendLine("Description", formula.Description);
            break;
          }
          else
            break;

        case KeyRefType.ModelVersion:
          e.ToolTipTitle = "Version Details";
          ObteTo.Gdm.API.Version ver = Workspace.Models.FindVersion(nodeInfo.Id);
          if (ver != null)
          {
            e.AppendLine("Uri", ver.Uri);
            e.AppendLine("Name", ver.Name);
            e.AppendLine("Resource", ver.Resource);
            // Formula versions show the literal "{Formula}" instead of their Source value.
            e.AppendLine("Source", ver.IsFormula ? "{Formula}" : ver.Source);
            e.AppendLine("Range", ver.RangeUri);
            // The status text is appended with the single-argument overload, so it appears as a
            // line with no label.
            e.AppendLine(ver.StatusText);
            break;
          }
          else
            break;
      }  
    }

    /// <summary>
    /// Deletes the tenor under the hit node after two permission checks and a Yes/No confirmation.
    /// The order is: global update right, lookup, confirm, then the right for the owning model.
    /// This way a user without general rights never sees the prompt.
    /// </summary>
    private void DeleteTenor()
    {
      if (!PolicyControl.CanUpdateModels())
      {
        ErrorDialog.Show(GenericError.UpdateDenied);
        return;
      }
      KeyInfo hitNodeInfo = Folders.HitNodeInfo;
      // The tenor is looked up by Id before the RefType is checked. A non-tenor node whose Id
      // happens to match a tenor is still rejected by the test below.
      ObteTo.Gdm.API.Tenor tenor = Workspace.Models.FindTenor(hitNodeInfo.Id);
      if (hitNodeInfo.RefType != KeyRefType.Tenor || tenor == null)
        return;
      // The parent curve is needed both for the per-model permission check and to locate the model
      // to resync; without it nothing happens.
      ObteTo.Gdm.API.Curve curve = Workspace.Models.FindCurve(tenor.CurveId);
      if (curve == null)
        return;
      // Only an explicit No cancels; any other button result falls through to the permission
      // check.
      if (TaskDialog.Show(ResModule.LoadResString(501), TaskDialogIcon.Question, TaskDialogButton.No | TaskDialogButton.Yes, (string)null, (IWin32Window)null) == TaskDialogButton.No)
        return;
      // Rights are checked against the model URI derived from the curve URI, so a user may be
      // allowed to update models in general but still be refused for this one.
      if (!PolicyControl.CanUpdate(ModelUri.GetModelUri(curve.Uri)))
      {
        ErrorDialog.Show(GenericError.UpdateDenied, tenor.Uri);
      }
      else
      {
        // When ManagedAPI reports failure the method returns without syncing or reselecting,
        // leaving the tree as it was.
        if (!ManagedAPI.DeleteTenor(curve, tenor))
          return;
        // Syncs only the model that owns the curve, then re-raises AfterSelect so the selected
        // node's view reloads with the tenor gone.
        MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.Find(curve.ModelId));
        Folders.RaiseOnAfterSelect();
      }
    }

    /// <summary>
    /// Opens the tenor edit dialog for the hit node. No policy check is made here, unlike the
    /// delete paths. Workspaces are resynced and the selection refreshed only when the dialog
    /// returns OK.
    /// </summary>
    private void UpdateTenor()
    {
      KeyInfo hitNodeInfo = Folders.HitNodeInfo;
      ObteTo.Gdm.API.Tenor tenor = Workspace.Models.FindTenor(hitNodeInfo.Id);
      if (hitNodeInfo.RefType != KeyRefType.Tenor || tenor == null)
        return;
      ObteTo.Gdm.API.Curve curve = Workspace.Models.FindCurve(tenor.CurveId);
      if (curve == null || Data.ShowEditTenor(curve, tenor, (IWin32Window)null) != DialogResult.OK)
        return;
      MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.Find(curve.ModelId));
      Folders.RaiseOnAfterSelect();
    }

    /// <summary>
    /// Same flow as DeleteTenor, applied to a curve date: global right, lookup and RefType check,
    /// parent curve, confirmation, model right, delete, then sync and reselect.
    /// </summary>
    private void DeleteCurveDate()
    {
      if (!PolicyControl.CanUpdateModels())
      {
        ErrorDialog.Show(GenericError.UpdateDenied);
        return;
      }
      KeyInfo hitNodeInfo = Folders.HitNodeInfo;
      ObteTo.Gdm.API.CurveDate curveDate = Workspace.Models.FindCurveDate(hitNodeInfo.Id);
      if (hitNodeInfo.RefType != KeyRefType.CurveDate || curveDate == null)
        return;
      ObteTo.Gdm.API.Curve curve = Workspace.Models.FindCurve(curveDate.CurveId);
      if (curve == null)
        return;
      if (TaskDialog.Show(ResModule.LoadResString(437), TaskDialogIcon.Question, TaskDialogButton.No | TaskDialogButton.Yes, (string)null, (IWin32Window)null) == TaskDialogButton.No)
        return;
      if (!PolicyControl.CanUpdate(ModelUri.GetModelUri(curve.Uri)))
      {
        // The denial message names the curve date's URI, although the check was made on the owning
        // model's URI.
        ErrorDialog.Show(GenericError.UpdateDenied, curveDate.Uri);
      }
      else
      {
        if (!ManagedAPI.DeleteCurveDate(curve, curveDate))
          return;
        MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.Find(curve.ModelId));
        Folders.RaiseOnAfterSelect();
      }
    }

    /// <summary>
    /// Opens the properties dialog matching the hit node's kind. Find results are passed straight
    /// through without a null check, and node kinds not listed are ignored.
    /// </summary>
    private void ShowCurveProperties()
    {
      KeyInfo hitNodeInfo = Folders.HitNodeInfo;
      switch (hitNodeInfo.RefType)
      {
        case KeyRefType.Curve:
          Data.ShowCurveProperties(Workspace.Models.FindCurve(hitNodeInfo.Id));
          break;
        case KeyRefType.CurveDate:
          Data.ShowCurveDateProperties(Workspace.Models.FindCurveDate(hitNodeInfo.Id));
          break;
        case KeyRefType.Tenor:
          Data.ShowTenorProperties(Workspace.Models.FindTenor(hitNodeInfo.Id), (IWin32Window)null);
          break;
        case KeyRefType.CurveVersion:
          // Curve and tenor versions are found by separate lookups but share one
          // ShowVersionProperties dialog.
          Data.ShowVersionProperties(Workspace.Models.FindCurveVersion(hitNodeInfo.Id));
          break;
        case KeyRefType.TenorVersion:
          Data.ShowVersionProperties(Workspace.Models.FindTenorVersion(hitNodeInfo.Id));
          break;
      }
    }

    /// <summary>
    /// Drag-and-drop form: copies or moves dragCurve into dropModel through the matching dialog. A
    /// null curve or model, or a dialog result other than OK, ends the method. The tree is
    /// refreshed only when the currently selected node is the drop model itself, the only view
    /// showing the new or moved curve.
    /// </summary>
    private void CopyOrMoveCurve(bool bMove, ObteTo.Gdm.API.Curve dragCurve, ObteTo.Gdm.API.Model dropModel)
    {
      // The ternary picks ShowMoveCurve when bMove is true and ShowCopyCurve otherwise. Both
      // receive the source model found from dragCurve.ModelId.
      if (dragCurve == null || dropModel == null || (!bMove ? Data.ShowCopyCurve(Workspace.Models.Find(dragCurve.ModelId), dragCurve, dropModel, (IWin32Window)null) : Data.ShowMoveCurve(Workspace.Models.Find(dragCurve.ModelId), dragCurve, dropModel, (IWin32Window)null)) != DialogResult.OK)
        return;
      KeyInfo selNodeInfo = Folders.SelNodeInfo;
      if (selNodeInfo.RefType != KeyRefType.Model || selNodeInfo.Id != dropModel.Id)
        return;
      Folders.RaiseOnAfterSelect();
    }

    /// <summary>
    /// Public form that reports its outcome to the caller. A move returns the move dialog's result
    /// directly and never sets newCurve. A copy returns OK only when, after the dialog, the
    /// selected tree node is a model and Data.SelModel is that same model. In that case newCurve is
    /// taken from Data.SelCurve. In every other path newCurve keeps the value the caller passed in.
    /// </summary>
    public DialogResult CopyOrMoveCurve(ObteTo.Gdm.API.Curve curve, bool bMove, ref ObteTo.Gdm.API.Curve newCurve)
    {
      if (curve == null)
        return DialogResult.Cancel;
      if (bMove)
        return Data.ShowMoveCurve(Workspace.Models, Workspace.Models.Find(curve.ModelId), curve, (IWin32Window)null);
      // A copy whose dialog is not OK is reported as Cancel regardless of the dialog's actual
      // result.
      if (Data.ShowCopyCurve(Workspace.Models, Workspace.Models.Find(curve.ModelId), curve, (IWin32Window)null) != DialogResult.OK)
        return DialogResult.Cancel;
      KeyInfo selNodeInfo = Folders.SelNodeInfo;
      if (selNodeInfo.RefType != KeyRefType.Model)
        return DialogResult.Cancel;
      ObteTo.Gdm.API.Model selModel = Data.SelModel;
      // Example: if the tree selection is model 12 but Data.SelModel is null or has Id 15, Cancel
      // is returned. This holds even though the copy dialog returned OK, because Data.SelCurve
      // cannot be trusted to belong to the selected model.
      if (selModel == null || selModel.Id != selNodeInfo.Id)
        return DialogResult.Cancel;
      newCurve = Data.SelCurve;
      return DialogResult.OK;
    }

    /// <summary>
    /// Context-menu form for the hit curve node. The copy or move dialog chooses the target itself,
    /// given the whole model collection. Afterwards the view is refreshed only when a model node is
    /// selected and it matches Data.SelModel.
    /// </summary>
    private void CopyOrMoveCurve(bool bMove)
    {
      KeyInfo hitNodeInfo = Folders.HitNodeInfo;
      if (hitNodeInfo.RefType != KeyRefType.Curve)
        return;
      ObteTo.Gdm.API.Curve curve = Workspace.Models.FindCurve(hitNodeInfo.Id);
      if (curve == null)
        return;
      if ((!bMove ? Data.ShowCopyCurve(Workspace.Models, Workspace.Models.Find(curve.ModelId), curve, (IWin32Window)null) : Data.ShowMoveCurve(Workspace.Models, Workspace.Models.Find(curve.ModelId), curve, (IWin32Window)null)) != DialogResult.OK)
        return;
      KeyInfo selNodeInfo = Folders.SelNodeInfo;
      if (selNodeInfo.RefType != KeyRefType.Model)
        return;
      ObteTo.Gdm.API.Model selModel = Data.SelModel;
      if (selModel == null || selModel.Id != selNodeInfo.Id)
        return;
      Folders.RaiseOnAfterSelect();
    }

    /// <summary>
    /// Deletes the hit curve from its model after the global right check, a confirmation, and a
    /// right check on the model's own URI. On success it syncs that model and reselects.
    /// </summary>
    private void DeleteCurve()
    {
      if (!PolicyControl.CanUpdateModels())
      {
        ErrorDialog.Show(GenericError.UpdateDenied);
        return;
      }
      KeyInfo hitNodeInfo = Folders.HitNodeInfo;
      ObteTo.Gdm.API.Curve curve = Workspace.Models.FindCurve(hitNodeInfo.Id);
      if (hitNodeInfo.RefType != KeyRefType.Curve || curve == null)
        return;
      ObteTo.Gdm.API.Model model = Workspace.Models.Find(curve.ModelId);
      if (model == null)
        return;
      // Picks the confirmation text by whether the model's template defines a property with this
      // curve's name and data type: resource 472 if so, 407 otherwise. The curve therefore gets a
      // different prompt when the template defines it.
      if (TaskDialog.Show(ResModule.LoadResString(Types.Templates.GetDistinctProperties(model.TemplateId).IsDefined(curve.Name, curve.DataTypeId, false) ? 472 : 407), TaskDialogIcon.Question, TaskDialogButton.No | TaskDialogButton.Yes, (string)null, (IWin32Window)null) == TaskDialogButton.No)
        return;
      // Here the model URI is used directly, since the model object was already resolved, rather
      // than being derived from the curve URI as in the tenor and curve-date paths.
      if (!PolicyControl.CanUpdate(model.Uri))
      {
        ErrorDialog.Show(GenericError.UpdateDenied, curve.Uri);
      }
      else
      {
        // A failed delete returns before any sync, so a refused or failing call never triggers a
        // refresh.
        if (!ManagedAPI.DeleteCurve(model, curve))
          return;
        MyApp.IdeManager.SyncWorkspaces(Parent, model);
        Folders.RaiseOnAfterSelect();
      }
    }

    /// <summary>
    /// Opens the curve edit dialog with its owning model. No policy check is made here. The model
    /// is resynced and the selection refreshed only when the dialog returns OK.
    /// </summary>
    private void UpdateCurve()
    {
      KeyInfo hitNodeInfo = Folders.HitNodeInfo;
      ObteTo.Gdm.API.Curve curve = Workspace.Models.FindCurve(hitNodeInfo.Id);
      if (hitNodeInfo.RefType != KeyRefType.Curve || curve == null)
        return;
      ObteTo.Gdm.API.Model model = Workspace.Models.Find(curve.ModelId);
      if (model == null || Data.ShowEditCurve(model, curve, (IWin32Window)null) != DialogResult.OK)
        return;
      MyApp.IdeManager.SyncWorkspaces(Parent, model);
      Folders.RaiseOnAfterSelect();
    }
  }
}
