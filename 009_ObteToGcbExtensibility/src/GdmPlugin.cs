/*
 * Hosts the curve-configuration plugin inside the IDE. It builds a folder tree of curve
 * categories, curve hierarchy, private and shared curve folders, dashboard groups, products,
 * shapes, rules and scripts, and keeps that tree in step with the cached data in Manager. It opens
 * one MDI designer or debugger per item id and tracks them in sorted lists, so later requests
 * reuse the open window. OnInitialize must set _IdeApp first, because every Manager, ManagedAPI,
 * PolicyControl and GcbAPI call goes through it. OnStartup then builds the folders, menus and
 * browser hooks, and OnShutdown removes them in reverse order. Subscription changes travel as IDE
 * messages that ProcessMessage passes on to _IdeApp.
 */
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using Ixbetia.WinACL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using WAClTaskDialog = Ixbetia.WinACL.TaskDialog;

namespace ObteTo.Gcb.Extensibility
{
  [GdmExtension("7CD5BE28-87C4-45B8-9245-F9134E5474D9", ProductKind.CurveBuilder)]
  [GroupPolicy(@"ObteTo\Plugins", "DisableGcbRTPlugin")]
  [CLSCompliant(false)]
  public sealed partial class GdmPlugin : IdePlugin, IHandlerExt, IAppExt, IGcbAPI, IGdmBaseAPI, IStoreBase, ISubscriber
  {
    #region Constructors

    /// <summary>
    /// Publishes the newly created instance through the static Current property; Dispose sets it
    /// back to null, so Current refers to the most recently constructed plugin until then.
    /// </summary>
    public GdmPlugin()
    {
      Current = this;
    }

    #endregion

    #region Implementation

    /// <summary>
    /// Opens the calendar view with two read-only items, the holiday calendar and the rollover
    /// calendar of the given curve definition; the ProductInfo overload further down builds the
    /// same pair.
    /// </summary>
    internal void ShowCalendar(CurveDefinitionInfo info)
    {
      CalView.ShowCalendar(new[] { new ReadOnlyPropertyItem("holcal", info.HolidayCalendar), new ReadOnlyPropertyItem("rollcal", info.RolloverCalendar) });
    }

    /// <summary>
    /// Runs the new-curve dialog, optionally cloning cloneId, and opens the created definition in a
    /// designer. When the key points at a curve group, that group is passed to the dialog; any
    /// other key type passes null.
    /// </summary>
    internal void ShowNewCurve(KeyInfo ki, Int32 cloneId = 0, IWin32Window owner = null)
    {
      // Only a CurveGroup key resolves to a group; for KeyInfo.Empty or a category key the dialog
      // gets no group.
      CurveGroup group = (ki.RefType == KeyRefType.CurveGroup) ? Manager.CurveGroups.Find(ki.Code) : null;
      if (Manager.ShowNewCurve(group, cloneId, owner) != DialogResult.OK)
        return;

      // Lets pending window messages run before the tree rebuild, so the closed dialog is
      // repainted away before the wait cursor appears.
      Application.DoEvents();
      using (WaitCursor wc = new WaitCursor())
      {
        // Both the category list and the hierarchy are derived from Manager.CurveDefinitions, so a
        // new definition can add a category node and a hierarchy node.
        SyncCurveCategories();
        SyncCurveHierarchy();
      } // using
      // SelCurveDefinition is the definition the dialog just created; it is opened through the
      // info overload, which fetches the latest stored version.
      OpenCurveDesigner(Manager.SelCurveDefinition);
    }

    /// <summary>
    /// Maps a curve URI to its numeric id with a URI lookup, then reuses the id overload so both
    /// entry points share the same activate-or-open logic.
    /// </summary>
    internal DialogResult ShowEditCurve(string uri)
    {
      return ShowEditCurve(Manager.CurveDefinitions.GetId(uri, FindByMethod.Uri));
    }

    /// <summary>
    /// Returns Cancel only when the id is unknown to Manager. It returns OK when an existing
    /// designer was activated, and also after an attempt to open a new one, even when the server
    /// returned no definition.
    /// </summary>
    internal DialogResult ShowEditCurve(Int32 id)
    {
      Application.DoEvents();
      CurveDefinitionInfo info = Manager.CurveDefinitions.Find(id);
      if (info == null)
        return DialogResult.Cancel;
      // An open designer for this id is brought to the front instead of loading the definition
      // again.
      if (ActivateCurveDesigner(info.Id))
        return DialogResult.OK;

      using (WaitCursor wc = new WaitCursor())
      {
        // The designer is built from the latest stored definition, not from the cached info entry;
        // a null result opens nothing.
        CurveDefinition definition = ManagedAPI.GetLatestCurveDefinition(info.Uri);
        if (definition != null)
          OpenCurveDesigner(definition);
      } // using
      return DialogResult.OK;
    }

    /// <summary>
    /// Same path as ShowEditCurve but without a result: activate an open designer, otherwise fetch
    /// the latest definition by URI and open it.
    /// </summary>
    internal void OpenCurveDesigner(CurveDefinitionInfo info)
    {
      using (WaitCursor wc = new WaitCursor())
      {
        if (ActivateCurveDesigner(info.Id))
          return;
        CurveDefinition definition = ManagedAPI.GetLatestCurveDefinition(info.Uri);
        if (definition != null)
          OpenCurveDesigner(definition);
      } // using
    }

    /// <summary>
    /// Creates the designer as an MDI child of the host window, sized to fill the MDI client area.
    /// It registers the designer by definition id before showing it, so later calls for the same id
    /// find it in _CurveDesigners.
    /// </summary>
    private void OpenCurveDesigner(CurveDefinition definition)
    {
      if (ActivateCurveDesigner(definition.Id))
        return;
      try
      {
        using (WaitCursor wc = new WaitCursor())
        {
          // MdiOwner is cast to Form here, so the MDI owner is expected to be a Form.
          frmCurveDesigner designer = new frmCurveDesigner(definition)
          {
            MdiParent = (Form)MdiOwner,
            Size = MdiClient.Size,
          };
          // SortedList.Add throws on a duplicate key; the ActivateCurveDesigner check at the top
          // keeps that from happening, and any exception from this block ends in the error dialog
          // below.
          _CurveDesigners.Add(definition.Id, designer);
          designer.Show();
          // Show can leave the new tab behind another one, so it is activated explicitly when it
          // did not become the active tab.
          if (!designer.IsActiveTab())
            designer.Activate();
        } // using
      }
      catch (Exception ex)
      {
        // Any failure while building or showing the designer is reported in an error task dialog
        // with the exception attached, rather than being thrown to the caller.
        WAClTaskDialog.Show("Curve Designer", ResModule.LoadResString(728), ex, TaskDialogIcon.Errors, TaskDialogButton.Close, null, null);
      } // catch
    }

    /// <summary>
    /// Deletes the curve definitions selected in the browser after a policy check, a confirmation
    /// that lists dependent definitions, and a per-URI delete check. It then resyncs the category
    /// and hierarchy trees and closes any designers open on the deleted ids.
    /// </summary>
    internal void DeleteCurveDefinition(IdeBrowserExt browser)
    {
      if (!PolicyControl.CanDeleteCurveDefinitions())
      {
        ErrorDialog.Show(GenericError.AccessDenied, TaskDialogIcon.NoEntry, TaskDialogButton.Close, null, null);
        return;
      } // if

      // Only items the browser reports as selected are taken; the array length decides between the
      // single-item and multi-item prompts, and an empty selection takes the multi-item branch.
      CurveDefinitionInfo[] infos = browser.GetSelItems<CurveDefinitionInfo>(TriState.True).ToArray();
      if (infos.Length == 1)
      {
        CurveDefinitionInfo info = infos[0];
        // Dependents are found by this reference text: for category Gas and code NBP it is
        // "curves:Gas/NBP", compared case-insensitively with the string form of each input of
        // every definition.
        String curve = "curves:" + info.Category + "/" + info.Code;
        // Collects the names of every cached definition that has at least one input equal to this
        // curve reference; those names are listed in the warning.
        String[] defs = Manager.CurveDefinitions.Where(def => def.Inputs.Any(input => String.Compare(input.ToString(), curve, StringComparison.OrdinalIgnoreCase) == 0)).Select(def => def.Name).ToArray();

        String message = ResModule.LoadResString(306, info.Code);
        if (defs.Length > 0)
        {
          message += ResModule.LoadResString(308, defs.Join("\r\n"), WAClTaskDialog.CreateHyperlink("Copy", TaskDialogHyperlink.CopyContent));
          // With dependents present the prompt is a titled warning whose text ends in the
          // dependent names and a copy hyperlink; without them a plain confirmation is shown.
          // Cancel on either stops the delete.
          if (WAClTaskDialog.Show("Delete Curve Definition", message, TaskDialogIcon.Warning, TaskDialogButton.Ok | TaskDialogButton.Cancel, null, null) == TaskDialogButton.Cancel)
            return;
        } // if
        else if (WAClTaskDialog.Show(message, TaskDialogIcon.Confirmation, TaskDialogButton.Ok | TaskDialogButton.Cancel, null, null) == TaskDialogButton.Cancel)
          return;
        // The per-item delete right is checked only after the user confirmed; a denial shows the
        // URI and leaves everything unchanged.
        if (!PolicyControl.CanDelete(info.Uri))
        {
          ErrorDialog.Show(GenericError.UpdateDenied, info.Uri, TaskDialogIcon.NoEntry, TaskDialogButton.Close, null, null);
          return;
        } // if
      } // if
      else
      {
        // A case-insensitive set of the references of all selected curves, so each definition's
        // inputs are checked by set membership instead of one comparison per selected curve.
        HashSet<String> curves = new HashSet<String>(infos.Select(info => "curves:" + info.Category + "/" + info.Code), StringComparer.OrdinalIgnoreCase);
        String[] defs = Manager.CurveDefinitions.Where(def => def.Inputs.Any(input => curves.Contains(input.ToString()))).Select(def => def.Name).ToArray();
        // Definitions that are themselves selected are dropped from the dependent list: deleting A
        // and B where B takes A as input warns about neither, because B goes away too.
        defs = defs.Where(def => !infos.Contains(info => String.Compare(info.Name, def, StringComparison.OrdinalIgnoreCase) == 0)).ToArray();

        String message = ResModule.LoadResString(307, infos.Length);
        if (defs.Length > 0)
        {
          message += ResModule.LoadResString(308, defs.Join("\r\n"), WAClTaskDialog.CreateHyperlink("Copy", TaskDialogHyperlink.CopyContent));
          if (WAClTaskDialog.Show("Delete Curve Definitions", message, TaskDialogIcon.Warning, TaskDialogButton.Ok | TaskDialogButton.Cancel, null, null) == TaskDialogButton.Cancel)
            return;
        } // if
        else if (WAClTaskDialog.Show(message, TaskDialogIcon.Confirmation, TaskDialogButton.Ok | TaskDialogButton.Cancel, null, null) == TaskDialogButton.Cancel)
          return;
        // For several items a single range check over all URIs is made; any denial aborts the
        // whole delete.
        if (!PolicyControl.CanDelete(infos.GetUris()))
        {
          ErrorDialog.Show(GenericError.UpdateRangeDenied, TaskDialogIcon.NoEntry, TaskDialogButton.Close, null, null);
          return;
        } // if
      } // else
      // Ids are captured before deletion so the matching designers can still be found after the
      // browser rows are removed.
      int[] ids = infos.GetIds().ToArray();
      // If any selected definition is open in a designer, an extra warning is shown; Cancel there
      // aborts before anything is deleted.
      if (ids.Any(id => _CurveDesigners.ContainsKey(id)) && WAClTaskDialog.Show(ResModule.LoadResString(510), TaskDialogIcon.Warning, TaskDialogButton.Ok | TaskDialogButton.Cancel, null, null) == TaskDialogButton.Cancel)
        return;
      // When the server delete fails, the browser, the trees and the open designers stay as they
      // were.
      if (!ManagedAPI.DeleteCurveDefinitions(infos.GetUris()))
        return;
      browser.RemoveSelected();

      // Message processing runs first, so the browser row removal is painted before the slower
      // tree resync.
      Application.DoEvents();
      using (WaitCursor wc = new WaitCursor())
      {
        SyncCurveCategories();
        SyncCurveHierarchy();
      } // using

      // Each designer still open on a deleted id is closed. CloseCurveDesigner removes entries by
      // id, so the second ContainsKey check covers the case where closing the form already removed
      // the entry.
      foreach (int id in ids)
      {
        if (_CurveDesigners.ContainsKey(id))
        {
          _CurveDesigners[id].Close();
          if (_CurveDesigners.ContainsKey(id))
            _CurveDesigners.Remove(id);
        } // if
      } // foreach
    }

    /// <summary>
    /// Returns null when no MDI child is active or when the active child is another kind of window,
    /// such as a rule designer.
    /// </summary>
    internal frmCurveDesigner ActiveCurveDesigner
    {
      get { return (this.MdiOwner as Form).ActiveMdiChild as frmCurveDesigner; }
    }

    /// <summary>
    /// Returns true and brings the designer forward when one is registered for the id; callers use
    /// false as the signal to open a new designer.
    /// </summary>
    internal Boolean ActivateCurveDesigner(Int32 id)
    {
      if (!_CurveDesigners.ContainsKey(id))
        return (false);
      _CurveDesigners[id].Activate();
      return (true);
    }

    /// <summary>
    /// Only removes the bookkeeping entry; it neither closes nor disposes the form. This is the
    /// entry point for a designer that is closing itself.
    /// </summary>
    internal void CloseCurveDesigner(Int32 id)
    {
      if (_CurveDesigners.ContainsKey(id))
        _CurveDesigners.Remove(id);
    }

    /// <summary>
    /// Closes and disposes every curve designer. The lowest id is always taken first because
    /// SortedList keeps its keys ordered.
    /// </summary>
    internal void CloseCurveDesigners()
    {
      while (_CurveDesigners.Count > 0)
      {
        // Keys[0] is re-read on every pass because the list shrinks; the loop ends only when the
        // list is empty.
        Int32 key = _CurveDesigners.Keys[0];
        try
        {
          frmCurveDesigner dialog = _CurveDesigners[key];
          // The close is reported as an MDI-parent close, and exceptions from Close or Dispose are
          // swallowed so one failing designer cannot stop the others.
          dialog.Close(new FormClosingEventArgs(CloseReason.MdiFormClosing, false));
          dialog.Dispose();
        } // try
        catch { } // catch
        // Removal happens even if closing threw, which makes every pass shrink the list.
        // SortedList.Remove on a key already gone returns false instead of throwing.
        _CurveDesigners.Remove(key);
      } // while
    }

