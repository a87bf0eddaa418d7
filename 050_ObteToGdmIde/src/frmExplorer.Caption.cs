/*
 * Sets the heading of the cbModels caption bar from the key of the selected browser item, and
 * saves and restores the explorer's layout as a default workspace entry. SetCaption switches on
 * the key's RefType and, for most entity kinds, also on the current _ViewMode. It picks a fixed
 * heading, an optional Uri or label looked up by the key's Id, and an image taken from the folders
 * tree. SaveWorkspace and RestoreWorkspace act only when a server store exists and the integer
 * setting StartupMode equals 1. The saved StoreData is split into named sub-blocks that
 * SetPersistenceData hands to the workspace and to each data chart.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.WebSockets;

namespace ObteTo.Gdm.Ide
{
  internal partial class frmExplorer : IdeFormExt, IBrowserCtlExt, IWorkspaceCtlExt, IPersistenceStore, IPersistence, IDataChartCtlExt
  {
    /// <summary>
    /// Either passes one text and an image to cbModels, or a heading plus a detail string plus an
    /// image. Where a lookup by ki.Id finds nothing, the "?? new X()" fallback supplies a freshly
    /// constructed object, so the heading is still shown using whatever Uri or label that default
    /// instance carries. For example, RefType LocalGroup, Id 42 and _ViewMode Events look up
    /// LocalGroups.FindChild(42) and show "Events for Group" with that group's Uri and image key
    /// "1209".
    /// </summary>
    private void SetCaption(KeyInfo ki)
    {
      // SelNode can be null. The general captions then fall back to an empty string through caption,
      // but the Tenors, MatrixTenors, OptionTenors, Properties and Property cases read
      // selNode.Parent directly, so they rely on a selected node that has a parent.
      TreeNode selNode = ((IdeFolders) this.Folders).SelNode;
      // The image of the selected node is reused by the cases that show the node's own text rather
      // than a looked-up entity.
      Image selImage = ((IdeFolders) this.Folders).SelImage;
      // caption is the node text, or an empty string when no node is selected, and is used by the
      // branches that simply echo the tree selection.
      string caption = selNode != null ? selNode.Text : string.Empty;
      switch (ki.RefType)
      {
        case KeyRefType.DataChart:
          this.cbModels.SetCaption(caption, selImage);
          return;
        case KeyRefType.Plugin:
          this.cbModels.SetCaption("Plugins", selImage);
          return;
        case KeyRefType.Workspace:
          this.cbModels.SetCaption(caption, selImage);
          return;
        case KeyRefType.DataSupplier:
          // Only a positive Id names a specific supplier content; a zero or negative Id means the
          // supplier folder itself, which falls through to the node's own text and image.
          if (ki.Id > 0)
          {
            // Uses FindContent, which is distinct from the Find used for the DataSource case, and
            // substitutes an empty DataContent when the id is unknown.
            DataContent dataContent = this.Types.DataSuppliers.FindContent(ki.Id) ?? new DataContent();
            this.cbModels.SetCaption("Models by Content", dataContent.Uri, ((IdeFolders) this.Folders).GetImage("1203"));
            return;
          }
          this.cbModels.SetCaption(caption, selImage);
          return;
        case KeyRefType.Search:
          // The heading for search results depends on what the current search was for, kept in
          // _SearchInfo rather than in the key.
          switch (this._SearchInfo.SearchFor)
          {
            case SearchKind.Models:
              this.cbModels.SetCaption("Search Results - Models", selImage);
              return;
            case SearchKind.Groups:
              this.cbModels.SetCaption("Search Results - Groups", selImage);
              return;
            case SearchKind.Templates:
              this.cbModels.SetCaption("Search Results - Templates", selImage);
              return;
            case SearchKind.Auditing:
              this.cbModels.SetCaption("Search Results - Auditing", selImage);
              return;
            case SearchKind.Notifications:
              this.cbModels.SetCaption("Search Results - Notifications", selImage);
              return;
            // An unlisted search kind returns without calling SetCaption, so cbModels keeps
            // whatever it showed before.
            default:
              return;
          }
        case KeyRefType.SavedFolder:
          // Saved folders are told apart by their string code; only these two codes get a heading,
          // and any other code leaves the caption unchanged.
          switch (ki.Code)
          {
            case "528":
              this.cbModels.SetCaption("Saved DataCharts", selImage);
              return;
            case "527":
              this.cbModels.SetCaption("Saved Workspaces", selImage);
              return;
            default:
              return;
          }
        // This case leaves the switch with break rather than return; nothing follows the switch,
        // so the effect is the same.
        case KeyRefType.SavedSearch:
          this.cbModels.SetCaption("Saved Folders", selImage);
          break;
        // All of these folder-level kinds show the selected node's own text and image unchanged.
        case KeyRefType.Series:
        case KeyRefType.Auditing:
        case KeyRefType.DataSources:
        case KeyRefType.Formulas:
        case KeyRefType.GlobalGroups:
        case KeyRefType.LocalGroups:
        case KeyRefType.SharedGroups:
        case KeyRefType.Templates:
        case KeyRefType.TemplateViews:
          this.cbModels.SetCaption(caption, selImage);
          return;
        case KeyRefType.Category:
          this.cbModels.SetCaption("Models by Category", "model://" + ki.Code, ((IdeFolders) this.Folders).GetImage("1203"));
          return;
        case KeyRefType.DataSource:
          // The supplier is looked up by Id in the same DataSuppliers collection as the
          // DataSupplier case, but with Find, which returns a DataSupplier and not a DataContent.
          DataSupplier dataSupplier = this.Types.DataSuppliers.Find(ki.Id) ?? new DataSupplier();
          this.cbModels.SetCaption("Models by Supplier", dataSupplier.Uri, ((IdeFolders) this.Folders).GetImage("1203"));
          return;
        case KeyRefType.Commodity:
          // Commodity and Market both look up a DataPackage by Id and differ only in which field
          // of the package is shown.
          DataPackage dataPackage1 = this.Types.DataPackages.Find(ki.Id) ?? new DataPackage();
          this.cbModels.SetCaption("Models by Commodity", dataPackage1.Commodity, ((IdeFolders) this.Folders).GetImage("1203"));
          return;
        case KeyRefType.Market:
          DataPackage dataPackage2 = this.Types.DataPackages.Find(ki.Id) ?? new DataPackage();
          this.cbModels.SetCaption("Models by Market", dataPackage2.Market, ((IdeFolders) this.Folders).GetImage("1203"));
          return;
        case KeyRefType.DatasetPackage:
          DatasetPackage datasetPackage = this.Types.DataPackages.FindDatasetPackage(ki.Id) ?? new DatasetPackage();
          this.cbModels.SetCaption("Models by Dataset Package", datasetPackage.Name, ((IdeFolders) this.Folders).GetImage("1203"));
          return;
        case KeyRefType.Template:
          // Templates and template views are found through Data cast to TypesManager, while the
          // other "Models by" cases use Types.
          Template template = ((TypesManager) this.Data).Templates.FindChild(ki.Id) ?? new Template();
          this.cbModels.SetCaption("Models by Template", template.Uri, ((IdeFolders) this.Folders).GetImage("1203"));
          return;
        case KeyRefType.TemplateView:
          TemplateView templateView = ((TypesManager) this.Data).TemplateViews.Find(ki.Id) ?? new TemplateView();
          this.cbModels.SetCaption("Models by View", templateView.Uri, ((IdeFolders) this.Folders).GetImage("1203"));
          return;
        case KeyRefType.Formula:
          FormulaInfo formulaInfo = this.Types.Formulas.Find(ki.Id) ?? new FormulaInfo();
          this.cbModels.SetCaption("Models by Formula", formulaInfo.Uri, ((IdeFolders) this.Folders).GetImage("1203"));
          return;
        case KeyRefType.GlobalGroup:
        case KeyRefType.LocalGroup:
        case KeyRefType.SharedGroup:
          // A positive Id selects one group; otherwise the branch below shows a generic group
          // folder heading.
          if (ki.Id > 0)
          {
            // The collection searched follows the RefType: LocalGroup searches LocalGroups,
            // GlobalGroup searches GlobalGroups, and any other kind reaching here (SharedGroup)
            // searches SharedGroups.
            Group group = ki.RefType != KeyRefType.LocalGroup ? (ki.RefType != KeyRefType.GlobalGroup ? this.Data.SharedGroups.FindChild(ki.Id) : this.Data.GlobalGroups.FindChild(ki.Id)) : this.Data.LocalGroups.FindChild(ki.Id);
            if (group == null)
              group = new Group();
            // The same group can be viewed in several modes, and each mode gets its own heading
            // and image key; modes not listed leave the caption as it was.
            switch (this._ViewMode)
            {
              case IdeViewMode.Content:
                this.cbModels.SetCaption("Models for Group", group.Uri, ((IdeFolders) this.Folders).GetImage("1203"));
                return;
              case IdeViewMode.GroupModels:
                this.cbModels.SetCaption("Group Models for Group", group.Uri, ((IdeFolders) this.Folders).GetImage("1224"));
                return;
              case IdeViewMode.Events:
                this.cbModels.SetCaption("Events for Group", group.Uri, ((IdeFolders) this.Folders).GetImage("1209"));
                return;
              case IdeViewMode.Identities:
                this.cbModels.SetCaption("Identities for Group", group.Uri, ((IdeFolders) this.Folders).GetImage("1211"));
                return;
              case IdeViewMode.History:
                this.cbModels.SetCaption("History for Group", group.Uri, ((IdeFolders) this.Folders).GetImage("835"));
                return;
              default:
                return;
            }
          }
          else
          {
            // Reached for all three group kinds when Id is not positive, with the fixed heading
            // "Shared Groups" and the node text as detail.
            this.cbModels.SetCaption("Shared Groups", caption, selImage);
            return;
          }
        case KeyRefType.Versions:
          // A versions folder shows the node text in Content mode, and a fixed "Consolidated
          // Versions" heading with no detail text in Options mode.
          switch (this._ViewMode)
          {
            case IdeViewMode.Content:
              this.cbModels.SetCaption(caption, selImage);
              return;
            case IdeViewMode.Options:
              this.cbModels.SetCaption("Consolidated Versions", ((IdeFolders) this.Folders).GetImage("1207"));
              return;
            default:
              return;
          }
        case KeyRefType.Version:
          // Models here is cast to the concrete Models type, because FindVersion and the other
          // Find* lookups used below are called on that type.
          ObteTo.Gdm.API.Version version = ((Models) this.Workspace.Models).FindVersion(ki.Id) ?? new ObteTo.Gdm.API.Version();
          switch (this._ViewMode)
          {
            case IdeViewMode.Events:
              this.cbModels.SetCaption("Events for Version", version.Uri, ((IdeFolders) this.Folders).GetImage("1209"));
              return;
            case IdeViewMode.History:
              this.cbModels.SetCaption("History for Version", version.Uri, ((IdeFolders) this.Folders).GetImage("835"));
              return;
            default:
              return;
          }
        case KeyRefType.Model:
          // A model has the widest set of view modes in this switch; Options mode shows the same
          // "Consolidated Versions" heading as the Versions folder and omits the model Uri.
          Model model = ((Models) this.Workspace.Models).Find(ki.Id) ?? new Model();
          switch (this._ViewMode)
          {
            case IdeViewMode.Content:
              this.cbModels.SetCaption("Data for Model", model.Uri, ((IdeFolders) this.Folders).GetImage("1237"));
              return;
            case IdeViewMode.Options:
              this.cbModels.SetCaption("Consolidated Versions", ((IdeFolders) this.Folders).GetImage("1207"));
              return;
            case IdeViewMode.Documentation:
              this.cbModels.SetCaption("Links for Model", model.Uri, ((IdeFolders) this.Folders).GetImage("1316"));
              return;
            case IdeViewMode.Events:
              this.cbModels.SetCaption("Events for Model", model.Uri, ((IdeFolders) this.Folders).GetImage("1209"));
              return;
            case IdeViewMode.Identities:
              this.cbModels.SetCaption("Identities for Model", model.Uri, ((IdeFolders) this.Folders).GetImage("1211"));
              return;
            case IdeViewMode.History:
              this.cbModels.SetCaption("History for Model", model.Uri, ((IdeFolders) this.Folders).GetImage("835"));
              return;
            default:
              return;
          }
        case KeyRefType.Profile:
          Profile profile = ((Models) this.Workspace.Models).FindProfile(ki.Id) ?? new Profile();
          switch (this._ViewMode)
          {
            case IdeViewMode.Content:
              this.cbModels.SetCaption("Versions for Profile", profile.Uri, ((IdeFolders) this.Folders).GetImage("1207"));
              return;
            case IdeViewMode.Events:
              this.cbModels.SetCaption("Events for Profile", profile.Uri, ((IdeFolders) this.Folders).GetImage("1209"));
              return;
            case IdeViewMode.Identities:
              this.cbModels.SetCaption("Identities for Profile", profile.Uri, ((IdeFolders) this.Folders).GetImage("1211"));
              return;
            case IdeViewMode.History:
              this.cbModels.SetCaption("History for Profile", profile.Uri, ((IdeFolders) this.Folders).GetImage("835"));
              return;
            default:
              return;
          }
        case KeyRefType.Curve:
        case KeyRefType.CurveProfile:
          // Curve and CurveProfile share one lookup, so a profile key must carry an Id that
          // FindCurve resolves.
          Curve curve1 = ((Models) this.Workspace.Models).FindCurve(ki.Id) ?? new Curve();
          switch (this._ViewMode)
          {
            case IdeViewMode.Content:
              this.cbModels.SetCaption("OnDates for Curve", curve1.Uri, ((IdeFolders) this.Folders).GetImage("1259"));
              return;
            case IdeViewMode.Events:
              this.cbModels.SetCaption("Events for Curve", curve1.Uri, ((IdeFolders) this.Folders).GetImage("1209"));
              return;
            case IdeViewMode.Identities:
              this.cbModels.SetCaption("Identities for Curve", curve1.Uri, ((IdeFolders) this.Folders).GetImage("1211"));
              return;
            case IdeViewMode.History:
              this.cbModels.SetCaption("History for Curve", curve1.Uri, ((IdeFolders) this.Folders).GetImage("835"));
              return;
            default:
              return;
          }
        case KeyRefType.CurveDate:
          CurveDate curveDate = ((Models) this.Workspace.Models).FindCurveDate(ki.Id) ?? new CurveDate();
          this.cbModels.SetCaption("Versions for OnDate", curveDate.Uri, ((IdeFolders) this.Folders).GetImage("1244"));
          return;
        case KeyRefType.Tenors:
          // The Tenors folder key has no entity id of its own, so the owning curve's id is parsed
          // from the parent node's Name by KeyInfo.GetId.
          Curve curve2 = ((Models) this.Workspace.Models).FindCurve(KeyInfo.GetId(selNode.Parent.Name)) ?? new Curve();
          this.cbModels.SetCaption("Tenors for Curve", curve2.Uri, ((IdeFolders) this.Folders).GetImage("1241"));
          return;
        case KeyRefType.Tenor:
          Tenor tenor = ((Models) this.Workspace.Models).FindTenor(ki.Id) ?? new Tenor();
          switch (this._ViewMode)
          {
            case IdeViewMode.Content:
              this.cbModels.SetCaption("Versions for Tenor", tenor.Uri, ((IdeFolders) this.Folders).GetImage("1247"));
              return;
            case IdeViewMode.Identities:
              this.cbModels.SetCaption("Identities for Tenor", tenor.Uri, ((IdeFolders) this.Folders).GetImage("1211"));
              return;
            default:
              return;
          }
        case KeyRefType.Matrix:
        case KeyRefType.MatrixProfile:
          Matrix matrix1 = ((Models) this.Workspace.Models).FindMatrix(ki.Id) ?? new Matrix();
          switch (this._ViewMode)
          {
            case IdeViewMode.Content:
              this.cbModels.SetCaption("OnDates for Matrix", matrix1.Uri, ((IdeFolders) this.Folders).GetImage("1259"));
              return;
            case IdeViewMode.Events:
              this.cbModels.SetCaption("Events for Matrix", matrix1.Uri, ((IdeFolders) this.Folders).GetImage("1209"));
              return;
            case IdeViewMode.Identities:
              this.cbModels.SetCaption("Identities for Matrix", matrix1.Uri, ((IdeFolders) this.Folders).GetImage("1211"));
              return;
            case IdeViewMode.History:
              this.cbModels.SetCaption("History for Matrix", matrix1.Uri, ((IdeFolders) this.Folders).GetImage("835"));
              return;
            default:
              return;
          }
        case KeyRefType.MatrixDate:
          ObteTo.Gdm.API.MatrixDate matrixDate = ((Models) this.Workspace.Models).FindMatrixDate(ki.Id) ?? new ObteTo.Gdm.API.MatrixDate();
          this.cbModels.SetCaption("Versions for OnDate", matrixDate.Uri, ((IdeFolders) this.Folders).GetImage("1256"));
          return;
        case KeyRefType.MatrixTenors:
          // Same parent-name lookup as for curve tenors, applied to the matrix that owns the
          // tenors folder.
          Matrix matrix2 = ((Models) this.Workspace.Models).FindMatrix(KeyInfo.GetId(selNode.Parent.Name)) ?? new Matrix();
          this.cbModels.SetCaption("Tenors for Matrix", matrix2.Uri, ((IdeFolders) this.Folders).GetImage("1297"));
          return;
        case KeyRefType.MatrixTenor:
          MatrixTenor matrixTenor = ((Models) this.Workspace.Models).FindMatrixTenor(ki.Id) ?? new MatrixTenor();
          switch (this._ViewMode)
          {
            case IdeViewMode.Content:
              this.cbModels.SetCaption("Versions for Tenor", matrixTenor.Uri, ((IdeFolders) this.Folders).GetImage("1300"));
              return;
            case IdeViewMode.Identities:
              this.cbModels.SetCaption("Identities for Tenor", matrixTenor.Uri, ((IdeFolders) this.Folders).GetImage("1211"));
              return;
            default:
              return;
          }
        case KeyRefType.Option:
        case KeyRefType.OptionProfile:
          Option option1 = ((Models) this.Workspace.Models).FindOption(ki.Id) ?? new Option();
          switch (this._ViewMode)
          {
            case IdeViewMode.Content:
              this.cbModels.SetCaption("OnDates for Option", option1.Uri, ((IdeFolders) this.Folders).GetImage("1259"));
              return;
            case IdeViewMode.Events:
              this.cbModels.SetCaption("Events for Option", option1.Uri, ((IdeFolders) this.Folders).GetImage("1209"));
              return;
            case IdeViewMode.Identities:
              this.cbModels.SetCaption("Identities for Option", option1.Uri, ((IdeFolders) this.Folders).GetImage("1211"));
              return;
            case IdeViewMode.History:
              this.cbModels.SetCaption("History for Option", option1.Uri, ((IdeFolders) this.Folders).GetImage("835"));
              return;
            default:
              return;
          }
        case KeyRefType.OptionDate:
          OptionDate optionDate = ((Models) this.Workspace.Models).FindOptionDate(ki.Id) ?? new OptionDate();
          this.cbModels.SetCaption("Versions for OnDate", optionDate.Uri, ((IdeFolders) this.Folders).GetImage("1285"));
          return;
        case KeyRefType.OptionTenors:
          Option option2 = ((Models) this.Workspace.Models).FindOption(KeyInfo.GetId(selNode.Parent.Name)) ?? new Option();
          this.cbModels.SetCaption("Tenors for Option", option2.Uri, ((IdeFolders) this.Folders).GetImage("1288"));
          return;
        case KeyRefType.OptionTenor:
          OptionTenor optionTenor = ((Models) this.Workspace.Models).FindOptionTenor(ki.Id) ?? new OptionTenor();
          switch (this._ViewMode)
          {
            case IdeViewMode.Content:
              this.cbModels.SetCaption("Versions for Tenor", optionTenor.Uri, ((IdeFolders) this.Folders).GetImage("1291"));
              return;
            case IdeViewMode.Identities:
              this.cbModels.SetCaption("Identities for Tenor", optionTenor.Uri, ((IdeFolders) this.Folders).GetImage("1211"));
              return;
            default:
              return;
          }
        case KeyRefType.Structure:
        case KeyRefType.StructureProfile:
          Structure structure = ((Models) this.Workspace.Models).FindStructure(ki.Id) ?? new Structure();
          switch (this._ViewMode)
          {
            case IdeViewMode.Content:
              this.cbModels.SetCaption("OnDates for Structure", structure.Uri, ((IdeFolders) this.Folders).GetImage("1259"));
              return;
            case IdeViewMode.History:
              this.cbModels.SetCaption("History for Structure", structure.Uri, ((IdeFolders) this.Folders).GetImage("835"));
              return;
            default:
              return;
          }
        case KeyRefType.StructureDate:
          StructureDate structureDate = ((Models) this.Workspace.Models).FindStructureDate(ki.Id) ?? new StructureDate();
          this.cbModels.SetCaption("Versions for OnDate", structureDate.Uri, ((IdeFolders) this.Folders).GetImage("1310"));
          return;
        case KeyRefType.Properties:
          // A Properties folder sits directly under its model node, so the model id comes from the
          // parent's Name.
          Model model1 = ((Models) this.Workspace.Models).Find(KeyInfo.GetId(selNode.Parent.Name)) ?? new Model();
          this.cbModels.SetCaption("Properties for Model", model1.Uri, ((IdeFolders) this.Folders).GetImage("1217"));
          return;
        case KeyRefType.Property:
          // A Property row sits one level deeper, under the Properties folder, so the model id is
          // taken from the grandparent node's Name.
          Model model2 = ((Models) this.Workspace.Models).Find(KeyInfo.GetId(selNode.Parent.Parent.Name)) ?? new Model();
          this.cbModels.SetCaption("Property Rows for Model", model2.Uri, ((IdeFolders) this.Folders).GetImage("1218"));
          break;
      }
    }

    /// <summary>
    /// Loads the saved default workspace at startup. It does nothing without a server store, and it
    /// does nothing unless StartupMode is 1; the setting defaults to 0 when absent.
    /// </summary>
    internal void RestoreWorkspace()
    {
      if (!this.HasServerStore)
        return;
      try
      {
        // The existence check goes to Store, while the read below goes to ServerStore; both must
        // see the "_DefaultWorkspace" entry for a restore to happen.
        if (SettingsManager.GetValueAsInteger("StartupMode", 0) != 1 || !this.Store.FileExists("_DefaultWorkspace"))
          return;
        // A deserialized value that is not a StoreData becomes null through the as cast, and the
        // method then returns without changing any state.
        StoreData defaultWorkspace = this.ServerStore.ReadSerialized("_DefaultWorkspace", typeof (StoreData)) as StoreData;
        if (defaultWorkspace == null)
          return;
        // Any exception from the settings, the store or applying the data is swallowed by the
        // empty catch, so a failed restore leaves the form as it was and raises nothing.
        this.SetPersistenceData(defaultWorkspace);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Keeps the stored default workspace in step with StartupMode. In mode 1 it writes the current
    /// layout, and in any other mode it removes an existing saved entry so it does not linger. It
    /// does nothing without a server store, and all exceptions are swallowed.
    /// </summary>
    internal void SaveWorkspace()
    {
      if (!this.HasServerStore)
        return;
      try
      {
        if (SettingsManager.GetValueAsInteger("StartupMode", 0) == 1)
        {
          // Only a StoreData result is written; any other result ends the save without touching
          // the stored entry.
          StoreData persistenceData = this.GetPersistenceData() as StoreData;
          if (persistenceData == null)
            return;
          // The entry is overwritten under the same name that RestoreWorkspace reads back.
          this.Store.WriteSerialized("_DefaultWorkspace", (object) persistenceData, typeof (StoreData));
        }
        else
        {
          // The file is checked before it is deleted, so a save in a non-1 mode with nothing
          // stored does nothing.
          if (!this.Store.FileExists("_DefaultWorkspace"))
            return;
          this.Store.DeleteFile("_DefaultWorkspace");
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// The explicit interface member forwards to the private method, so external callers and
    /// RestoreWorkspace share one path.
    /// </summary>
    void IPersistence.SetPersistenceData(object data)
    {
      this.SetPersistenceData(data);
    }

    /// <summary>
    /// Splits one StoreData into named sub-blocks and hands each to its owner: first the workspace
    /// under "IdeWorkspace", then the six data charts under their own keys. Each sub-block goes
    /// through an as cast, so a block that is not a StoreData reaches its child as null. A
    /// top-level value that is not a StoreData is ignored entirely, and no child is touched.
    /// </summary>
    private void SetPersistenceData(object data)
    {
      StoreData storeData = data as StoreData;
      if (storeData == null)
        return;
      ((IPersistence) this.Workspace).SetPersistenceData(storeData.GetSerialized("IdeWorkspace", typeof (StoreData)) as StoreData);
      ((IPersistence) this.SeriesDataChart1).SetPersistenceData(storeData.GetSerialized("SeriesDataChart", typeof (StoreData)) as StoreData);
      ((IPersistence) this.VectorDataChart1).SetPersistenceData(storeData.GetSerialized("VectorDataChart", typeof (StoreData)) as StoreData);
      ((IPersistence) this.CurveDataChart1).SetPersistenceData(storeData.GetSerialized("CurveDataChart", typeof (StoreData)) as StoreData);
      ((IPersistence) this.AggregatedCurveDataChart1).SetPersistenceData(storeData.GetSerialized("AggregatedCurveDataChart", typeof (StoreData)) as StoreData);
      ((IPersistence) this.MatrixDataChart1).SetPersistenceData(storeData.GetSerialized("MatrixDataChart", typeof (StoreData)) as StoreData);
      ((IPersistence) this.StructureDataChart1).SetPersistenceData(storeData.GetSerialized("StructureDataChart", typeof (StoreData)) as StoreData);
    }

    /// <summary>
    /// Returns what the form's own GetPersistenceData builds; SaveWorkspace stores that result only
    /// when it is a StoreData.
    /// </summary>
    object IPersistence.GetPersistenceData()
    {
      return this.GetPersistenceData();
    }
  }
}