    /// <summary>
    /// Fills the curve category folder once at startup: one child per distinct category, keyed with
    /// the CurveCategory key type and the category text as code.
    /// </summary>
    private void LoadCurveCategories()
    {
      TreeNode node = this.Folders[KeyRefType.CurveCategory];
      if (node == null)
        return;
      node.Nodes.Clear();

      // QuickList projects each definition to its category; the second argument is passed as true
      // here and in every other category list.
      String[] cats = Manager.CurveDefinitions.QuickList(p => p.Category, true);
      foreach (String cat in cats)
        node.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveCategory, cat), cat, "702", "702");
    }

    /// <summary>
    /// Rebuilds the curve category children from the cached definitions while keeping the user's
    /// selection. If the selected node was inside this folder, a rebuilt node with the same full
    /// path is selected again.
    /// </summary>
    internal void SyncCurveCategories()
    {
      TreeNode node = this.Folders[KeyRefType.CurveCategory];
      if (node == null)
        return;
      this.Folders.BeginUpdate();

      using (WaitCursor wc = new WaitCursor())
      {
        // path stays null unless the selection is still attached to a tree and its full path
        // starts with this folder's path, so a selection elsewhere in the tree is not touched.
        String path = null;
        if (Folders.SelNode?.TreeView != null)
        {
          if (Folders.SelNode.FullPath.StartsWith(node.FullPath))
            path = Folders.SelNode.FullPath;
        } // if
        // Clearing detaches the old child nodes, which is why the selected path was captured as
        // text beforehand.
        node.Nodes.Clear();

        StringCollection cats = new StringCollection(Manager.CurveDefinitions.QuickList(p => p.Category, true));
        foreach (String cat in cats)
        {
          TreeNode snode = node.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveCategory, cat), cat, "702", "702");
          // Example: with "Gas" selected, the path recorded before the clear matches the new "Gas"
          // node and it is selected again; if "Gas" no longer exists, nothing under this folder is
          // selected.
          if ((!String.IsNullOrEmpty(path)) && (path == snode.FullPath))
            node.TreeView.SelectedNode = snode;
        } // foreach
      } // using
      // Pairs with BeginUpdate above; redrawing stays suspended while the folder is rebuilt.
      this.Folders.EndUpdate();
    }

    /// <summary>
    /// Rebuilds the curve hierarchy folder from an XML hierarchy built out of the cached
    /// definitions, keeping the selected path under the folder when it still exists after the
    /// rebuild.
    /// </summary>
    internal void SyncCurveHierarchy()
    {
      TreeNode node = this.Folders[KeyRefType.CurveHierarchy];
      if (node == null)
        return;
      this.Folders.BeginUpdate();

      using (WaitCursor wc = new WaitCursor())
      {
        String path = null;
        if (Folders.SelNode?.TreeView != null)
        {
          if (Folders.SelNode.FullPath.StartsWith(node.FullPath))
            path = Folders.SelNode.FullPath;
        } // if

        Logger.StartTimer("GcbPlugin.SyncCurveHierarchy");
        // BuildCurveHierarchy returns the hierarchy as an XML node plus, through the out
        // parameter, a dictionary of CurveDefinitionInfo by string key that the tree sync uses
        // next.
        System.Xml.XmlNode hierarchy = GcbManager.BuildCurveHierarchy(Manager.CurveDefinitions, null, out Dictionary<String, CurveDefinitionInfo> dDefs);
        // Starts at depth 0 under the hierarchy folder node and receives the saved selection path.
        GcbManager.SyncCurveHierarchy(dDefs, hierarchy, node, 0, path);
        Logger.StopTimer("GcbPlugin.SyncCurveHierarchy");
      } // using
      this.Folders.EndUpdate();
    }

    /// <summary>
    /// Pushes updated definitions to the designers already open on them; null or empty input does
    /// nothing, and definitions without an open designer are skipped.
    /// </summary>
    internal void SyncCurveDefinitions(CurveDefinitions definitions)
    {
      if ((null == definitions) || (definitions.Count == 0))
        return;
      // Each open designer gets its own CurveDefinitionUpdate message with the new definition as
      // payload.
      foreach (CurveDefinition definition in definitions.Where(def => _CurveDesigners.ContainsKey(def.Id)))
        SendIdeMessage(this, _CurveDesigners[definition.Id], new IdeMsgEventArgs(IdeMsg.CurveDefinitionUpdate, definition));
    }

    /// <summary>
    /// Deletes the selected shape definitions after a policy check, a confirmation and a per-URI
    /// delete check, then rebuilds the shape category folder.
    /// </summary>
    internal void DeleteShapeDefinition(IdeBrowserExt browser)
    {
      if (!PolicyControl.CanDeleteShapeDefinitions())
      {
        ErrorDialog.Show(GenericError.AccessDenied, TaskDialogIcon.NoEntry, TaskDialogButton.Close, null, null);
        return;
      } // if
      else
      {
        StringCollection uris = new StringCollection(browser.GetSelUris(TriState.True));
        Int32Collection ids = new Int32Collection(browser.GetSelIds(TriState.True));
        // A single selection is looked up by id for a named prompt; several selections use the URI
        // count. With neither, no prompt or check runs before the delete call.
        if (ids.Count == 1)
        {
          // Find returns the cached shape definition whose name fills the confirmation text.
          ShapeDefinition def = Manager.ShapeDefinitions.Find(ids[0]);
          if (WAClTaskDialog.Show(ResModule.LoadResString(260, def.Name), TaskDialogIcon.Confirmation, TaskDialogButton.Ok | TaskDialogButton.Cancel, null, null) == TaskDialogButton.Cancel)
            return;
          if (!PolicyControl.CanDelete(def.Uri))
          {
            ErrorDialog.Show(GenericError.AccessDenied, def.Uri, TaskDialogIcon.NoEntry, TaskDialogButton.Close, null, null);
            return;
          } // if
        } // if
        else if (uris.Count > 1)
        {
          // For several shapes the prompt shows the URI count and the rights check covers all URIs
          // in one call.
          if (WAClTaskDialog.Show(ResModule.LoadResString(261, uris.Count.ToString()), TaskDialogIcon.Confirmation, TaskDialogButton.Ok | TaskDialogButton.Cancel, null, null) == TaskDialogButton.Cancel)
            return;
          if (!PolicyControl.CanDelete(uris))
          {
            ErrorDialog.Show(GenericError.UpdateRangeDenied, TaskDialogIcon.NoEntry, TaskDialogButton.Close, null, null);
            return;
          } // if
        } // if
        // A failed server delete leaves the browser and tree untouched.
        if (!ManagedAPI.DeleteShapeDefinitions(uris))
          return;
        browser.RemoveSelected();
        // Shape deletion has no designer bookkeeping, so only the category folder is resynced.
        SyncShapeCategories();
        return;
      } // else
    }

    /// <summary>
    /// Startup fill of the shape category folder: one child per distinct category of the cached
    /// shape definitions.
    /// </summary>
    private void LoadShapeCategories()
    {
      TreeNode node = this.Folders[KeyRefType.ShapeCategory];
      if (node == null)
        return;
      node.Nodes.Clear();

      String[] cats = Manager.ShapeDefinitions.QuickList(p => p.Category, true);
      foreach (String cat in cats)
        node.Nodes.Add(KeyInfo.GetKey(KeyRefType.ShapeCategory, cat), cat, "702", "702");
    }

    /// <summary>
    /// Same rebuild-and-reselect pattern as SyncCurveCategories, applied to shape categories.
    /// </summary>
    internal void SyncShapeCategories()
    {
      TreeNode node = this.Folders[KeyRefType.ShapeCategory];
      if (node == null)
        return;
      this.Folders.BeginUpdate();

      using (WaitCursor wc = new WaitCursor())
      {
        String path = null;
        if (Folders.SelNode?.TreeView != null)
        {
          if (Folders.SelNode.FullPath.StartsWith(node.FullPath))
            path = Folders.SelNode.FullPath;
        } // if
        node.Nodes.Clear();

        var cats = new StringCollection(Manager.ShapeDefinitions.QuickList(p => p.Category, true));
        foreach (var cat in cats)
        {
          TreeNode subNode = node.Nodes.Add(KeyInfo.GetKey(KeyRefType.ShapeCategory, cat), cat, "702", "702");
          if ((!String.IsNullOrEmpty(path)) && (path == subNode.FullPath))
            node.TreeView.SelectedNode = subNode;
        } // foreach
        // Removes every shape category node found under the folder whose code, taken from the node
        // key, is not in the fresh category list.
        foreach (TreeNode delnode in node.FindNodes(KeyRefType.ShapeCategory, true).Where(fn => !cats.Contains(KeyInfo.GetCode(fn.Name))))
          delnode.Remove();
      } // using
      this.Folders.EndUpdate();
    }

    /// <summary>
    /// Runs the new-rule-package dialog, optionally cloning cloneId, opens the created package in a
    /// designer and then rebuilds the rule category folder.
    /// </summary>
    internal void ShowNewRule(Int32 cloneId = 0, IWin32Window owner = null)
    {
      if (Manager.ShowNewRulePackage(cloneId, owner) != DialogResult.OK)
        return;
      OpenRuleDesigner(Manager.SelRulePackage);
      SyncRuleCategories();
    }

    /// <summary>
    /// Resolves a rule package by name. An unknown name returns None, which callers can tell apart
    /// from the Cancel returned by the id overload.
    /// </summary>
    internal DialogResult ShowEditRule(string name)
    {
      RulePackageInfo info = Manager.RulePackages.Find(name);
      if ((null == info))
        return (DialogResult.None);
      return (ShowEditRule(info.Id));
    }

    /// <summary>
    /// Returns Cancel for an unknown id and OK otherwise, whether an existing designer was
    /// activated or the latest package was loaded and opened.
    /// </summary>
    internal DialogResult ShowEditRule(Int32 id)
    {
      RulePackageInfo info = Manager.RulePackages.Find(id);
      if (info == null)
        return DialogResult.Cancel;
      if (ActivateRuleDesigner(info.Id))
        return DialogResult.OK;

      using (WaitCursor wc = new WaitCursor())
      {
        RulePackage package = ManagedAPI.GetLatestRulePackage(info.Uri);
        if (package != null)
          OpenRuleDesigner(package);
      } // using
      return DialogResult.OK;
    }

    /// <summary>
    /// Activates an open designer for the package, otherwise loads the latest stored package by URI
    /// and opens it; a null result opens nothing.
    /// </summary>
    internal void OpenRuleDesigner(RulePackageInfo info)
    {
      using (WaitCursor wc = new WaitCursor())
      {
        if (ActivateRuleDesigner(info.Id))
          return;
        RulePackage package = ManagedAPI.GetLatestRulePackage(info.Uri);
        if (package != null)
          OpenRuleDesigner(package);
      } // using
    }

    /// <summary>
    /// Builds a rule designer as a full-size MDI child and registers it by package id before
    /// showing it; failures are shown in an error dialog instead of being thrown.
    /// </summary>
    private void OpenRuleDesigner(RulePackage package)
    {
      if (ActivateRuleDesigner(package.Id))
        return;
      try
      {
        using (WaitCursor wc = new WaitCursor())
        {
          frmRuleDesigner designer = new frmRuleDesigner(package)
          {
            MdiParent = (Form)MdiOwner,
            Size = MdiClient.Size,
          };
          _RuleDesigners.Add(package.Id, designer);
          designer.Show();
          if (!designer.IsActiveTab())
            designer.Activate();
        } // using
      }
      catch (Exception ex)
      {
        WAClTaskDialog.Show("Rule Package Designer", ResModule.LoadResString(729), ex, TaskDialogIcon.Errors, TaskDialogButton.Close, null, null);
      } // catch
    }

    /// <summary>
    /// Deletes the selected rule packages. The dependent definitions it warns about are curve
    /// definitions that name the package as their rule package, post or pre rule package, or
    /// validation rule package.
    /// </summary>
    internal void DeleteRulePackage(IdeBrowserExt browser)
    {
      if (!PolicyControl.CanDeleteRulePackages())
      {
        ErrorDialog.Show(GenericError.AccessDenied, TaskDialogIcon.NoEntry, TaskDialogButton.Close, null, null);
        return;
      } // if

      RulePackageInfo[] infos = browser.GetSelItems<RulePackageInfo>(TriState.True).ToArray();
      if (infos.Length == 1)
      {
        RulePackageInfo info = infos[0];
        // Each of the four references is compared case-insensitively with the package name; a
        // definition without a validation configuration yields a null reference, which does not
        // equal a non-null name.
        String[] defs = Manager.CurveDefinitions.Where(def => (String.Compare(def.RulePackage, info.Name, StringComparison.OrdinalIgnoreCase) == 0) || (String.Compare(def.PostRulePackage, info.Name, StringComparison.OrdinalIgnoreCase) == 0) || (String.Compare(def.PreRulePackage, info.Name, StringComparison.OrdinalIgnoreCase) == 0) || (String.Compare(def.ValidationConfiguration?.RulePackage, info.Name, StringComparison.OrdinalIgnoreCase) == 0)).Select(def => def.Name).ToArray();

        String message = ResModule.LoadResString(309, info.Name);
        if (defs.Length > 0)
        {
          message += ResModule.LoadResString(311, defs.Join("\r\n"), WAClTaskDialog.CreateHyperlink("Copy", TaskDialogHyperlink.CopyContent));
          if (WAClTaskDialog.Show("Delete Rule Package", message, TaskDialogIcon.Warning, TaskDialogButton.Ok | TaskDialogButton.Cancel, null, null) == TaskDialogButton.Cancel)
            return;
        } // if
        else if (WAClTaskDialog.Show(message, TaskDialogIcon.Confirmation, TaskDialogButton.Ok | TaskDialogButton.Cancel, null, null) == TaskDialogButton.Cancel)
          return;
        if (!PolicyControl.CanDelete(info.Uri))
        {
          ErrorDialog.Show(GenericError.UpdateDenied, info.Uri, TaskDialogIcon.NoEntry, TaskDialogButton.Close, null, null);
          return;
        } // if
      } // if
      else
      {
        // Case-insensitive set of the selected package names; the same four references of every
        // curve definition are tested for membership below.
        HashSet<String> pkgs = new HashSet<String>(infos.Select(info => info.Name), StringComparer.OrdinalIgnoreCase);
        // A null validation reference is looked up in the set as null and matches nothing, because
        // the set holds package names.
        String[] defs = Manager.CurveDefinitions.Where(def => pkgs.Contains(def.RulePackage) || pkgs.Contains(def.PostRulePackage) || pkgs.Contains(def.PreRulePackage) || pkgs.Contains(def.ValidationConfiguration?.RulePackage)).Select(def => def.Name).ToArray();

        String message = ResModule.LoadResString(310, infos.Length);
        if (defs.Length > 0)
        {
          message += ResModule.LoadResString(311, defs.Join("\r\n"), WAClTaskDialog.CreateHyperlink("Copy", TaskDialogHyperlink.CopyContent));
          if (WAClTaskDialog.Show("Delete Rule Packages", message, TaskDialogIcon.Warning, TaskDialogButton.Ok | TaskDialogButton.Cancel, null, null) == TaskDialogButton.Cancel)
            return;
        } // if
        else if (WAClTaskDialog.Show(message, TaskDialogIcon.Confirmation, TaskDialogButton.Ok | TaskDialogButton.Cancel, null, null) == TaskDialogButton.Cancel)
          return;
        if (!PolicyControl.CanDelete(infos.GetUris()))
        {
          ErrorDialog.Show(GenericError.UpdateRangeDenied, TaskDialogIcon.NoEntry, TaskDialogButton.Close, null, null);
          return;
        } // if
      } // else
      // Ids are taken before the delete so open designers for the deleted packages can be found
      // afterwards.
      int[] ids = infos.GetIds().ToArray();
      // Warns when any selected package is open in a rule designer; Cancel aborts before the
      // server is called.
      if (ids.Any(id => _RuleDesigners.ContainsKey(id)) && WAClTaskDialog.Show(ResModule.LoadResString(145), TaskDialogIcon.Warning, TaskDialogButton.Ok | TaskDialogButton.Cancel, null, null) == TaskDialogButton.Cancel)
        return;
      if (!ManagedAPI.DeleteRulePackages(infos.GetUris()))
        return;
      browser.RemoveSelected();
      // Closes designers on the deleted packages. The entry is removed only if it is still there
      // after Close, matching the curve-designer cleanup.
      foreach (int id in ids)
      {
        if (_RuleDesigners.ContainsKey(id))
        {
          _RuleDesigners[id].Close();
          if (_RuleDesigners.ContainsKey(id))
            _RuleDesigners.Remove(id);
        } // if
      } // foreach
    }

    internal frmRuleDesigner ActiveRuleDesigner
    {
      get { return (this.MdiOwner as Form).ActiveMdiChild as frmRuleDesigner; }
    }

    /// <summary>
    /// Scans the keys for an exact match; the effect is the same as a ContainsKey lookup followed
    /// by Activate.
    /// </summary>
    internal Boolean ActivateRuleDesigner(Int32 id)
    {
      foreach (int key in _RuleDesigners.Keys)
      {
        if (key == id)
        {
          _RuleDesigners[key].Activate();
          return (true);
        } // if
      } // foreach
      return (false);
    }

    /// <summary>
    /// Removes only the registry entry for the id and leaves the form alone.
    /// </summary>
    internal void CloseRuleDesigner(Int32 id)
    {
      if (_RuleDesigners.ContainsKey(id))
        _RuleDesigners.Remove(id);
    }

    /// <summary>
    /// Same close-all loop as CloseCurveDesigners: lowest key first, close and dispose with errors
    /// swallowed, then unconditional removal so the loop always makes progress.
    /// </summary>
    internal void CloseRuleDesigners()
    {
      while (_RuleDesigners.Count > 0)
      {
        Int32 key = _RuleDesigners.Keys[0];
        try
        {
          frmRuleDesigner dialog = _RuleDesigners[key];
          dialog.Close(new FormClosingEventArgs(CloseReason.MdiFormClosing, false));
          dialog.Dispose();
        } // try
        catch { } // catch
        _RuleDesigners.Remove(key);
      } // while
    }

    /// <summary>
    /// Startup fill of the rule category folder from the categories of the cached rule packages.
    /// </summary>
    private void LoadRuleCategories()
    {
      TreeNode node = this.Folders[KeyRefType.RuleCategory];
      if (node == null)
        return;
      node.Nodes.Clear();

      String[] cats = Manager.RulePackages.QuickList(p => p.Category, true);
      foreach (String cat in cats)
        node.Nodes.Add(KeyInfo.GetKey(KeyRefType.RuleCategory, cat), cat, "702", "702");
    }

    /// <summary>
    /// Same rebuild-and-reselect pattern as SyncCurveCategories, for rule package categories.
    /// </summary>
    internal void SyncRuleCategories()
    {
      TreeNode node = this.Folders[KeyRefType.RuleCategory];
      if (node == null)
        return;
      this.Folders.BeginUpdate();

      using (WaitCursor wc = new WaitCursor())
      {
        String path = null;
        if (Folders.SelNode?.TreeView != null)
        {
          if (Folders.SelNode.FullPath.StartsWith(node.FullPath))
            path = Folders.SelNode.FullPath;
        } // if
        node.Nodes.Clear();

        StringCollection cats = new StringCollection(Manager.RulePackages.QuickList(p => p.Category, true));
        foreach (String cat in cats)
        {
          TreeNode snode = node.Nodes.Add(KeyInfo.GetKey(KeyRefType.RuleCategory, cat), cat, "702", "702");
          if ((!String.IsNullOrEmpty(path)) && (path == snode.FullPath))
            node.TreeView.SelectedNode = snode;
        } // foreach
      } // using
      this.Folders.EndUpdate();
    }

    /// <summary>
    /// Opens a rule debugger for the package, or activates the one already open. The debugger is
    /// registered by package id; unlike the designers, it gets no MDI parent or size here.
    /// </summary>
    internal void ShowRuleDebugger(RulePackage package)
    {
      if (ActivateRuleDebugger(package.Id))
        return;
      try
      {
        using (WaitCursor wc = new WaitCursor())
        {
          // The form is created directly from the package passed in, with no fetch of a newer
          // version.
          frmRuleDebugger debugger = new frmRuleDebugger(package);
          _RuleDebuggers.Add(package.Id, debugger);
          debugger.Show();
          if (!debugger.IsActiveTab())
            debugger.Activate();
        } // using
      }
      catch (Exception ex)
      {
        WAClTaskDialog.Show("Rule Debugger", ResModule.LoadResString(730), ex, TaskDialogIcon.Errors, TaskDialogButton.Close, null, null);
      } // catch
    }

    /// <summary>
    /// Linear key scan; returns true after activating the matching debugger, otherwise false.
    /// </summary>
    internal Boolean ActivateRuleDebugger(Int32 id)
    {
      foreach (int key in _RuleDebuggers.Keys)
      {
        if (key == id)
        {
          _RuleDebuggers[key].Activate();
          return (true);
        } // if
      } // foreach
      return (false);
    }

    /// <summary>
    /// Removes only the registry entry; the debugger form is not closed here.
    /// </summary>
    internal void CloseRuleDebugger(Int32 id)
    {
      if (_RuleDebuggers.ContainsKey(id))
        _RuleDebuggers.Remove(id);
    }

    /// <summary>
    /// Closes and disposes every open rule debugger with the same progress-guaranteeing loop as the
    /// designers.
    /// </summary>
    internal void CloseRuleDebuggers()
    {
      while (_RuleDebuggers.Count > 0)
      {
        Int32 key = _RuleDebuggers.Keys[0];
        try
        {
          frmRuleDebugger dialog = _RuleDebuggers[key];
          dialog.Close(new FormClosingEventArgs(CloseReason.MdiFormClosing, false));
          dialog.Dispose();
        } // try
        catch { } // catch
        _RuleDebuggers.Remove(key);
      } // while
    }

    /// <summary>
    /// Runs the new-script dialog, opens the created script in a designer, then rebuilds the script
    /// category folder.
    /// </summary>
    internal void ShowNewScript(IWin32Window owner = null)
    {
      if (Manager.ShowNewScript(owner) != DialogResult.OK)
        return;
      OpenScriptDesigner(Manager.SelScript);
      SyncScriptCategories();
    }

    /// <summary>
    /// Returns Cancel for an unknown id and OK otherwise; the open designer is reused when present,
    /// or the latest stored script is loaded by URI.
    /// </summary>
    internal DialogResult ShowEditScript(Int32 id)
    {
      ScriptInfo info = Manager.Scripts.Find(id);
      if (info == null)
        return DialogResult.Cancel;
      if (ActivateScriptDesigner(info.Id))
        return DialogResult.OK;

      using (WaitCursor wc = new WaitCursor())
      {
        Script script = ManagedAPI.GetLatestScript(info.Uri);
        if (script != null)
          OpenScriptDesigner(script);
      } // using
      return DialogResult.OK;
    }

    /// <summary>
    /// Activate-or-load path for a script info entry; a null script from the server opens nothing.
    /// </summary>
    internal void OpenScriptDesigner(ScriptInfo info)
    {
      using (WaitCursor wc = new WaitCursor())
      {
        if (ActivateScriptDesigner(info.Id))
          return;
        Script script = ManagedAPI.GetLatestScript(info.Uri);
        if (script != null)
          OpenScriptDesigner(script);
      } // using
    }

    /// <summary>
    /// Builds a full-size MDI script designer, registers it under the script id before showing it,
    /// and reports failures in an error dialog.
    /// </summary>
    private void OpenScriptDesigner(Script script)
    {
      if (ActivateScriptDesigner(script.Id))
        return;
      try
      {
        using (WaitCursor wc = new WaitCursor())
        {
          frmScriptDesigner designer = new frmScriptDesigner(script)
          {
            MdiParent = (Form)MdiOwner,
            Size = MdiClient.Size,
          };
          _ScriptDesigners.Add(script.Id, designer);
          designer.Show();
          if (!designer.IsActiveTab())
            designer.Activate();
        } // using
      }
      catch (Exception ex)
      {
        WAClTaskDialog.Show("Script Designer", ResModule.LoadResString(731), ex, TaskDialogIcon.Errors, TaskDialogButton.Close, null, null);
      } // catch
    }

    /// <summary>
    /// Deletes selected scripts after a policy check, a confirmation and a rights check, warns when
    /// any of them is open in a designer, then closes those designers.
    /// </summary>
    internal void DeleteScript(IdeBrowserExt browser)
    {
      if (!PolicyControl.CanDeleteScripts())
      {
        ErrorDialog.Show(GenericError.AccessDenied, TaskDialogIcon.NoEntry, TaskDialogButton.Close, null, null);
        return;
      } // if
      else
      {
        // The URIs come from the explorer's browser, while the ids a few lines down come from the
        // browser argument.
        StringCollection uris = new StringCollection(this.Explorer.Browser.GetSelUris(TriState.True));
        Int32Collection ids = new Int32Collection(browser.GetSelIds(TriState.True));
        // One selected id gives a confirmation naming the script; several URIs give a count-based
        // confirmation and a single range rights check.
        if (ids.Count == 1)
        {
          ScriptInfo info = this.Manager.Scripts.Find(ids[0]);
          if (WAClTaskDialog.Show(ResModule.LoadResString(254, info.Name), TaskDialogIcon.Confirmation, TaskDialogButton.Ok | TaskDialogButton.Cancel, null, null) == TaskDialogButton.Cancel)
            return;
          if (!PolicyControl.CanDelete(info.Uri))
          {
            ErrorDialog.Show(GenericError.AccessDenied, info.Uri, TaskDialogIcon.NoEntry, TaskDialogButton.Close, null, null);
            return;
          } // if
        } // if
        else if (uris.Count > 1)
        {
          if (WAClTaskDialog.Show(ResModule.LoadResString(255, uris.Count.ToString()), TaskDialogIcon.Confirmation, TaskDialogButton.Ok | TaskDialogButton.Cancel, null, null) == TaskDialogButton.Cancel)
            return;
          if (!PolicyControl.CanDelete(uris))
          {
            ErrorDialog.Show(GenericError.UpdateRangeDenied, TaskDialogIcon.NoEntry, TaskDialogButton.Close, null, null);
            return;
          } // if
        } // if

        // Asked only when at least one selected script has an open designer; Cancel stops the
        // delete.
        if (ids.Any(id => _ScriptDesigners.ContainsKey(id)) && WAClTaskDialog.Show(ResModule.LoadResString(257), TaskDialogIcon.Confirmation, TaskDialogButton.Ok | TaskDialogButton.Cancel, null, null) == TaskDialogButton.Cancel)
          return;

        if (!ManagedAPI.DeleteScripts(uris))
          return;
        browser.RemoveSelected();

        // After removing the rows, each designer on a deleted id is closed and its entry dropped
        // if closing did not already do so.
        foreach (int id in ids)
        {
          if (_ScriptDesigners.ContainsKey(id))
          {
            _ScriptDesigners[id].Close();
            if (_ScriptDesigners.ContainsKey(id))
              _ScriptDesigners.Remove(id);
          } // if
        } // foreach
      } // else
    }

    /// <summary>
    /// Null unless the active MDI child is a script designer.
    /// </summary>
    internal frmScriptDesigner ActiveScriptDesigner
    {
      get { return (this.MdiOwner as Form).ActiveMdiChild as frmScriptDesigner; }
    }

    /// <summary>
    /// Returns true after activating the script designer registered for the id, false when none is
    /// open.
    /// </summary>
    internal Boolean ActivateScriptDesigner(Int32 id)
    {
      foreach (int key in _ScriptDesigners.Keys)
      {
        if (key == id)
        {
          _ScriptDesigners[key].Activate();
          return (true);
        } // if
      } // foreach
      return (false);
    }

    internal void CloseScriptDesigner(Int32 id)
    {
      if (_ScriptDesigners.ContainsKey(id))
        _ScriptDesigners.Remove(id);
    }

    internal void CloseScriptDesigners()
    {
      while (_ScriptDesigners.Count > 0)
      {
        Int32 key = _ScriptDesigners.Keys[0];
        try
        {
          frmScriptDesigner dialog = _ScriptDesigners[key];
          dialog.Close(new FormClosingEventArgs(CloseReason.MdiFormClosing, false));
          dialog.Dispose();
        } // try
        catch { } // catch
        _ScriptDesigners.Remove(key);
      } // while
    }

    /// <summary>
    /// Startup fill of the script category folder from the categories of the cached scripts.
    /// </summary>
    private void LoadScriptCategories()
    {
      TreeNode node = this.Folders[KeyRefType.ScriptCategory];
      if (node == null)
        return;
      node.Nodes.Clear();

      String[] cats = Manager.Scripts.QuickList(p => p.Category, true);
      foreach (String cat in cats)
        node.Nodes.Add(KeyInfo.GetKey(KeyRefType.ScriptCategory, cat), cat, "702", "702");
    }

    /// <summary>
    /// Same rebuild-and-reselect pattern as SyncCurveCategories, for script categories.
    /// </summary>
    internal void SyncScriptCategories()
    {
      TreeNode node = this.Folders[KeyRefType.ScriptCategory];
      if (node == null)
        return;
      this.Folders.BeginUpdate();

      using (WaitCursor wc = new WaitCursor())
      {
        String path = null;
        if (Folders.SelNode?.TreeView != null)
        {
          if (Folders.SelNode.FullPath.StartsWith(node.FullPath))
            path = Folders.SelNode.FullPath;
        } // if
        node.Nodes.Clear();

        StringCollection cats = new StringCollection(Manager.Scripts.QuickList(p => p.Category, true));
        foreach (String cat in cats)
        {
          TreeNode snode = node.Nodes.Add(KeyInfo.GetKey(KeyRefType.ScriptCategory, cat), cat, "702", "702");
          if ((!String.IsNullOrEmpty(path)) && (path == snode.FullPath))
            node.TreeView.SelectedNode = snode;
        } // foreach
      } // using
      this.Folders.EndUpdate();
    }

    /// <summary>
    /// Passes the URIs of the selected browser items to the audit report.
    /// </summary>
    internal void ShowAuditReport(IdeBrowserExt browser)
    {
      Security.ShowAuditReport(browser.GetSelUris(TriState.True));
    }

    /// <summary>
    /// Opens the export wizard for the browser's selection. The transform format follows the
    /// browser's view mode, and the server URI is cloned for the task.
    /// </summary>
    internal void ExportData(IdeBrowserExt browser)
    {
      if (null == browser)
        return;

      ExportTask task = new ExportTask();
      // Four view modes map to their own formats; any other mode keeps the format the new
      // ExportTask started with.
      task.Format = browser.ViewMode switch
      {
        IdeViewMode.CurveDefinitions => TransformFormat.GDMXGD26A,
        IdeViewMode.ShapeDefinitions => TransformFormat.GDMXGD46,
        IdeViewMode.CurveRules => TransformFormat.GDMXGD27A,
        IdeViewMode.CurveScripts => TransformFormat.GDMXGD45,
        _ => task.Format,
      };
      // Only the items the browser reports as selected are exported.
      task.Uris = new StringCollection(browser.GetSelUris(TriState.True));
      task.Server = this.ServerUri.Clone();
      Transforms.ShowExportWizard(task, MdiOwner, true);
    }

    /// <summary>
    /// Export entry point for callers that already have URIs and a format, bypassing the browser
    /// view mode.
    /// </summary>
    internal void ExportData(IEnumerable<string> uris, TransformFormat format)
    {
      ExportTask task = new ExportTask(uris)
      {
        Format = format,
        Server = this.ServerUri.Clone(),
      };
      Transforms.ShowExportWizard(task, MdiOwner, true);
    }

    /// <summary>
    /// Adds dropped curve URIs to a curve folder and stores it; if that folder is the selected
    /// node, the selection event is raised again so the browser shows the new members.
    /// </summary>
    internal void AddCurvesToCurveFolder(KeyInfo ki, IEnumerable<string> uris)
    {
      using (WaitCursor wc = new WaitCursor())
      {
        CurveFolder folder = Manager.GetCurveFolder(ki.Code);
        if (folder == null)
          return;
        // The cached folder is not modified in place: the curves are added to a clone, and the
        // clone is passed by ref to UpdateCurveFolder.
        folder = folder.Clone();
        folder.AddCurves(uris);
        ManagedAPI.UpdateCurveFolder(ref folder);
        // A refresh is needed only when the updated folder is the one currently shown.
        if (Folders.SelNodeInfo.Equals(ki))
          Folders.RaiseOnAfterSelect();
      } // using
    }

    /// <summary>
    /// Creates a curve folder under the right-clicked node. The node type decides whether the
    /// folder is private or shared and whether it has a parent folder.
    /// </summary>
    private void CreateCurveFolder()
    {
      TreeNode dropNode = Folders.HitNode;
      KeyInfo node_ki = Folders.HitNodeInfo;
      CurveFolderKind kind = 0;
      CurveFolder parent = null;
      // A root node (CurveFolderLocals or CurveFolderShares) gives a top-level folder with a null
      // parent. Any node type not listed leaves kind at 0 and parent null.
      switch (node_ki.RefType)
      {
        case KeyRefType.CurveFolderLocals:
          kind = CurveFolderKind.Private;
          break;
        case KeyRefType.CurveFolderShares:
          kind = CurveFolderKind.Shared;
          break;
        case KeyRefType.CurveFolderLocal:
          parent = Manager.GetCurveFolders(CurveFolderKind.Private).FindChild(node_ki.Code);
          kind = CurveFolderKind.Private;
          break;
        case KeyRefType.CurveFolderShare:
          parent = Manager.GetCurveFolders(CurveFolderKind.Shared).FindChild(node_ki.Code);
          kind = CurveFolderKind.Shared;
          break;
      } // switch
      // The dialog both collects the folder details and creates it; its result is read back
      // through SelCurveFolder.
      if (Manager.ShowAddCurveFolder(parent, null, kind) != DialogResult.OK)
        return;

      CurveFolder folder = Manager.SelCurveFolder;
      node_ki = new KeyInfo(kind == CurveFolderKind.Private ? KeyRefType.CurveFolderLocal : KeyRefType.CurveFolderShare, folder.Code);
      // If the hit node's children were never loaded, the new node is not added by hand; expanding
      // the node loads all children, the new folder among them.
      if (!dropNode.IsPartialNode())
        dropNode.Nodes.Add(node_ki.ToString(), folder.Name, "702", "702");
      else
        dropNode.Expand();
      // The new folder node is selected by its key.
      Folders.SelectNode(node_ki, false);
    }

    /// <summary>
    /// Edits the right-clicked curve folder and shows its new name on the node. When the selected
    /// node is one of the two folder roots and the explorer is open, the selection event is raised
    /// again.
    /// </summary>
    private void EditCurveFolder()
    {
      TreeNode node = Folders.HitNode;
      KeyInfo node_ki = Folders.HitNodeInfo;

      CurveFolder folder = Manager.GetCurveFolder(node_ki.Code);
      if (null == folder)
        return;

      if (Manager.ShowEditCurveFolder(folder) != DialogResult.OK)
        return;
      folder = Manager.SelCurveFolder;
      node.Text = folder.Name;
      // From here node_ki describes the selected node, not the right-clicked one.
      node_ki = Folders.SelNodeInfo;
      if ((node_ki.RefType == KeyRefType.CurveFolderLocals || node_ki.RefType == KeyRefType.CurveFolderShares) && IsExplorerShown)
        Folders.RaiseOnAfterSelect();
    }

    /// <summary>
    /// Moves or copies a dragged curve folder onto a drop target and mirrors the result in the
    /// tree. dropFolder is null when the drop target is a private or shared root.
    /// </summary>
    private void CopyOrMoveCurveFolder(Boolean bMove, CurveFolder dragFolder, CurveFolder dropFolder, CurveFolderKind dropKind, TreeNode dragNode, TreeNode dropNode)
    {
      if (null == dragFolder || null == dragNode || null == dropNode)
        return;

      if (bMove)
      {
        // Private folders can always be moved; other folders need update rights on their URI, else
        // a denial dialog is shown.
        if (dragFolder.Kind == CurveFolderKind.Private || this.API.PolicyControl.CanUpdate(dragFolder.Uri))
        {
          if (!ManagedAPI.MoveCurveFolder(ref dragFolder, dropFolder, dropKind))
            return;
          dragNode.Remove();
          // When the drop node's children have not been loaded yet, the moved node is simply
          // dropped from the tree; it appears when the drop node is expanded.
          if (dropNode.IsPartialNode())
            return;
          // The node key is rebuilt for the target kind, so a folder moved from shared to private
          // gets a CurveFolderLocal key.
          dragNode.Name = KeyInfo.GetKey((dropKind == CurveFolderKind.Private) ? KeyRefType.CurveFolderLocal : KeyRefType.CurveFolderShare, dragFolder.Code);
          dropNode.Nodes.Add(dragNode);
        } // if
        else
          ErrorDialog.Show(GenericError.UpdateDenied, dragFolder.Uri, TaskDialogIcon.NoEntry, TaskDialogButton.Close, null, null);
        return;
      } // if ... else
      // A copy goes through the copy dialog, which creates the new folder; SelCurveFolder then
      // describes the copy.
      if (Manager.ShowCopyCurveFolder(dragFolder, dropFolder, dropKind) != DialogResult.OK)
        return;
      // As with a move, a drop node whose children are not loaded gets no manual child.
      if (dropNode.IsPartialNode())
        return;
      var folder = Manager.SelCurveFolder;
      dropNode.Nodes.Add(new TreeNode()
      {
        Name = KeyInfo.GetKey((folder.Kind == CurveFolderKind.Private) ? KeyRefType.CurveFolderLocal : KeyRefType.CurveFolderShare, folder.Code),
        Text = folder.Name,
        ImageKey = "702",
        SelectedImageKey = "702",
      });
    }

    /// <summary>
    /// Menu-driven move or copy of the right-clicked curve folder. The dialog chooses the
    /// destination, and the new node is placed under the root or under the parent folder node of
    /// the resulting folder.
    /// </summary>
    private void CopyOrMoveCurveFolder(Boolean bMove)
    {
      TreeNode node = Folders.HitNode;
      KeyInfo node_ki = Folders.HitNodeInfo;

      CurveFolder folder;
      switch (node_ki.RefType)
      {
        case KeyRefType.CurveFolderLocal:
          folder = Manager.LocalCurveFolders.FindChild(node_ki.Code);
          break;
        case KeyRefType.CurveFolderShare:
          folder = Manager.SharedCurveFolders.FindChild(node_ki.Code);
          break;
        default:
          folder = null;
          break;
      } // switch
      if ((null == node) || (null == folder))
        return;

      // Nothing changes in the tree unless the dialog returns OK and reports a selected folder.
      DialogResult result = bMove ? Manager.ShowMoveCurveFolder(folder) : Manager.ShowCopyCurveFolder(folder);
      if ((result != DialogResult.OK) || (null == Manager.SelCurveFolder))
        return;
      CurveFolder selFolder = Manager.SelCurveFolder;
      TreeNode tnSelFolder = new TreeNode()
      {
        Text = selFolder.Name,
        ImageKey = "702",
        SelectedImageKey = "702",
      };
      // A folder with children gets a placeholder child, so its children load when it is expanded.
      if (selFolder.ChildFolders.Count > 0)
        tnSelFolder.AddPartialNode(false);

      // The destination kind reported by the dialog picks the key type and which root is searched
      // for the parent node.
      switch (Manager.SelCurveFolderKind)
      {
        case CurveFolderKind.Private:
          tnSelFolder.Name = KeyInfo.GetKey(KeyRefType.CurveFolderLocal, selFolder.Code);
          if (String.IsNullOrEmpty(selFolder.Parent))
          {
            TreeNode tnParent = Folders[KeyRefType.CurveFolderLocals];
            if (!tnParent.IsPartialNode())
              tnParent.Nodes.Add(tnSelFolder);
          } // if
          else
          {
            CurveFolder parent = Manager.LocalCurveFolders.FindChild(selFolder.Parent);
            // The parent node is searched for recursively under the matching root; if it is not in
            // the tree yet or its children are not loaded, the node is not added.
            TreeNode tnParent = Folders[KeyRefType.CurveFolderLocals].FindNode(KeyInfo.GetKey(KeyRefType.CurveFolderLocal, parent.Code), true);
            if ((null != tnParent) && (!tnParent.IsPartialNode()))
              tnParent.Nodes.Add(tnSelFolder);
          } // else
          break;
        case CurveFolderKind.Shared:
          tnSelFolder.Name = KeyInfo.GetKey(KeyRefType.CurveFolderShare, selFolder.Code);
          if (String.IsNullOrEmpty(selFolder.Parent))
          {
            TreeNode tnParent = Folders[KeyRefType.CurveFolderShares];
            if (!tnParent.IsPartialNode())
              tnParent.Nodes.Add(tnSelFolder);
          } // if
          else
          {
            CurveFolder parent = Manager.SharedCurveFolders.FindChild(selFolder.Parent);
            TreeNode tnParent = Folders[KeyRefType.CurveFolderShares].FindNode(KeyInfo.GetKey(KeyRefType.CurveFolderShare, parent.Code), true);
            if ((null != tnParent) && (!tnParent.IsPartialNode()))
              tnParent.Nodes.Add(tnSelFolder);
          } // else

          break;
      } // switch
      // Only a move removes the original node; a copy leaves it in place.
      if (bMove && (null != selFolder))
        node.Remove();
    }

    /// <summary>
    /// Adds a folder node to the tree. With no parent given, the parent node and key type come from
    /// the folder's kind and its Parent code; a folder whose parent node cannot be found is
    /// skipped.
    /// </summary>
    internal void AddCurveFolder(CurveFolderKind kind, CurveFolder folder, TreeNode parent, Boolean selected)
    {
      if (folder == null)
        return;
      KeyRefType refType = 0;
      // refType is set only on this path; when the caller supplies parent it keeps its zero value.
      if (parent == null)
      {
        if (String.IsNullOrEmpty(folder.Parent))
        {
          switch (kind)
          {
            case CurveFolderKind.Private:
              refType = KeyRefType.CurveFolderLocal;
              parent = Folders[KeyRefType.CurveFolderLocals];
              break;
            case CurveFolderKind.Shared:
              refType = KeyRefType.CurveFolderShare;
              parent = Folders[KeyRefType.CurveFolderShares];
              break;
          } // switch
        } // if
        else
        {
          switch (kind)
          {
            case CurveFolderKind.Private:
              CurveFolder privFolder = Manager.LocalCurveFolders.FindChild(folder.Parent);
              if (privFolder != null)
                parent = Folders[KeyRefType.CurveFolderLocals].FindNode(KeyInfo.GetKey(KeyRefType.CurveFolderLocal, privFolder.Code), true);
              refType = KeyRefType.CurveFolderLocal;
              break;
            case CurveFolderKind.Shared:
              CurveFolder shareFolder = Manager.SharedCurveFolders.FindChild(folder.Parent);
              if (shareFolder != null)
                parent = Folders[KeyRefType.CurveFolderShares].FindNode(KeyInfo.GetKey(KeyRefType.CurveFolderShare, shareFolder.Code), true);
              refType = KeyRefType.CurveFolderShare;
              break;
          } // switch
        } // else
      } // if
      // Covers a parent folder missing from the cache, a parent node not found, and a parent whose
      // children have not been loaded yet.
      if (parent == null || parent.IsPartialNode())
        return;
      var node = new TreeNode()
      {
        Name = KeyInfo.GetKey(refType, folder.Code),
        Text = folder.Name,
        ImageKey = "702",
        SelectedImageKey = "702",
      };
      // AddNode receives the selected flag along with the parent and the new node.
      Folders.AddNode(parent, node, selected);
    }

    /// <summary>
    /// Confirms, deletes the right-clicked curve folder on the server, removes its node, and
    /// refreshes the browser when a folder root is selected and the explorer is shown.
    /// </summary>
    private void DeleteCurveFolder()
    {
      if (WAClTaskDialog.Show(ResModule.LoadResString(550), TaskDialogIcon.Confirmation, TaskDialogButton.Ok | TaskDialogButton.Cancel, null, null) != TaskDialogButton.Ok)
        return;

      // The folder is looked up by the code of the right-clicked node, not of the selected node.
      CurveFolder folder = Manager.GetCurveFolder(Folders.HitNodeInfo.Code);
      if (!ManagedAPI.DeleteCurveFolder(folder))
        return;

      // The node is removed only after the server delete succeeded.
      Folders.HitNode.Remove();
      KeyInfo node_ki = Folders.SelNodeInfo;
      if ((node_ki.RefType == KeyRefType.CurveFolderLocals || node_ki.RefType == KeyRefType.CurveFolderShares) && IsExplorerShown)
        Folders.RaiseOnAfterSelect();
    }

    /// <summary>
    /// Startup fill of the private folder root with top-level folders. A folder with children gets
    /// a placeholder child, and its children load when it is expanded.
    /// </summary>
    internal void LoadLocalCurveFolders()
    {
      TreeNode rootNode = Folders[KeyRefType.CurveFolderLocals];
      if (rootNode == null)
        return;
      rootNode.Nodes.Clear();

      foreach (CurveFolder folder in Manager.LocalCurveFolders)
      {
        TreeNode node = rootNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveFolderLocal, folder.Code), folder.Name, "702", "702");
        if (folder.HasChildFolders)
          node.AddPartialNode(false);
      } // foreach
    }

    /// <summary>
    /// Startup fill of the shared folder root, built the same way as the private one.
    /// </summary>
    internal void LoadSharedCurveFolders()
    {
      TreeNode rootNode = Folders[KeyRefType.CurveFolderShares];
      if (rootNode == null)
        return;
      rootNode.Nodes.Clear();

      foreach (CurveFolder folder in Manager.SharedCurveFolders)
      {
        TreeNode node = rootNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveFolderShare, folder.Code), folder.Name, "702", "702");
        if (folder.HasChildFolders)
          node.AddPartialNode(false);
      } // foreach
    }

    /// <summary>
    /// Rebuilds the private folder root from the cache. An empty cache clears the root, and a root
    /// whose children were never loaded is left alone.
    /// </summary>
    internal void SyncLocalCurveFolders()
    {
      TreeNode node = this.Folders[KeyRefType.CurveFolderLocals];
      if (node == null)
        return;
      if (Manager.LocalCurveFolders.Count == 0)
      {
        node.Nodes.Clear();
        return;
      } // if
      // A root still holding its placeholder has never been expanded, so there is nothing to sync
      // until it is.
      if (node.IsPartialNode())
        return;

      this.Folders.BeginUpdate();
      using (WaitCursor wc = new WaitCursor())
      {
        // The clear means each node added below starts with no children, so a folder with children
        // takes the first branch and gets a placeholder.
        node.Nodes.Clear();
        foreach (CurveFolder folder in Manager.LocalCurveFolders)
        {
          TreeNode snode = node.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveFolderLocal, folder.Code), folder.Name, "702", "702");
          if (folder.HasChildFolders)
          {
            if (snode.Nodes.Count == 0)
              snode.AddPartialNode(false);
            else if (!snode.IsPartialNode())
            {
              if (snode.IsExpanded)
                SyncCurveFolder(folder, snode);
              else
              {
                snode.Nodes.Clear();
                snode.AddPartialNode(false);
              } // else
            } // else
          } // if
          else
            snode.Nodes.Clear();
        } // foreach
      } // using
      this.Folders.EndUpdate();
    }

    /// <summary>
    /// Shared-folder twin of SyncLocalCurveFolders, rebuilding the shared root from
    /// Manager.SharedCurveFolders.
    /// </summary>
    internal void SyncSharedCurveFolders()
    {
      TreeNode node = Folders[KeyRefType.CurveFolderShares];
      if (node == null)
        return;
      if (Manager.SharedCurveFolders.Count == 0)
      {
        node.Nodes.Clear();
        return;
      } // if
      if (node.IsPartialNode())
        return;

      Folders.BeginUpdate();
      using (WaitCursor wc = new WaitCursor())
      {
        node.Nodes.Clear();
        foreach (CurveFolder folder in Manager.SharedCurveFolders)
        {
          TreeNode snode = node.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveFolderShare, folder.Code), folder.Name, "702", "702");
          if (folder.HasChildFolders)
          {
            if (snode.Nodes.Count == 0)
              snode.AddPartialNode(false);
            else if (!snode.IsPartialNode())
            {
              if (snode.IsExpanded)
                SyncCurveFolder(folder, snode);
              else
              {
                snode.Nodes.Clear();
                snode.AddPartialNode(false);
              } // else
            } // else
          } // if
          else
            snode.Nodes.Clear();
        } // foreach
      } // using
      Folders.EndUpdate();
    }

    /// <summary>
    /// Recursively syncs one folder node with the folder's child list. Existing child nodes are
    /// reused or missing ones added, expanded children are synced deeper, collapsed ones are reset
    /// to a placeholder, and nodes of deleted children are removed.
    /// </summary>
    private void SyncCurveFolder(CurveFolder folder, TreeNode node)
    {
      foreach (CurveFolder subFolder in folder.ChildFolders)
      {
        String key = KeyInfo.GetKey(subFolder.Kind == CurveFolderKind.Private ? KeyRefType.CurveFolderLocal : KeyRefType.CurveFolderShare, subFolder.Code);
        // A child node is matched by its key; when absent, a new node with that key and the folder
        // name is appended.
        TreeNode subNode = node.FindNode(key, true) ?? node.Nodes.Add(key, subFolder.Name, "702", "702");
        // A loaded and expanded child is synced recursively; a collapsed child loses its children
        // and gets a placeholder, so it reloads fresh when opened.
        if (subFolder.HasChildFolders)
        {
          if (subNode.Nodes.Count == 0)
            subNode.AddPartialNode(false);
          else if (!subNode.IsPartialNode())
          {
            if (subNode.IsExpanded)
              SyncCurveFolder(subFolder, subNode);
            else
            {
              subNode.Nodes.Clear();
              subNode.AddPartialNode(false);
            } // else
          } // else
        } // if
        else
          subNode.Nodes.Clear();
      } // foreach
      // Stale nodes are looked for using the key type of this folder's kind.
      KeyRefType refType = folder.Kind == CurveFolderKind.Private ? KeyRefType.CurveFolderLocal : KeyRefType.CurveFolderShare;
      // Any child node whose code is no longer among the folder's children is removed. Example:
      // children A and C in the cache with nodes A, B and C in the tree removes B.
      foreach (TreeNode subNode in node.FindNodes(refType, false).Where(fn => !folder.ChildFolders.Contains(KeyInfo.GetCode(fn.Name))))
        subNode.Remove();
    }

    /// <summary>
    /// Shows the snapshots of the right-clicked dashboard group, addressed by a URI built from the
    /// "curvegroup" prefix and the group code.
    /// </summary>
    private void ShowCurveGroupSnapshots()
    {
      KeyInfo ki = Folders.HitNodeInfo;
      Manager.ShowSnapshots(ObteTo.Gdm.Base.UriBase.GetUri("curvegroup", ki.Code));
    }

    /// <summary>
    /// Runs every curve in the right-clicked group. The group's content URIs are passed to
    /// RunCurves with their prefix replaced by "curvedefinition".
    /// </summary>
    private void RunCurveGroupCurves()
    {
      KeyInfo ki = Folders.HitNodeInfo;
      CurveGroup group = Manager.CurveGroups.Find(ki.Code);
      Manager.RunCurves(group.Content.ReplacePrefix("curvedefinition"));
    }

    /// <summary>
    /// Asks for a business date and triggers the finalisers of the right-clicked group for that
    /// date; an error dialog appears only when the trigger fails and the API holds an exception.
    /// </summary>
    private void RunCurveGroupFinalizers()
    {
      // The date picker starts on today moved to a business day.
      if (Dialogs.ShowSelectDate(new DateTimeCriteria() { Value = DateTime.Today.ToBusinessDay() }) != DialogResult.OK)
        return;
      KeyInfo ki = Folders.HitNodeInfo;
      DateTime busDate = Dialogs.SelStartDate.Date;
      // A true result means success and nothing else is shown.
      if (GcbAPI.TriggerFinalisers(new string[] { ObteTo.Gdm.Base.UriBase.GetUri("curvegroup", ki.Code) }, busDate))
        return;

      if (GcbAPI.HasException)
        WAClTaskDialog.Show("Group Finalizers", ResModule.LoadResString(530), GcbAPI.Exception, TaskDialogIcon.Errors, TaskDialogButton.Close, null, null);
    }

    /// <summary>
    /// Adds dropped curve URIs to a dashboard group through a clone and stores it; a selected group
    /// is reselected so the browser shows the change.
    /// </summary>
    internal void AddCurvesToCurveGroup(KeyInfo ki, IEnumerable<string> uris)
    {
      using (WaitCursor wc = new WaitCursor())
      {
        CurveGroup group = Manager.CurveGroups.Find(ki.Code);
        if (group == null)
          return;
        group = group.Clone();
        group.AddCurves(uris);
        ManagedAPI.UpdateCurveGroup(ref group);
        if (Folders.SelNodeInfo.Equals(ki))
          Folders.RaiseOnAfterSelect();
      } // using
    }

    /// <summary>
    /// Creates a dashboard group through its dialog, adds a node if the group root's children are
    /// loaded, and adds the group to the browser when the group root is selected and the explorer
    /// is shown.
    /// </summary>
    private void CreateCurveGroup()
    {
      if (Manager.ShowAddCurveGroup() != DialogResult.OK)
        return;

      TreeNode node = Folders[KeyRefType.Group];
      CurveGroup group = Manager.SelCurveGroup;
      // A root still holding its placeholder loads the new group itself on first expand.
      if (!node.IsPartialNode())
        node.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveGroup, group.Code), group.Name, "702", "702");
      // The browser is updated directly rather than by raising the selection event again.
      if (Folders.SelNodeInfo.RefType == KeyRefType.Group && IsExplorerShown)
        this.Explorer.Browser.AddCurveGroup(group);
    }

    /// <summary>
    /// Edits the right-clicked group. On OK it renames the matching node and re-raises selection
    /// when the group root is selected and the explorer is shown.
    /// </summary>
    private void EditCurveGroup()
    {
      KeyInfo ki = Folders.HitNodeInfo;
      CurveGroup group = Manager.CurveGroups.Find(ki.Code);
      if (group == null || Manager.ShowEditCurveGroup(group) != DialogResult.OK)
        return;

      TreeNode node = Folders[KeyRefType.Group];
      group = Manager.SelCurveGroup;
      if (!node.IsPartialNode())
      {
        TreeNode snode = node.FindNode(KeyInfo.GetKey(KeyRefType.CurveGroup, group.Code), true);
        if (snode != null)
          snode.Text = group.Name;
      } // if
      ki = Folders.SelNodeInfo;
      if (ki.RefType == KeyRefType.Group && IsExplorerShown)
        Folders.RaiseOnAfterSelect();
    }

    /// <summary>
    /// Confirms, deletes the right-clicked group on the server, removes its node from the group
    /// root, and refreshes the browser when the group root is selected.
    /// </summary>
    private void DeleteCurveGroup()
    {
      if (WAClTaskDialog.Show(ResModule.LoadResString(523), TaskDialogIcon.Confirmation, TaskDialogButton.Ok | TaskDialogButton.Cancel, null, null) != TaskDialogButton.Ok)
        return;

      KeyInfo ki = Folders.HitNodeInfo;
      CurveGroup group = Manager.CurveGroups.Find(ki.Code);
      if (!ManagedAPI.DeleteCurveGroup(group))
        return;
      // The node is found by its CurveGroup key, searching recursively.
      Folders[KeyRefType.Group].RemoveNode(KeyInfo.GetKey(KeyRefType.CurveGroup, group.Code), true);
      ki = Folders.SelNodeInfo;
      if (ki.RefType == KeyRefType.Group && IsExplorerShown)
        Folders.RaiseOnAfterSelect();
    }

    /// <summary>
    /// Startup fill of the dashboard group root with one node per cached group.
    /// </summary>
    internal void LoadCurveGroups()
    {
      TreeNode node = Folders[KeyRefType.Group];
      if (node == null)
        return;
      node.Nodes.Clear();

      foreach (CurveGroup group in Manager.CurveGroups)
        node.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveGroup, group.Code), group.Name, "702", "702");
    }

    /// <summary>
    /// Copies the server's current state of a group into the cached group object in place; an
    /// unknown code or a null server result leaves the cache unchanged.
    /// </summary>
    private void SyncCurveGroup(KeyInfo ki)
    {
      CurveGroup group = Manager.CurveGroups.Find(ki.Code);
      if (null == group)
        return;
      CurveGroup otherGroup = GcbAPI.GetGroup(group.Uri);
      if (null != otherGroup)
        group.CopyFrom(otherGroup);
    }

    /// <summary>
    /// Rebuilds the dashboard group root from the cached groups with drawing suspended; it does not
    /// keep the selection.
    /// </summary>
    internal void SyncCurveGroups()
    {
      TreeNode node = Folders[KeyRefType.Group];
      if (null == node)
        return;

      Folders.BeginUpdate();

      using (WaitCursor wc = new WaitCursor())
      {
        node.Nodes.Clear();
        foreach (CurveGroup group in Manager.CurveGroups)
          node.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveGroup, group.Code), group.Name, "702", "702");
      } // using

      Folders.EndUpdate();
    }

    /// <summary>
    /// With fetch set, the product is read again from the server and replaces the argument when
    /// found; the calendar view then shows its holiday and rollover calendars.
    /// </summary>
    internal void ShowCalendar(ProductInfo info, bool fetch = false)
    {
      if (fetch)
      {
        using (WaitCursor wc = new WaitCursor())
        {
          ProductInfo other = GcbAPI.GetProduct(info.ToString());
          if (null != other) info = other;
        } // using
      }

      CalView.ShowCalendar(new[] { new ReadOnlyPropertyItem("holcal", info.HolidayCalendar), new ReadOnlyPropertyItem("rollcal", info.RolloverCalendar) });
    }

    /// <summary>
    /// Startup fill of the products root with one exchange node per product folder, each with a
    /// placeholder, so suppliers load on expand.
    /// </summary>
    internal void LoadProductFolders()
    {
      TreeNode node = Folders[KeyRefType.Product];
      if (node == null)
        return;
      node.Nodes.Clear();

      // Both filter arguments are null, so the call returns the top-level product folders.
      foreach (ProductFolder folder in Manager.GetProductFolders(null, null))
        node.Nodes.Add(KeyInfo.GetKey(KeyRefType.ProductExchange, folder.Id), folder.Description, "1152", "1152").AddPartialNode(false);
    }

    /// <summary>
    /// Syncs the exchange nodes under the products root: existing ones are collapsed and reset to a
    /// placeholder, new ones are added, and those no longer returned are removed.
    /// </summary>
    internal void SyncProductFolders()
    {
      TreeNode node = Folders[KeyRefType.Product];
      if (node == null)
        return;
      this.Folders.BeginUpdate();

      using (WaitCursor wc = new WaitCursor())
      {
        ProductFolders pfs = Manager.GetProductFolders(null, null);
        foreach (ProductFolder folder in pfs)
        {
          TreeNode snode = node.FindNode(KeyInfo.GetKey(KeyRefType.ProductExchange, folder.Id), true);
          // Resetting to a placeholder discards the loaded suppliers, so fresh data is fetched on
          // the next expand.
          if (snode != null)
          {
            snode.Collapse();
            snode.Nodes.Clear();
            snode.AddPartialNode(false);
          } // if
          else
            node.Nodes.Add(KeyInfo.GetKey(KeyRefType.ProductExchange, folder.Id), folder.Description, "1152", "1152").AddPartialNode(false);
        } // foreach
        // Any exchange node whose code is not in the returned folders is removed.
        foreach (TreeNode delnode in node.FindNodes(KeyRefType.ProductExchange, true).Where(fn => !pfs.Contains(KeyInfo.GetCode(fn.Name))))
          delnode.Remove();
      } // using
      this.Folders.EndUpdate();
    }

    /// <summary>
    /// Adds the tree path for one product under the products root, creating exchange, supplier,
    /// commodity and product-group nodes as needed. It stops at the first level whose children have
    /// not been loaded, since expanding loads them anyway.
    /// </summary>
    internal void SyncProductFolder(ProductInfo product)
    {
      TreeNode node = Folders[KeyRefType.Product];
      // Nothing is added while the products root itself has not been loaded.
      if (null == node || node.IsPartialNode())
        return;
      // Each pass adds at most one missing level and loops to walk down again. It exits by return
      // when a level is unloaded or the group node is added, and by break when the group node
      // already exists.
      while (true)
      {
        var snode = node.FindNode(KeyInfo.GetKey(KeyRefType.ProductExchange, product.Source), true);
        if (null != snode)
        {
          if (snode.IsPartialNode())
            return;
          String code = product.Supplier;
          var ssnode = snode.FindNode(KeyInfo.GetKey(KeyRefType.ProductSupplier, code), true);
          if (null != ssnode)
          {
            if (ssnode.IsPartialNode())
              return;
            // Codes build on each other: supplier "S1", commodity "S1|Power", group
            // "S1|Power|Base". Example: an empty exchange node takes three passes, adding
            // supplier, commodity and then group.
            code = code + "|" + product.Commodity;
            var cnode = ssnode.FindNode(KeyInfo.GetKey(KeyRefType.ProductCommodity, code), true);
            if (null != cnode)
            {
              if (cnode.IsPartialNode())
                return;
              code = code + "|" + product.Product;
              // The product-group node already exists, so there is nothing to add.
              if (null != cnode.FindNode(KeyInfo.GetKey(KeyRefType.ProductGroup, code), true))
                break;
              cnode.Nodes.Add(KeyInfo.GetKey(KeyRefType.ProductGroup, code), product.Product, "1119", "1119");
              return;
            } // if
            else
              ssnode.Nodes.Add(KeyInfo.GetKey(KeyRefType.ProductCommodity, code), product.Commodity, "1101", "1101");
          } // if
          else
            snode.Nodes.Add(KeyInfo.GetKey(KeyRefType.ProductSupplier, code), product.Supplier, "1146", "1146");
        } // if
        else
          node.Nodes.Add(KeyInfo.GetKey(KeyRefType.ProductExchange, product.Source), product.Source, "1152", "1152");
      } // while
    }

    #endregion

    #region IdePlugin

    /// <summary>
    /// Routes IDE commands for this plugin. The target node is the right-clicked one for
    /// context-menu commands and the selected one otherwise; e.Handled is set for the commands
    /// acted on here.
    /// </summary>
    private void Plugin_IdeCmdExecute(Object sender, IdeCmdExecuteEventArgs e)
    {
      KeyInfo ki = e.Origin == IdeCmdOrigin.ContextMenu ? Folders.HitNodeInfo : Folders.SelNodeInfo;
      switch (e.CmdId)
      {
        case CmdIds.New:
          // Generic New is handled only while the explorer tab is active, and its meaning follows
          // the type of the target folder node; other folder types leave the command unhandled.
          if (Explorer.IsActiveTab())
          {
            if (ki.RefType == KeyRefType.RuleCategory)
            {
              // A rule package created from the generic New command only resyncs categories and
              // opens no designer, unlike ShowNewRule.
              if (Manager.ShowNewRulePackage(0, MdiOwner) == DialogResult.OK)
                SyncRuleCategories();
              e.Handled = true;
            } // if
            else if (ki.RefType == KeyRefType.CurveCategory)
            {
              ShowNewCurve(ki, owner: MdiOwner);
              e.Handled = true;
            } // else if
            else if (ki.RefType == KeyRefType.ShapeCategory)
            {
              if (Manager.ShowAddShapeDefinition(MdiOwner) == DialogResult.OK)
                SyncShapeCategories();
              e.Handled = true;
            } // else if
            else if (ki.RefType == KeyRefType.ScriptCategory)
            {
              ShowNewScript(MdiOwner);
              e.Handled = true;
            } // else if
          } // if
          break;
        case GcbCmdIds.NewCurveDefinition:
          // The command path has no folder context, so the new curve gets no preset group.
          ShowNewCurve(KeyInfo.Empty);
          e.Handled = true;
          break;
        case GcbCmdIds.NewShapeDefinition:
          Manager.ShowAddShapeDefinition();
          e.Handled = true;
          break;
        case GcbCmdIds.NewRulePackage:
          ShowNewRule();
          e.Handled = true;
          break;
        case GcbCmdIds.NewRuleScript:
          ShowNewScript();
          e.Handled = true;
          break;
        case GcbCmdIds.Dashboard:
          ShowDashboard();
          e.Handled = true;
          break;
        case GcbCmdIds.TypesManager:
          Manager.ShowTypesManager(GcbMetaType.LibType, null);
          e.Handled = true;
          break;
        default:
          // Other commands are considered only for owned keys, and only Refresh is acted on, when
          // the folder tree has focus or the explorer is not the active tab.
          if (IsKeyOwned(ki))
          {
            // RefreshFolders returns false while a refresh is running or for an unhandled node
            // type, leaving the command unhandled.
            if (Folders.Focused || !IsExplorerActive)
              e.Handled = (e.CmdId == CmdIds.Refresh) ? RefreshFolders() : e.Handled;
          } // if
          break;
      } // switch
    }

    /// <summary>
    /// When the plugin owns the selected key, it shows the curves ribbon tab registered in
    /// InitializeMenus, fills the task panel and brings up the explorer; otherwise it hides that
    /// tab.
    /// </summary>
    private void Plugin_OnAfterSelect(Object sender, IdeFolderNodeEventArgs e)
    {
      if (this.IsKeyOwned())
      {
        Menus.ShowTab(112012, typeof(GdmPlugin));
        ShowTaskCmds();
        ShowExplorer();
        e.Handled = true;
      } // if
      else
        Menus.HideTab(112012, typeof(GdmPlugin));
    }

    /// <summary>
    /// Lazily loads the children of a node the plugin owns when it is about to expand. It acts only
    /// while the node still holds its placeholder, so reopening a loaded node does no work.
    /// </summary>
    private void Plugin_IdeFolderBeforeExpand(object sender, IdeFolderNodeEventArgs e)
    {
      if (!IsKeyOwned() || !e.Node.IsPartialNode())
        return;
      // The placeholder is removed before the real children are added.
      e.Node.Nodes.Clear();

      switch (e.NodeInfo.RefType)
      {
        case KeyRefType.ProductExchange:
          // Exchange to suppliers: folders are queried by the exchange code with the Available
          // list type, and each supplier gets its own placeholder.
          foreach (ProductFolder folder in Manager.GetProductFolders(e.NodeInfo.Code, null, GcbQuickType.Available))
            e.Node.Nodes.Add(KeyInfo.GetKey(KeyRefType.ProductSupplier, folder.Id), folder.Description, "1146", "1146").AddPartialNode(false);
          break;
        case KeyRefType.ProductSupplier:
          // Supplier to commodities: the exchange code is read from the nearest exchange ancestor,
          // the supplier code is passed as well, and the Favourite list type is used.
          foreach (ProductFolder folder in Manager.GetProductFolders(KeyInfo.GetCode(e.Node.FindParent(KeyRefType.ProductExchange).Name), e.NodeInfo.Code, GcbQuickType.Favourite))
            e.Node.Nodes.Add(KeyInfo.GetKey(KeyRefType.ProductCommodity, folder.Id), folder.Description, "1101", "1101").AddPartialNode(false);
          break;
        case KeyRefType.ProductCommodity:
        case KeyRefType.ProductGroup:
          // Commodity or group to product groups: queried with the Activated list type. Group
          // nodes also get placeholders, so they can expand again.
          foreach (ProductFolder folder in Manager.GetProductFolders(KeyInfo.GetCode(e.Node.FindParent(KeyRefType.ProductExchange).Name), e.NodeInfo.Code, GcbQuickType.Activated))
            e.Node.Nodes.Add(KeyInfo.GetKey(KeyRefType.ProductGroup, folder.Id), folder.Description, "1119", "1119").AddPartialNode(false);
          break;
        case KeyRefType.CurveFolderLocal:
        case KeyRefType.CurveFolderShare:
          // Curve folders load their children sorted. Each child's kind picks its key type, and
          // children with their own children get a placeholder.
          CurveFolders children = Manager.GetCurveFolder(e.NodeInfo.Code).ChildFolders;
          children.Sort();
          foreach (CurveFolder folder in children)
          {
            TreeNode node = e.Node.Nodes.Add(KeyInfo.GetKey(folder.Kind == CurveFolderKind.Private ? KeyRefType.CurveFolderLocal : KeyRefType.CurveFolderShare, folder.Code), folder.Name, "702", "702");
            if (folder.HasChildFolders)
              node.AddPartialNode(false);
          } // foreach
          break;
      } // switch
    }

    /// <summary>
    /// Handles drops on the folder tree: a dragged curve folder is moved or copied onto a folder or
    /// folder root, and dragged curve URIs are added to a group or folder. Any exception is
    /// swallowed and the drop is marked handled.
    /// </summary>
    private void Plugin_IdeFolderDragDrop(object sender, IdeFolderDragNodeEventArgs e)
    {
      try
      {
        if (e.DragNodeInfo.RefType == KeyRefType.CurveFolderLocal || e.DragNodeInfo.RefType == KeyRefType.CurveFolderShare)
        {
          CurveFolder dropFolder = null;
          CurveFolderKind dropFolderKind = 0;
          // The dragged folder is resolved from the cache of its own kind; an unknown code leaves
          // it null and the drop is ignored.
          CurveFolder dragFolder = e.DragNodeInfo.RefType switch
          {
            KeyRefType.CurveFolderLocal => Manager.LocalCurveFolders.FindChild(e.DragNodeInfo.Code),
            KeyRefType.CurveFolderShare => Manager.SharedCurveFolders.FindChild(e.DragNodeInfo.Code),
            _ => null,
          };
          if (dragFolder != null)
          {
            switch (e.DropNodeInfo.RefType)
            {
              case KeyRefType.CurveFolderLocal:
                dropFolderKind = CurveFolderKind.Private;
                dropFolder = Manager.LocalCurveFolders.FindChild(e.DropNodeInfo.Code);
                break;
              case KeyRefType.CurveFolderShare:
                dropFolderKind = CurveFolderKind.Shared;
                dropFolder = Manager.SharedCurveFolders.FindChild(e.DropNodeInfo.Code);
                break;
              // A drop on a root leaves dropFolder null, which makes the folder top-level in that
              // kind.
              case KeyRefType.CurveFolderLocals:
                dropFolderKind = CurveFolderKind.Private;
                break;
              case KeyRefType.CurveFolderShares:
                dropFolderKind = CurveFolderKind.Shared;
                break;
              default:
                break;
            } // switch
            // A drop with a Move allowed effect moves; any other allowed effect copies.
            CopyOrMoveCurveFolder(e.AllowedEffect == DragDropEffects.Move, dragFolder, dropFolder, dropFolderKind, e.DragNode, e.DropNode);
          } // if
          e.Handled = true;
        } // if
        else if (e.HasDragUris)
        {
          // URI drops on any other node type do nothing.
          if (e.DropNodeInfo.RefType == KeyRefType.CurveGroup)
            AddCurvesToCurveGroup(e.DropNodeInfo, e.DragUris);
          else if (e.DropNodeInfo.RefType == KeyRefType.CurveFolderLocal || e.DropNodeInfo.RefType == KeyRefType.CurveFolderShare)
            AddCurvesToCurveFolder(e.DropNodeInfo, e.DragUris);
        } // else if
      } // try
      catch
      {
        e.Handled = true;
      } // catch
    }

    /// <summary>
    /// Sets the drag effect shown while hovering. Folder drags may land on any curve folder or
    /// folder root with the allowed effect; other drags get Copy on groups and folders only when
    /// they carry URIs, and None elsewhere.
    /// </summary>
    private void Plugin_IdeFolderDragOver(object sender, IdeFolderDragNodeEventArgs e)
    {
      try
      {
        if (e.DragNodeInfo.RefType == KeyRefType.CurveFolderLocal || e.DragNodeInfo.RefType == KeyRefType.CurveFolderShare)
        {
          switch (e.DropNodeInfo.RefType)
          {
            case KeyRefType.CurveFolderLocal:
            case KeyRefType.CurveFolderShare:
            case KeyRefType.CurveFolderLocals:
            case KeyRefType.CurveFolderShares:
              e.DragEventArgs.Effect = e.AllowedEffect;
              break;
            default:
              e.DragEventArgs.Effect = DragDropEffects.None;
              break;
          } // switch
          e.Handled = true;
        } // if
        else
        {
          switch (e.DropNodeInfo.RefType)
          {
            case KeyRefType.CurveGroup:
            case KeyRefType.CurveFolderLocal:
            case KeyRefType.CurveFolderShare:
              // Without URIs the drop is refused, even over a valid target.
              e.DragEventArgs.Effect = e.HasDragUris ? DragDropEffects.Copy : DragDropEffects.None;
              e.Handled = true;
              break;
            default:
              e.DragEventArgs.Effect = DragDropEffects.None;
              e.Handled = true;
              break;
          } // switch
        } // else
      } // try
      catch
      {
        e.Handled = true;
      } // catch
    }

    /// <summary>
    /// Refreshes the task panel for the currently selected folder node.
    /// </summary>
    internal void ShowTaskCmds()
    {
      ShowTaskCmds(new IdeFolderNodeEventArgs(Folders.SelNode));
    }

    /// <summary>
    /// Fills the task panel with a command group and a details line for the node type. Each case
    /// rebuilds only when NewKey returns true for the node key; node types not listed leave the
    /// panel unchanged.
    /// </summary>
    internal void ShowTaskCmds(IdeFolderNodeEventArgs e)
    {
      var ki = e.NodeInfo;
      switch (ki.RefType)
      {
        case KeyRefType.GcbServer:
          // The server node shows only details: a caption, the build version, and the server URL
          // unless group policy hides server URLs.
          if (TaskPanel.NewKey(e.Key))
          {
            TaskPanel.Clear();
            TaskPanel.ClearDetails();
            TaskPanel.AddDetail(string.Empty, "Veldelia CurveBuilder RT");
            TaskPanel.AddDetail("Version", GcbAPI.BuildVersion);
            if (!GroupPolicies.HideServerUrls)
              TaskPanel.AddDetail("Url", GcbAPI.ServerUri.GetServerUrl());
          } // if
          break;
        case KeyRefType.ProductExchange:
        case KeyRefType.ProductSupplier:
        case KeyRefType.Product:
        case KeyRefType.ProductGroup:
        case KeyRefType.ProductCommodity:
          if (TaskPanel.NewKey(e.Key))
          {
            TaskPanel.Clear();
            TaskPanel.AddGroup(1, "Products");
            TaskPanel.AddCommand(1, 112014, "New Product", 112014, IdeCmdActionState.Visible);
            TaskPanel.ClearDetails();
            TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(526));
          } // if
          break;
        case KeyRefType.Group:
          if (TaskPanel.NewKey(e.Key))
          {
            TaskPanel.Clear();
            TaskPanel.AddGroup(1, "Curve Groups");
            TaskPanel.AddCommand(1, 112015, "New Group", 112015, IdeCmdActionState.Visible);
            TaskPanel.ClearDetails();
            TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(527));
          } // if
          break;
        case KeyRefType.CurveFolderLocals:
          if (TaskPanel.NewKey(e.Key))
          {
            TaskPanel.Clear();
            TaskPanel.AddGroup(1, "Curve Folders");
            TaskPanel.AddCommand(1, 112022, "New Folder", 112022, IdeCmdActionState.Visible);
            TaskPanel.ClearDetails();
            TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(548));
          } // if
          break;
        case KeyRefType.CurveFolderShares:
          if (TaskPanel.NewKey(e.Key))
          {
            TaskPanel.Clear();
            TaskPanel.AddGroup(1, "Curve Folders");
            TaskPanel.AddCommand(1, 112022, "New Folder", 112022, IdeCmdActionState.Visible);
            TaskPanel.ClearDetails();
            TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(549));
          } // if
          break;
        case KeyRefType.CurveCategory:
        case KeyRefType.CurveGroup:
        case KeyRefType.CurveHierarchy:
        case KeyRefType.CurveFolderLocal:
        case KeyRefType.CurveFolderShare:
          if (TaskPanel.NewKey(e.Key))
          {
            TaskPanel.Clear();
            TaskPanel.AddGroup(1, "Curve Definitions");
            TaskPanel.AddCommand(1, 112001, "New Curve Definition", 112001, IdeCmdActionState.Visible);
            TaskPanel.ClearDetails();
            TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(528));
          } // if
          break;
        case KeyRefType.ShapeCategory:
          if (TaskPanel.NewKey(e.Key))
          {
            TaskPanel.Clear();
            TaskPanel.AddGroup(1, "Shape Definitions");
            TaskPanel.AddCommand(1, 112006, "New Shape Definition", 112006, IdeCmdActionState.Visible);
            TaskPanel.ClearDetails();
            TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(546));
          } // if
          break;
        case KeyRefType.RuleCategory:
          if (TaskPanel.NewKey(e.Key))
          {
            TaskPanel.Clear();
            TaskPanel.AddGroup(1, "Rule Packages");
            TaskPanel.AddCommand(1, 112009, "New Rule Package", 112009, IdeCmdActionState.Visible);
            TaskPanel.ClearDetails();
            TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(529));
          } // if
          break;
        case KeyRefType.ScriptCategory:
          if (TaskPanel.NewKey(e.Key))
          {
            TaskPanel.Clear();
            TaskPanel.AddGroup(1, "Scripts");
            TaskPanel.AddCommand(1, 112010, "New Script", 112010, IdeCmdActionState.Visible);
            TaskPanel.ClearDetails();
            TaskPanel.AddDetail(string.Empty, ResModule.LoadResString(545));
          } // if
          break;
      } // switch
    }

    /// <summary>
    /// Sets the tooltip for plugin nodes: the title is the node text and the body is the node Tag,
    /// which InitializeFolders fills for the fixed nodes. Nodes without a string Tag get a null
    /// body.
    /// </summary>
    private void Plugin_IdeFolderToolTip(object sender, IdeFolderNodeToolTipEventArgs e)
    {
      // Config nodes get no tooltip from this plugin when running inside the GDM host.
      if (e.NodeInfo.RefType == KeyRefType.Config && AppInfo.IsGdm)
        return;
      switch (e.NodeInfo.RefType)
      {
        case KeyRefType.GcbServer:
        case KeyRefType.Config:
        case KeyRefType.Product:
        case KeyRefType.Group:
        case KeyRefType.CurveCategory:
        case KeyRefType.CurveGroup:
        case KeyRefType.CurveHierarchy:
        case KeyRefType.ShapeCategory:
        case KeyRefType.CurveFolderLocals:
        case KeyRefType.CurveFolderShares:
        case KeyRefType.RuleCategory:
        case KeyRefType.ScriptCategory:
        case KeyRefType.CurveFolderLocal:
        case KeyRefType.CurveFolderShare:
          e.ToolTipTitle = e.Node.Text;
          e.ToolTipText = e.Node.Tag as string;
          break;
      } // switch
    }

    /// <summary>
    /// No key is treated as an explorer key of this plugin.
    /// </summary>
    protected override bool IsKeyExplorer(KeyInfo key)
    {
      return (false);
    }

    /// <summary>
    /// Decides which folder node types this plugin handles. The listed types are always owned;
    /// Config is owned only in the standalone RT host, and anything else is not.
    /// </summary>
    protected override bool IsKeyOwned(KeyInfo key)
    {
      switch (key.RefType)
      {
        case KeyRefType.Config:
          return (AppInfo.IsGcbRT);
        case KeyRefType.ProductExchange:
        case KeyRefType.ProductSupplier:
        case KeyRefType.Product:
        case KeyRefType.Group:
        case KeyRefType.CurveCategory:
        case KeyRefType.CurveGroup:
        case KeyRefType.CurveHierarchy:
        case KeyRefType.ShapeCategory:
        case KeyRefType.CurveFolderLocals:
        case KeyRefType.CurveFolderShares:
        case KeyRefType.RuleCategory:
        case KeyRefType.ScriptCategory:
        case KeyRefType.CurveFolderLocal:
        case KeyRefType.CurveFolderShare:
        case KeyRefType.ProductGroup:
        case KeyRefType.ProductCommodity:
        case KeyRefType.GcbServer:
          return (true);
        default:
          return (false);
      } // switch
    }

    /// <summary>
    /// Shows API exceptions in the error list, only when the command line selects the extended
    /// version. A call from another thread is re-posted to the UI thread with BeginInvoke and
    /// returns immediately.
    /// </summary>
    private void GcbAPI_OnException(object sender, ExceptionEventArgs e)
    {
      if (!CommandLineArgs.Current.IsExtendedVersion)
        return;
      // BeginInvoke queues the same handler with the same arguments, so the second call runs with
      // InvokeRequired false and adds the entry.
      if (InvokeRequired)
      {
        BeginInvoke(new Action<object, ExceptionEventArgs>(GcbAPI_OnException), new object[] { sender, e });
        return;
      } // if
      ErrorList.Add(e, "API", "Veldelia CurveBuilder RT", ErrorKind.Error);
    }

    #endregion

    #region Explorer

    /// <summary>
    /// Creates the explorer window on first use as a full-size MDI child, then activates it if it
    /// is not already the active tab.
    /// </summary>
    public void ShowExplorer()
    {
      if (_Explorer == null)
      {
        Application.DoEvents();
        WaitCursor.Show();
        _Explorer = new frmExplorer()
        {
          MdiParent = (Form)MdiOwner,
          Size = MdiClient.Size,
        };
        // The closing handler clears _Explorer, so the next call builds a new window instead of
        // reusing a closed one.
        _Explorer.FormClosing += Explorer_FormClosing;
        _Explorer.Show();
        // The dashboard is opened along with the very first explorer of the session only;
        // _FirstTime is not set back to true.
        if (_FirstTime)
        {
          ShowDashboard();
          _FirstTime = false;
        }
      } // if
      if (!_Explorer.IsActiveTab())
        _Explorer.Activate();
    }

    /// <summary>
    /// Unhooks itself and drops the reference, so IsExplorerShown turns false and ShowExplorer
    /// creates a new window.
    /// </summary>
    private void Explorer_FormClosing(object sender, FormClosingEventArgs e)
    {
      _Explorer.FormClosing -= Explorer_FormClosing;
      _Explorer = null;
    }

    /// <summary>
    /// Closing triggers Explorer_FormClosing, which clears the field; with no explorer open this
    /// does nothing.
    /// </summary>
    internal void CloseExplorer()
    {
      _Explorer?.Close();
    }

    #endregion

    #region Properties

    /// <summary>
    /// True from creation of the explorer until its FormClosing event.
    /// </summary>
    internal Boolean IsExplorerShown
    {
      get { return (_Explorer != null); }
    }
    /// <summary>
    /// True only when the explorer exists and is the active tab.
    /// </summary>
    internal Boolean IsExplorerActive
    {
      get { return ((_Explorer != null) && _Explorer.IsActiveTab()); }
    }
    internal frmExplorer Explorer
    {
      get { return _Explorer; }
    }

    #endregion

    #region Dashboard

    /// <summary>
    /// Creates the dashboard on first use as an MDI child sized to the owner's MDI client, then
    /// activates it unless it is already the active tab.
    /// </summary>
    public void ShowDashboard()
    {
      if (_Dashboard == null)
      {
        Logger.Add("Initializing Dashboard...");
        Application.DoEvents();
        WaitCursor.Show();
        _Dashboard = new frmDashboard()
        {
          MdiParent = (Form)MdiOwner,
          Size = MdiOwner.MdiClient.Size,
        };
        _Dashboard.FormClosing += Dashboard_FormClosing;
        _Dashboard.Show();
      } // if
      if (!_Dashboard.IsActiveTab())
        _Dashboard.Activate();
    }

    /// <summary>
    /// Unhooks itself and clears the field, so the next ShowDashboard creates a fresh dashboard.
    /// </summary>
    private void Dashboard_FormClosing(object sender, FormClosingEventArgs e)
    {
      _Dashboard.FormClosing -= Dashboard_FormClosing;
      _Dashboard = null;
    }

    internal void CloseDashboard()
    {
      _Dashboard?.Close();
    }

    /// <summary>
    /// True from creation of the dashboard until it starts closing.
    /// </summary>
    internal Boolean IsDashboardShown
    {
      get { return (_Dashboard != null); }
    }

    #endregion

    #region Browser

    /// <summary>
    /// Registers the plugin's report icon and hooks IDE initiation and validation-configuration
    /// updates; UninitializeBrowser undoes each of these.
    /// </summary>
    private void InitializeBrowser()
    {
      Logger.Add("Initializing " + Info.Name + " Browser...");
      ResourceManager.ReportIcons.AddIcon(ResModule.LoadResIcon(nameof(GdmPlugin)), 112000);
      IdeInitiate += Plugin_IdeInitiate;
      Manager.OnValidationConfiguration += Manager_OnValidationConfiguration;
    }

    /// <summary>
    /// Unhooks events first, then closes every debugger, designer, the explorer and the dashboard
    /// inside one try block, then removes the report icon.
    /// </summary>
    private void UninitializeBrowser()
    {
      Logger.Add("Uninitializing " + Info.Name + " Browser...");
      Manager.OnValidationConfiguration -= Manager_OnValidationConfiguration;
      IdeInitiate -= Plugin_IdeInitiate;
      // An exception here is logged and skips the remaining closes, but the icon is still removed.
      try
      {
        CloseRuleDebuggers();
        CloseRuleDesigners();
        CloseScriptDesigners();
        CloseCurveDesigners();
        CloseExplorer();
        CloseDashboard();
      } // try
      catch (Exception ex)
      {
        Logger.Add(ex);
      } // catch
      ResourceManager.ReportIcons.RemoveIcon(112000);
    }

    /// <summary>
    /// Shows the ribbon tab registered under 112000 when the IDE raises initiation.
    /// </summary>
    private void Plugin_IdeInitiate(Object sender, EventArgs e)
    {
      Menus.ShowTab(112000, typeof(GdmPlugin));
    }

    /// <summary>
    /// Only Updated notifications are passed on; their data is cast to CurveDefinitions, and a
    /// failed cast gives null, which SyncCurveDefinitions ignores.
    /// </summary>
    private void Manager_OnValidationConfiguration(object sender, ExecutionEventArgs e)
    {
      if (e.Method == ExecutionMethod.Updated)
        this.SyncCurveDefinitions(e.Data as CurveDefinitions);
    }

    #endregion

    #region Folders

    /// <summary>
    /// In the GDM host it registers menu icons and actions, adds New entries to the file and
    /// toolbar menus and, with the ribbon UI, builds the Curves and Rules tabs. Other hosts only
    /// add action 500. Both paths then add the shared actions and hook command execution.
    /// </summary>
    private void InitializeMenus()
    {
      Logger.Add("Initializing " + Info.Name + " Menus...");
      if (AppInfo.IsGdm)
      {
        // When the MenuNavigationBar setting is true, the Results group is left out of the Curves
        // tab.
        Boolean ribbonNav = SettingsManager.GetValueAsBoolean("MenuNavigationBar", false);
        ResourceManager.MenuIcons.AddIcon(ResModule.LoadResIcon("NewCurve"), 112001);
        ResourceManager.MenuIcons.AddIcon(ResModule.LoadResIcon("NewShape"), 112006);
        ResourceManager.MenuIcons.AddIcon(ResModule.LoadResIcon("CloneCurve"), 112004);
        ResourceManager.MenuIcons.AddIcon(ResModule.LoadResIcon("CurveMonitor"), 112020);
        ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(641), 112009);
        ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(660), 112010);
        ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(555), 112011);
        ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(619), 112014);
        ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(602), 112015);
        ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(622), 112016);
        ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(519), 112017);
        ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(1495), 112018);
        ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(1219), 112019);
        ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(1100), 112021);
        ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(602), 112022);
        ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(622), 112023);
        ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(519), 112024);
        ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(538), 112026);
        // Each action gets a caption, an optional tooltip and a description loaded from resources
        // under the same id; most start visible, and the "Existing" entries and analysis actions
        // start only enabled.
        Menus.AddAction(112001, "&Curve Definition", String.Empty, ResModule.LoadResMenuString(112001), IdeCmdActionState.Visible);
        Menus.AddAction(112006, "&Shape Definition", String.Empty, ResModule.LoadResMenuString(112006), IdeCmdActionState.Visible);
        Menus.AddAction(112009, "&Curve Rule Package", String.Empty, ResModule.LoadResMenuString(112009), IdeCmdActionState.Visible);
        Menus.AddAction(112010, "&Curve Script", String.Empty, ResModule.LoadResMenuString(112010), IdeCmdActionState.Visible);
        Menus.AddAction(112020, "Curve &Dashboard", String.Empty, ResModule.LoadResMenuString(112020), IdeCmdActionState.Visible);
        Menus.AddAction(112021, "&Types &Manager", String.Empty, ResModule.LoadResMenuString(112021), IdeCmdActionState.Visible);
        Menus.AddAction(112004, "Clone", String.Empty, ResModule.LoadResMenuString(112004), IdeCmdActionState.Visible);
        Menus.AddAction(112011, "Clone", String.Empty, ResModule.LoadResMenuString(112011), IdeCmdActionState.Visible);
        Menus.AddAction(112014, "&Product", "New Product", ResModule.LoadResMenuString(112014), IdeCmdActionState.Visible);
        Menus.AddAction(112015, "Dashboard &Group", "New Dashboard Group", ResModule.LoadResMenuString(112015), IdeCmdActionState.Visible);
        Menus.AddAction(112016, "New Dashboard Group", String.Empty, ResModule.LoadResMenuString(112016), IdeCmdActionState.Visible);
        Menus.AddAction(112017, "Existing Dashboard &Group", String.Empty, ResModule.LoadResMenuString(112017), IdeCmdActionState.Enabled);
        Menus.AddAction(112018, "&Run Dashboard Group Finalizers", String.Empty, ResModule.LoadResMenuString(112018), IdeCmdActionState.Visible);
        Menus.AddAction(112019, "Snapshots", String.Empty, ResModule.LoadResMenuString(112019), IdeCmdActionState.Visible);
        Menus.AddAction(112022, "Curve &Folder", "New Curve Folder", ResModule.LoadResMenuString(112022), IdeCmdActionState.Visible);
        Menus.AddAction(112023, "New Curve Folder", String.Empty, ResModule.LoadResMenuString(112023), IdeCmdActionState.Visible);
        Menus.AddAction(112024, "Existing Curve &Folder", String.Empty, ResModule.LoadResMenuString(112024), IdeCmdActionState.Enabled);
        Menus.AddAction(112026, "Clone", String.Empty, ResModule.LoadResMenuString(112026), IdeCmdActionState.Visible);
        Menus.AddAction(1538, "&Debug", String.Empty, ResModule.LoadResMenuString(1538), IdeCmdActionState.Visible);
        Menus.AddAction(1893, "Configure", String.Empty, ResModule.LoadResMenuString(1893), IdeCmdActionState.Enabled);
        Menus.AddAction(1894, "Run", String.Empty, ResModule.LoadResMenuString(1894), IdeCmdActionState.Enabled);
        Menus.AddAction(1895, "Analyze", String.Empty, ResModule.LoadResMenuString(1895), IdeCmdActionState.Enabled);
        // The same four New entries go into the File New menu and the standard toolbar New menu;
        // UninitializeMenus removes them by id.
        Menus.FileNewMenu.Controls.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 112001, CommandBarControlOption.NewGroup | CommandBarControlOption.xtpOptionBeginRowGroup);
        Menus.FileNewMenu.Controls.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 112006, CommandBarControlOption.xtpOptionBeginRowGroup);
        Menus.FileNewMenu.Controls.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 112009, CommandBarControlOption.xtpOptionBeginRowGroup);
        Menus.FileNewMenu.Controls.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 112010, CommandBarControlOption.xtpOptionBeginRowGroup);
        Menus.StdToolBarNewMenu.Controls.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 112001, CommandBarControlOption.NewGroup | CommandBarControlOption.xtpOptionBeginRowGroup);
        Menus.StdToolBarNewMenu.Controls.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 112006, CommandBarControlOption.xtpOptionBeginRowGroup);
        Menus.StdToolBarNewMenu.Controls.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 112009, CommandBarControlOption.xtpOptionBeginRowGroup);
        Menus.StdToolBarNewMenu.Controls.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 112010, CommandBarControlOption.xtpOptionBeginRowGroup);
        // Ribbon tabs are built only when the host uses the ribbon UI; the New menus above are
        // filled either way.
        if (Menus.RibbonUI)
        {
          XtremeCommandBars.RibbonTab tab = Menus.RibbonBar.InsertTabEx(302, 112012, " Curves ", RibbonTabOption.Advanced);
          tab.Color = XtremeCommandBars.XTPRibbonTabContextColor.xtpRibbonTabContextColorPurple;
          tab.ContextCaption = "Curve Tools";
          var group = tab.AddGroup("Workspace", 500, RibbonGroupOption.Default);
          var ctrl = group.AddEx(XtremeCommandBars.XTPControlType.xtpControlSplitButtonPopup, 500);
          ctrl.DescriptionText = ResModule.LoadResMenuString(500);
          ctrl.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 112001, CommandBarControlOption.xtpOptionBeginRowGroup);
          ctrl.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 112006, CommandBarControlOption.xtpOptionBeginRowGroup);
          ctrl.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 112009, CommandBarControlOption.NewGroup | CommandBarControlOption.xtpOptionBeginRowGroup);
          ctrl.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 112010, CommandBarControlOption.xtpOptionBeginRowGroup);
          group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 501, CommandBarControlOption.Default | CommandBarControlOption.NewGroup);
          group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 502, CommandBarControlOption.Default);
          group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 549, CommandBarControlOption.Default);
          group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 758, "&Edit", CommandBarControlOption.Default | CommandBarControlOption.NewGroup);
          group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 759, CommandBarControlOption.Default);
          group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 833, CommandBarControlOption.Default);
          group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 503, CommandBarControlOption.Default);
          group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 504, CommandBarControlOption.Default);
          group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 550, CommandBarControlOption.Default);
          group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 804, CommandBarControlOption.NewGroup);
          // The Results group holds a filter edit box and a page selector whose edit and label
          // controls are added to SynchronizedControls.
          if (!ribbonNav)
          {
            var vgroup = tab.AddGroup("Results", 313, RibbonGroupOption.Optional);
            ctrl = vgroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlEdit, 961, CommandBarControlOption.NewGroup);
            // The filter box registered here is the control UninitializeMenus removes from
            // SynchronizedControls before deleting the tab.
            Menus.SynchronizedControls.Add(ctrl);
            var combo = ctrl.AsType<XtremeCommandBars.CommandBarEdit>();
            combo.EditIconId = 1780;
            combo.EditHint = "Type expression to filter results";
            combo.Width = 278;
            vgroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 954, CommandBarControlOption.NewGroup);
            vgroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 955);
            ctrl = vgroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlEdit, 956);
            Menus.SynchronizedControls.Add(ctrl);
            var cCtrl = ctrl.AsType<XtremeCommandBars.CommandBarEdit>();
            cCtrl.EditStyle = XtremeCommandBars.XTPCommandBarEditStyle.xtpEditDropList;
            cCtrl.Width = 75;
            cCtrl.Text = "0";
            ctrl = vgroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlLabel, 958, " of 0");
            Menus.SynchronizedControls.Add(ctrl);
            ctrl.Width = 65;
            vgroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 959);
            vgroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 960);
            vgroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 977);
            vgroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 953);
          } // if
          var bGroup = tab.AddGroup("Build", 1512, RibbonGroupOption.Default);
          bGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1512);
          var ggroup = tab.AddGroup("Table", 766, RibbonGroupOption.Default);
          ggroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 766);
          ggroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 539);
          var dGroup = tab.AddGroup("Validations", 1893, RibbonGroupOption.Default);
          dGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1893);
          dGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1894);
          var eGroup = tab.AddGroup("Statistics", 1895, RibbonGroupOption.Default);
          eGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1895);
          var fGroup = tab.AddGroup("Versions", 2119, RibbonGroupOption.Default);
          fGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 2119);
          fGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 2117);
          var hGroup = tab.AddGroup("Widgets", 112020, RibbonGroupOption.Default);
          hGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 112020);
          hGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 112021);
          hGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 921, CommandBarControlOption.NewGroup);
          hGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1902);
          hGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 837);
          // The Rules tab is inserted the same way with the same context caption and color, so
          // both tabs appear under one context group.
          tab = Menus.RibbonBar.InsertTabEx(302, 112013, " Rules ", RibbonTabOption.Advanced);
          tab.Color = XtremeCommandBars.XTPRibbonTabContextColor.xtpRibbonTabContextColorPurple;
          tab.ContextCaption = "Curve Tools";
          var jGroup = tab.AddGroup("Workspace", 649, RibbonGroupOption.Default);
          ctrl = jGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlSplitButtonPopup, 500);
          ctrl.DescriptionText = ResModule.LoadResMenuString(500);
          ctrl.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 112001, CommandBarControlOption.xtpOptionBeginRowGroup);
          ctrl.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 112006, CommandBarControlOption.xtpOptionBeginRowGroup);
          ctrl.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 112009, CommandBarControlOption.NewGroup | CommandBarControlOption.xtpOptionBeginRowGroup);
          ctrl.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 112010, CommandBarControlOption.xtpOptionBeginRowGroup);
          jGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 502, CommandBarControlOption.NewGroup);
          jGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 549);
          jGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 503, CommandBarControlOption.Default | CommandBarControlOption.NewGroup);
          jGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 504, CommandBarControlOption.Default);
          jGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 550, CommandBarControlOption.Default);
          jGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 2132, "Insert &File");
          var kGroup = tab.AddGroup("Editor", 2133, RibbonGroupOption.Optional);
          ctrl = kGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlPopup, 2133, CommandBarControlOption.Select | CommandBarControlOption.NewGroup);
          ctrl.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 2135, CommandBarControlOption.NewGroup);
          ctrl.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 2136);
          ctrl.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 2125, CommandBarControlOption.NewGroup);
          ctrl.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 2126);
          ctrl.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 2127);
          ctrl.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 2129);
          ctrl.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 2128);
          ctrl.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 2110, CommandBarControlOption.NewGroup);
          ctrl.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 2111);
          kGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1522, CommandBarControlOption.NewGroup);
          kGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1523);
          kGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1530, CommandBarControlOption.NewGroup);
          kGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1531);
          kGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1533);
          kGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1535, CommandBarControlOption.NewGroup);
          var lGroup = tab.AddGroup("Build", 1512, RibbonGroupOption.Default);
          lGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1538);
          lGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1526);
          lGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1512, CommandBarControlOption.NewGroup);
          lGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1501);
          var mGroup = tab.AddGroup("Versions", 2119, RibbonGroupOption.Default);
          mGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 2119);
          mGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 2117);
          var nGroup = tab.AddGroup("View", 836, RibbonGroupOption.Default);
          nGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 836);
          nGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1532, CommandBarControlOption.NewGroup);
          nGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1529);
        } // if
      }
      else
      {
        // Outside the GDM host no ribbon or menus are built here; only action 500 is added.
        AddActions(new Int32[] { 500 });
      } // if
      // These actions are added in every host, in addition to the GDM-only ones above.
      AddActions(new Int32[] { 112001, 112009, 112006, 112010, 112020, 112021, 804 });
      IdeCmdExecute += Plugin_IdeCmdExecute;
    }

    /// <summary>
    /// Unhooks command execution, and in hosts other than the RT host removes the ribbon tabs, New
    /// menu entries and menu icons added by InitializeMenus.
    /// </summary>
    private void UninitializeMenus()
    {
      Logger.Add("Uninitializing " + Info.Name + " Folders...");
      IdeCmdExecute -= Plugin_IdeCmdExecute;

      // In the RT host only the command handler is removed.
      if (AppInfo.IsGcbRT)
        return;
      if (Menus.RibbonUI)
      {
        var tab = Menus.RibbonBar.FindTab(112012);
        var rtGroup = tab?.FindGroup(313);
        // The filter control is taken out of the synchronized list only when the Results group
        // exists, which it does not when the navigation-bar setting hid it.
        if (null != rtGroup)
          Menus.SynchronizedControls.Remove(rtGroup.Find(961));
        Menus.RibbonBar.RemoveTabEx(112012);
        Menus.RibbonBar.RemoveTabEx(112013);
      } // if
      Menus.FileNewMenu.Controls.Remove(112001);
      Menus.FileNewMenu.Controls.Remove(112009);
      Menus.FileNewMenu.Controls.Remove(112006);
      Menus.FileNewMenu.Controls.Remove(112010);
      Menus.StdToolBarNewMenu.Controls.Remove(112001);
      Menus.StdToolBarNewMenu.Controls.Remove(112009);
      Menus.StdToolBarNewMenu.Controls.Remove(112006);
      Menus.StdToolBarNewMenu.Controls.Remove(112010);
      ResourceManager.MenuIcons.RemoveIcon(112020);
      ResourceManager.MenuIcons.RemoveIcon(112001);
      ResourceManager.MenuIcons.RemoveIcon(112006);
      ResourceManager.MenuIcons.RemoveIcon(112004);
      ResourceManager.MenuIcons.RemoveIcon(112009);
      ResourceManager.MenuIcons.RemoveIcon(112010);
      ResourceManager.MenuIcons.RemoveIcon(112011);
      ResourceManager.MenuIcons.RemoveIcon(112014);
      ResourceManager.MenuIcons.RemoveIcon(112015);
      ResourceManager.MenuIcons.RemoveIcon(112016);
      ResourceManager.MenuIcons.RemoveIcon(112017);
      ResourceManager.MenuIcons.RemoveIcon(112018);
      ResourceManager.MenuIcons.RemoveIcon(112019);
      ResourceManager.MenuIcons.RemoveIcon(112022);
      ResourceManager.MenuIcons.RemoveIcon(112023);
      ResourceManager.MenuIcons.RemoveIcon(112024);
      ResourceManager.MenuIcons.RemoveIcon(112026);
    }

    /// <summary>
    /// Handles a refresh of the selected folder node: it resets the cached data of that area,
    /// resyncs the matching tree sections and raises selection again. It returns false while a
    /// refresh is already running or for node types it does not handle.
    /// </summary>
    internal Boolean RefreshFolders()
    {
      // Re-entry guard: a refresh that triggers another refresh request returns false at once
      // instead of nesting.
      if (_RefreshByF5)
        return (false);
      Boolean handled = true;
      using (WaitCursor wc = new WaitCursor())
      {
        // The guard is set inside the wait-cursor block and cleared after the switch.
        _RefreshByF5 = true;
        Folders.BeginUpdate();
        KeyInfo ki = Folders.SelNodeInfo;
        // The branch follows the selected node, not the right-clicked one.
        switch (ki.RefType)
        {
          case KeyRefType.GcbServer:
          case KeyRefType.Config:
            // Refreshing the server or config node re-initializes the IDE application and then
            // resyncs every section of the tree.
            IdeApp.Reinitialize();
            SyncCurveCategories();
            SyncCurveHierarchy();
            SyncRuleCategories();
            SyncShapeCategories();
            SyncScriptCategories();
            SyncCurveGroups();
            SyncLocalCurveFolders();
            SyncSharedCurveFolders();
            SyncProductFolders();
            Folders.RaiseOnAfterSelect();
            break;
          case KeyRefType.Group:
            Manager.ResetCurveGroups();
            SyncCurveGroups();
            Folders.RaiseOnAfterSelect();
            break;
          case KeyRefType.Product:
            Manager.ResetQuickLists(GcbQuickType.Activated);
            SyncProductFolders();
            Folders.RaiseOnAfterSelect();
            break;
          case KeyRefType.CurveCategory:
          case KeyRefType.CurveGroup:
          case KeyRefType.CurveHierarchy:
          case KeyRefType.CurveFolderLocal:
          case KeyRefType.CurveFolderShare:
            Manager.ResetCurves();
            SyncCurveCategories();
            SyncCurveHierarchy();
            // A curve group refresh also copies the server's current state into the cached group.
            if (ki.RefType == KeyRefType.CurveGroup)
              SyncCurveGroup(ki);
            Folders.RaiseOnAfterSelect();
            break;
          case KeyRefType.ShapeCategory:
            Manager.ResetShapes();
            SyncShapeCategories();
            Folders.RaiseOnAfterSelect();
            break;
          case KeyRefType.RuleCategory:
            Manager.ResetRules();
            SyncRuleCategories();
            Folders.RaiseOnAfterSelect();
            break;
          case KeyRefType.ScriptCategory:
            Manager.ResetScripts();
            SyncScriptCategories();
            Folders.RaiseOnAfterSelect();
            break;
          case KeyRefType.CurveFolderLocals:
          case KeyRefType.CurveFolderShares:
            Manager.ResetCurveFolders();
            SyncLocalCurveFolders();
            SyncSharedCurveFolders();
            Folders.RaiseOnAfterSelect();
            break;
          default:
            handled = false;
            break;
        } // switch
        // Drawing resumes and the selected node is scrolled into view if the rebuild left it
        // hidden.
        _RefreshByF5 = false;
        Folders.EndUpdate();
        // SelNode may be detached by the rebuild; only a node still in a tree is scrolled into
        // view.
        if (Folders.SelNode?.TreeView != null && !Folders.SelNode.IsVisible)
          Folders.SelNode.EnsureVisible();
      } // using
      return (handled);
    }

    /// <summary>
    /// Builds the plugin's section of the folder tree: a root node, then one fixed child per area,
    /// each registered by its key type and filled right away.
    /// </summary>
    private void InitializeFolders()
    {
      Logger.Add("Initializing " + Info.Name + " Folders...");
      ResourceManager.SmallImages.Add("112000", ResModule.LoadResImage("GdmPlugin", ImageSize.Small));
      Folders.BeginUpdate();
      // The GDM host gets a new node under its plugins node; other hosts reuse the existing server
      // node as the root.
      _RootNode = AppInfo.IsGdm ? Folders.PluginsNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.GcbServer, "GCB-RT"), "GCB-RT", "112000", "112000") : Folders.ServerNode;
      _RootNode.Tag = "Contains curve definitions, rule packages, shape definitions and scripts for configuring curves";
      // Each fixed node is registered with AddKeyNode under its key type; the Load and Sync
      // methods look nodes up by that type through Folders[...].
      Folders.AddKeyNode(KeyRefType.GcbServer, _RootNode);

      TreeNode node = _RootNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveCategory, 112002), "Curve Categories", "112001", "112001");
      node.Tag = "Contains curve configurations by category";
      Folders.AddKeyNode(KeyRefType.CurveCategory, node);
      LoadCurveCategories();

      node = _RootNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveHierarchy, 112025), "Curve Hierarchy", "112025", "112025");
      node.Tag = "Contains curve configurations by hierarchy";
      Folders.AddKeyNode(KeyRefType.CurveHierarchy, node);
      // The hierarchy has no separate Load method; its sync builds it from scratch here.
      SyncCurveHierarchy();

      node = _RootNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveFolderLocals, 708), "My Folders", "707", "707");
      node.Tag = "Contains private curve folders";
      Folders.AddKeyNode(KeyRefType.CurveFolderLocals, node);
      LoadLocalCurveFolders();

      node = _RootNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveFolderShares, 710), "Shared Folders", "709", "709");
      node.Tag = "Contains shared curve folders";
      Folders.AddKeyNode(KeyRefType.CurveFolderShares, node);
      LoadSharedCurveFolders();

      node = _RootNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.Group, 712), "Dashboard Groups", "711", "711");
      node.Tag = "Contains dashboard groups";
      Folders.AddKeyNode(KeyRefType.Group, node);
      LoadCurveGroups();

      node = _RootNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.Product, 714), "Products", "713", "713");
      node.Tag = "Contains products";
      Folders.AddKeyNode(KeyRefType.Product, node);
      LoadProductFolders();

      node = _RootNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.ShapeCategory, 112007), "Shapes", "112007", "112007");
      node.Tag = "Contains shape configurations";
      Folders.AddKeyNode(KeyRefType.ShapeCategory, node);
      LoadShapeCategories();

      node = _RootNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.RuleCategory, 1264), "Rules", "1264", "1264");
      node.Tag = "Contains rule packages";
      Folders.AddKeyNode(KeyRefType.RuleCategory, node);
      LoadRuleCategories();

      node = _RootNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.ScriptCategory, 1177), "Scripts", "1177", "1177");
      node.Tag = "Contains scripts";
      Folders.AddKeyNode(KeyRefType.ScriptCategory, node);
      LoadScriptCategories();

      // Folder events are hooked only after every node exists, so no handler runs against a
      // half-built tree.
      IdeFolderAfterSelect += Plugin_OnAfterSelect;
      IdeFolderToolTip += Plugin_IdeFolderToolTip;
      IdeFolderRightClick += Plugin_IdeFolderRightClick;
      IdeFolderDragDrop += Plugin_IdeFolderDragDrop;
      IdeFolderDragOver += Plugin_IdeFolderDragOver;
      IdeFolderBeforeExpand += Plugin_IdeFolderBeforeExpand;
      // The RT host opens the root expanded.
      if (AppInfo.IsGcbRT)
        _RootNode.Expand();
      Folders.EndUpdate();
    }

    /// <summary>
    /// Unhooks every folder event added in InitializeFolders, then removes the root node and the
    /// small image registered for it.
    /// </summary>
    private void UninitializeFolders()
    {
      Logger.Add("Uninitializing " + Info.Name + " Folders...");
      IdeFolderBeforeExpand -= Plugin_IdeFolderBeforeExpand;
      IdeFolderToolTip -= Plugin_IdeFolderToolTip;
      IdeFolderAfterSelect -= Plugin_OnAfterSelect;
      IdeFolderRightClick -= Plugin_IdeFolderRightClick;
      IdeFolderDragDrop -= Plugin_IdeFolderDragDrop;
      IdeFolderDragOver -= Plugin_IdeFolderDragOver;
      // Removing the root detaches the whole plugin section of the tree; the field is then
      // cleared.
      _RootNode.Remove();
      _RootNode = null;
      ResourceManager.SmallImages.RemoveByKey("112000");
    }

    #endregion

    #region Notifications

    /// <summary>
    /// Wraps the notification in a RelayNotification message sent from this plugin.
    /// </summary>
    internal void RelayNotification(NotificationEventArgs notification)
    {
      SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.RelayNotification, notification));
    }

    /// <summary>
    /// Handles the plugin's own message types. Socket status, server status and notification
    /// messages are raised as plugin events; subscription changes are passed to _IdeApp; anything
    /// else goes to the base class.
    /// </summary>
    protected override void ProcessMessage(Object sender, IdeMsgEventArgs e)
    {
      switch (e.Msg)
      {
        case IdeMsg.SocketStatus:
          // The Socket message raises the socket-status event and UpDown raises the server-status
          // event.
          RaiseIdeSocketStatus(this, e.WParam as ConnectionStatusEventArgs);
          break;
        case IdeMsg.UpDown:
          RaiseIdeServerStatus(this, e.WParam as ConnectionStatusEventArgs);
          break;
        case IdeMsg.Notification:
          RaiseIdeNotification(sender, e.WParam as NotificationEventArgs);
          break;
        case IdeMsg.Subscribed:
          // These Subscribed and Unsubscribed messages are the ones sent by Subscribe, Unsubscribe
          // and UnsubscribeAll below, carrying the list of subscriptions that changed.
          _IdeApp.Subscribe(e.WParam as List<ReadOnlySubscription>);
          break;
        case IdeMsg.Unsubscribed:
          _IdeApp.Unsubscribe(e.WParam as List<ReadOnlySubscription>);
          break;
        default:
          base.ProcessMessage(sender, e);
          break;
      } // switch
    }

    #endregion

    #region ISubscriber

    /// <summary>
    /// Each ISubscriber member is implemented explicitly and forwards to an internal member of the
    /// same name, so code inside the assembly can call it without casting to the interface.
    /// </summary>
    bool ISubscriber.IsSubscribed(string uri)
    {
      return IsSubscribed(uri);
    }
    /// <summary>
    /// Checks the URI against the plugin's own subscription list.
    /// </summary>
    internal Boolean IsSubscribed(String uri)
    {
      return (Subscriptions.IsSubscribed(_Subscriptions, uri));
    }
    bool ISubscriber.IsSubscribed(Subscription subscription)
    {
      return IsSubscribed(subscription);
    }
    internal Boolean IsSubscribed(Subscription subscription)
    {
      return (Subscriptions.IsSubscribed(_Subscriptions, subscription));
    }
    bool ISubscriber.IsSubscribed(ReadOnlySubscription subscription)
    {
      return IsSubscribed(subscription);
    }
    internal Boolean IsSubscribed(ReadOnlySubscription subscription)
    {
      return (Subscriptions.IsSubscribed(_Subscriptions, subscription));
    }
    bool ISubscriber.IsSubscribed(ReadOnlyNotification notification)
    {
      return IsSubscribed(notification);
    }
    internal Boolean IsSubscribed(ReadOnlyNotification notification)
    {
      return (Subscriptions.IsSubscribed(_Subscriptions, notification));
    }
    ReadOnlySubscription[] ISubscriber.GetSubscriptions()
    {
      return GetSubscriptions();
    }
    /// <summary>
    /// Returns a copy of the subscription list, so callers cannot change _Subscriptions through the
    /// array.
    /// </summary>
    internal ReadOnlySubscription[] GetSubscriptions()
    {
      return _Subscriptions.ToArray();
    }
    bool ISubscriber.HasSubscribed
    {
      get { return HasSubscribed; }
    }
    /// <summary>
    /// True while at least one subscription is held.
    /// </summary>
    internal Boolean HasSubscribed
    {
      get { return _Subscriptions.Count > 0; }
    }
    bool ISubscriber.Subscribe(string uri)
    {
      return Subscribe(uri);
    }
    /// <summary>
    /// Single URIs and URI arrays are turned into Subscription objects and all end in the array
    /// overload below.
    /// </summary>
    internal Boolean Subscribe(String uri)
    {
      return Subscribe(new[] { uri });
    }
    bool ISubscriber.Subscribe(string[] uris)
    {
      return Subscribe(uris);
    }
    internal Boolean Subscribe(String[] uris)
    {
      return Subscribe(Subscriptions.GetSubscriptions(uris));
    }
    bool ISubscriber.Subscribe(Subscription subscription)
    {
      return Subscribe(subscription);
    }
    internal Boolean Subscribe(Subscription subscription)
    {
      return Subscribe(new[] { subscription });
    }
    bool ISubscriber.Subscribe(Subscription[] subscriptions)
    {
      return Subscribe(subscriptions);
    }
    /// <summary>
    /// Subscriptions.Subscribe updates _Subscriptions and returns the subscriptions it changed, or
    /// null. Null returns false with no message; otherwise the change is broadcast and true is
    /// returned.
    /// </summary>
    internal Boolean Subscribe(Subscription[] subscriptions)
    {
      List<ReadOnlySubscription> ps = Subscriptions.Subscribe(_Subscriptions, subscriptions);
      if (null == ps)
        return (false);
      SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Subscribed, ps));
      return (true);
    }
    bool ISubscriber.Unsubscribe(string uri)
    {
      return Unsubscribe(uri);
    }
    internal Boolean Unsubscribe(String uri)
    {
      return Unsubscribe(new[] { uri });
    }
    bool ISubscriber.Unsubscribe(string[] uris)
    {
      return Unsubscribe(uris);
    }
    internal Boolean Unsubscribe(String[] uris)
    {
      return Unsubscribe(Subscriptions.GetSubscriptions(uris));
    }
    bool ISubscriber.Unsubscribe(Subscription subscription)
    {
      return Unsubscribe(subscription);
    }
    internal Boolean Unsubscribe(Subscription subscription)
    {
      return Unsubscribe(new[] { subscription });
    }
    bool ISubscriber.Unsubscribe(Subscription[] subscriptions)
    {
      return Unsubscribe(subscriptions);
    }
    /// <summary>
    /// Mirror of Subscribe: a null result from Subscriptions.Unsubscribe returns false, otherwise
    /// the removed subscriptions are sent in an Unsubscribed message.
    /// </summary>
    internal Boolean Unsubscribe(Subscription[] subscriptions)
    {
      List<ReadOnlySubscription> ps = Subscriptions.Unsubscribe(_Subscriptions, subscriptions);
      if (null == ps)
        return (false);
      SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Unsubscribed, ps));
      return (true);
    }
    bool ISubscriber.UnsubscribeAll()
    {
      return UnsubscribeAll();
    }
    /// <summary>
    /// Clears every subscription through Subscriptions.UnsubscribeAll; the removed ones are sent as
    /// a single Unsubscribed message, and null returns false.
    /// </summary>
    internal Boolean UnsubscribeAll()
    {
      List<ReadOnlySubscription> ps = Subscriptions.UnsubscribeAll(_Subscriptions);
      if (null == ps)
        return (false);
      SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Unsubscribed, ps));
      return (true);
    }

    #endregion

    #region Events

    /// <summary>
    /// Handlers are kept in a lazily created list instead of a delegate; removing a handler that
    /// was never added does nothing.
    /// </summary>
    public event NotificationEventHandler IdeNotification
    {
      add { (_IdeNotification ??= new List<NotificationEventHandler>()).Add(value); }
      remove { _IdeNotification?.Remove(value); }
    }
    internal void RaiseIdeNotification(object sender, NotificationEventArgs e)
    {
      // Handlers run on a copy of the list, so a handler may unsubscribe during the call; null
      // entries are skipped.
      _IdeNotification?.ToList().ForEach(h => h?.Invoke(sender, e));
    }

    public event ConnectionStatusEventHandler IdeSocketStatus
    {
      add { (_IdeSocketStatus ??= new List<ConnectionStatusEventHandler>()).Add(value); }
      remove { _IdeSocketStatus?.Remove(value); }
    }
    internal void RaiseIdeSocketStatus(object sender, ConnectionStatusEventArgs e)
    {
      // Runs the live list without a copy, so a handler must not add or remove status handlers
      // while it runs; List.ForEach throws InvalidOperationException when the list changes during
      // the loop.
      _IdeSocketStatus?.ForEach(h => h?.Invoke(sender, e));
    }

    public event ConnectionStatusEventHandler IdeServerStatus
    {
      add { (_IdeServerStatus ??= new List<ConnectionStatusEventHandler>()).Add(value); }
      remove { _IdeServerStatus?.Remove(value); }
    }
    internal void RaiseIdeServerStatus(object sender, ConnectionStatusEventArgs e)
    {
      // Same live-list iteration as the socket-status event.
      _IdeServerStatus?.ForEach(h => h?.Invoke(sender, e));
    }

    #endregion

    #region Interop API

    /// <summary>
    /// The application object chosen in OnInitialize. Every property in this region reads through
    /// it, so they are usable only after initialization.
    /// </summary>
    internal IdeAppExt IdeApp
    {
      get
      {
        return _IdeApp;
      }
    }
    /// <summary>
    /// Explicit interface members below return the matching internal property, which in turn reads
    /// the value from _IdeApp.
    /// </summary>
    ServerUri IGdmBaseAPI.ServerUri
    {
      get
      {
        return ServerUri;
      }
    }
    internal ServerUri ServerUri
    {
      get
      {
        return _IdeApp.ServerUri;
      }
    }
    System.Version IGdmBaseAPI.VersionInfo
    {
      get
      {
        return VersionInfo;
      }
    }
    internal System.Version VersionInfo
    {
      get
      {
        return _IdeApp.VersionInfo;
      }
    }
    bool IAppExt.Connected
    {
      get
      {
        return Connected;
      }
    }
    internal bool Connected
    {
      get
      {
        return _IdeApp.Connected;
      }
    }
    GdmBaseActions IGdmBaseAPI.API
    {
      get
      {
        return API;
      }
    }
    internal GdmBaseActions API
    {
      get
      {
        return _IdeApp.API;
      }
    }
    GcbActions IGcbAPI.API
    {
      get
      {
        return GcbAPI;
      }
    }
    internal GcbActions GcbAPI
    {
      get
      {
        return _IdeApp.GcbAPI;
      }
    }
    ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo
    {
      get
      {
        return ServerInfo;
      }
    }
    internal ReadOnlyPropertyItems ServerInfo
    {
      get
      {
        return _IdeApp.ServerInfo;
      }
    }
    LicenseControl IGdmBaseAPI.LicenseControl
    {
      get
      {
        return LicenseControl;
      }
    }
    internal LicenseControl LicenseControl
    {
      get
      {
        return _IdeApp.LicenseControl;
      }
    }
    FeatureControl IGdmBaseAPI.FeatureControl
    {
      get
      {
        return FeatureControl;
      }
    }
    internal FeatureControl FeatureControl
    {
      get
      {
        return _IdeApp.FeatureControl;
      }
    }
    PolicyControl IGdmBaseAPI.PolicyControl
    {
      get
      {
        return PolicyControl;
      }
    }
    internal PolicyControl PolicyControl
    {
      get
      {
        return _IdeApp.PolicyControl;
      }
    }
    GcbManager IAppExt.Manager
    {
      get
      {
        return Manager;
      }
    }
    internal GcbManager Manager
    {
      get
      {
        return _IdeApp.Manager;
      }
    }
    IManagedActions IAppExt.ManagedAPI
    {
      get
      {
        return Manager;
      }
    }
    internal IManagedActions ManagedAPI
    {
      get
      {
        return _IdeApp.ManagedAPI;
      }
    }
    TransformManager IAppExt.Transforms
    {
      get
      {
        return Transforms;
      }
    }
    internal TransformManager Transforms
    {
      get
      {
        return _IdeApp.Transforms;
      }
    }
    SecurityManager IAppExt.Security
    {
      get
      {
        return Security;
      }
    }
    internal SecurityManager Security
    {
      get
      {
        return _IdeApp.Security;
      }
    }
    DialogsManager IAppExt.Dialogs
    {
      get
      {
        return Dialogs;
      }
    }
    internal DialogsManager Dialogs
    {
      get
      {
        return _IdeApp.Dialogs;
      }
    }
    StoreBase IStoreBase.AppStore
    {
      get
      {
        return AppStore;
      }
    }
    internal StoreBase AppStore
    {
      get
      {
        return _IdeApp.AppStore;
      }
    }
    bool IStoreBase.HasAppStore
    {
      get
      {
        return HasAppStore;
      }
    }
    internal bool HasAppStore
    {
      get
      {
        return _IdeApp.HasAppStore;
      }
    }
    bool IStoreBase.HasServerStore
    {
      get
      {
        return HasServerStore;
      }
    }
    internal bool HasServerStore
    {
      get
      {
        return _IdeApp.HasServerStore;
      }
    }
    StoreBase IStoreBase.ServerStore
    {
      get
      {
        return ServerStore;
      }
    }
    internal StoreBase ServerStore
    {
      get
      {
        return _IdeApp.ServerStore;
      }
    }

    /// <summary>
    /// Set by the constructor and cleared in Dispose.
    /// </summary>
    internal static GdmPlugin Current { get; private set; }

    #endregion

    #region IdePlugin

    /// <summary>
    /// Outside the GDM host the base class decides. In the GDM host the plugin connects only when
    /// the server info lists a client URL and that URL answers as online.
    /// </summary>
    protected override Boolean CanConnect(IdeApp ideApp)
    {
      if (!AppInfo.IsGdm)
        return (base.CanConnect(ideApp));
      var api = (ideApp as IGdmBaseAPI).API;
      // Without this server setting there is no address to check, so the connection is refused at
      // once.
      if (!api.ServerInfo.Contains("GCBRT_CLIENT_URL"))
        return (false);
      Boolean authorized = false;
      // The client URL is merged into the base server URI with the server, port and service option
      // and checked with a timeout argument of 3000. authorized is read right after the call, so
      // only a status reported during the call counts.
      ServerUri.CheckServerStatus(api.ServerUri.Merge(api.ServerInfo["GCBRT_CLIENT_URL"].Value, ServerMergeOption.ServerPortAndService), 3000, ServerCheckOption.None, (cs, ex) => authorized = cs.HasFlag(ConnectionStatus.Online));
      return (authorized);
    }

    /// <summary>
    /// In the GDM host the plugin wraps the host's application in its own IdeAppImpl and
    /// initializes it; elsewhere it uses the host's application directly, cast to IdeAppExt.
    /// </summary>
    protected override void OnInitialize()
    {
      base.OnInitialize();
      if (AppInfo.IsGdm)
      {
        _IdeApp = new IdeAppImpl(base.IdeApp);
        (_IdeApp as IdeAppImpl).Initialize();
      } // if
      else
        _IdeApp = base.IdeApp as IdeAppExt;
    }

    /// <summary>
    /// In the GDM host it removes the transform handlers and disposes the wrapper created in
    /// OnInitialize before the base class runs its own cleanup.
    /// </summary>
    protected override void OnUninitialize()
    {
      if (AppInfo.IsGdm)
      {
        _IdeApp.Manager.UninitializeTransformHandlers();
        (_IdeApp as IdeAppImpl).Dispose();
      } // if
      base.OnUninitialize();
    }

#pragma warning disable 618

    /// <summary>
    /// In the GDM host it attaches the plugin settings, connects to the host's server and hooks API
    /// exceptions. Then, in every host, it builds the folder tree, menus and browser hooks, in that
    /// order.
    /// </summary>
    protected override void OnStartup()
    {
      Logger.Add("Starting up " + Info.Name + "...");
      if (AppInfo.IsGdm)
      {
        // Settings are attached before connecting; OnShutdown detaches them after disconnecting.
        SettingsManager.Attach(ResModule.LoadResData("GCBSETTINGS"));
        _IdeApp.Connect((base.IdeApp as IGdmBaseAPI).ServerUri);
        _IdeApp.GcbAPI.OnException += GcbAPI_OnException;
      } // if
      // The folder nodes exist before the menu and browser hooks are added.
      InitializeFolders();
      InitializeMenus();
      InitializeBrowser();
    }

    /// <summary>
    /// Removes browser hooks, menus and folders in reverse of startup. In the GDM host it then
    /// disconnects, unhooks exceptions and detaches settings; any exception is logged and not
    /// rethrown.
    /// </summary>
    protected override void OnShutdown(Int32 reason)
    {
      try
      {
        Logger.Add("Shutting down " + Info.Name + "...");
        UninitializeBrowser();
        UninitializeMenus();
        UninitializeFolders();
        // Hosts other than GDM never connected or attached settings in OnStartup, so they stop
        // here.
        if (!AppInfo.IsGdm)
          return;
        _IdeApp.Disconnect();
        _IdeApp.GcbAPI.OnException -= GcbAPI_OnException;
        SettingsManager.Detach(ResModule.LoadResData("GCBSETTINGS"));
      } // try
      catch (Exception ex)
      {
        Logger.Add(ex);
      } // catch
    }

#pragma warning restore 618

    /// <summary>
    /// Clears the static Current before the base cleanup.
    /// </summary>
    protected override void Dispose()
    {
      Current = null;
      base.Dispose();
    }

    #endregion

    #region Fields

    /// <summary>
    /// Set once in OnInitialize; every API, manager and server property reads through it.
    /// </summary>
    private IdeAppExt _IdeApp;
    /// <summary>
    /// Top of the plugin's folder section, created in InitializeFolders and removed in
    /// UninitializeFolders.
    /// </summary>
    private TreeNode _RootNode;
    private frmExplorer _Explorer;
    private frmDashboard _Dashboard;
    /// <summary>
    /// Open script designers keyed by script id. The sorted order lets the close-all loop always
    /// take Keys[0].
    /// </summary>
    private readonly SortedList<Int32, frmScriptDesigner> _ScriptDesigners = new SortedList<Int32, frmScriptDesigner>();
    /// <summary>
    /// Open curve designers keyed by definition id; an entry is added right before Show and removed
    /// when the designer closes or its definition is deleted.
    /// </summary>
    private readonly SortedList<Int32, frmCurveDesigner> _CurveDesigners = new SortedList<Int32, frmCurveDesigner>();
    private readonly SortedList<Int32, frmRuleDesigner> _RuleDesigners = new SortedList<Int32, frmRuleDesigner>();
    private readonly SortedList<Int32, frmRuleDebugger> _RuleDebuggers = new SortedList<Int32, frmRuleDebugger>();
    /// <summary>
    /// The subscriptions held by this plugin; the ISubscriber methods read and change it through
    /// the Subscriptions helpers.
    /// </summary>
    private readonly List<ReadOnlySubscription> _Subscriptions = new List<ReadOnlySubscription>();
    /// <summary>
    /// True only while RefreshFolders runs, so a nested refresh returns false.
    /// </summary>
    private Boolean _RefreshByF5;
    /// <summary>
    /// Starts true and is cleared after the first explorer also opens the dashboard.
    /// </summary>
    private Boolean _FirstTime = true;

    #endregion

    #region Events

    /// <summary>
    /// Lazily created handler lists behind the custom event accessors; they stay null until the
    /// first handler is added.
    /// </summary>
    private List<NotificationEventHandler> _IdeNotification;
    private List<ConnectionStatusEventHandler> _IdeSocketStatus;
    private List<ConnectionStatusEventHandler> _IdeServerStatus;

    #endregion
  }
}
