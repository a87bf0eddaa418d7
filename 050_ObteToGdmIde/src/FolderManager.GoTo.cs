/*
 * Moves the IDE folder tree to a template, template view, data supplier content, data package or
 * category, and runs context actions for the node under the cursor. Each GoTo method looks the
 * target up in the type registries, then calls Folders.RaiseOnBeforeExpand on the root node and
 * searches below it with keys built by KeyInfo.GetKey. The node it reaches is scrolled into view
 * and, if it is not already selected, selected, and the main window is restored. A failed lookup
 * shows an error TaskDialog and returns false, while a missing root node returns false with no
 * message. ShowCalendar, ShowRelationships and CopyToClipboard branch on the RefType of
 * Folders.HitNodeInfo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Ixbetia.WinACL;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using Con = ObteTo.Gdm.Controls;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Extensibility;
using API = ObteTo.Gdm.API;

namespace ObteTo.Gdm.Ide
{
	internal partial class FolderManager : IdeHandlerExt
	{
        /// <summary>
        /// Returns true once the template's node, or its deepest ancestor node that can be found,
        /// is visible. Returns false if the template root node is absent, the template id is
        /// unknown, or the first entry of the ancestry list has no node under the root.
        /// </summary>
        private bool GoToTemplate(int templateId)
		{
			TreeNode rootNode = Folders.AutoNode.Nodes[KeyInfo.GetKey(KeyRefType.TemplateRoot)];
			if (rootNode == null) return false;

            API.Template tp = Types.Templates.FindChild(templateId);
            if (tp == null) { TaskDialog.Show(ResModule.LoadResString(540), TaskDialogIcon.Error, TaskDialogButton.Ok); return false; }

            List<API.Template> lst = new List<API.Template>(20);
            // Each template that EnumHierarchy yields is inserted at index 0, so the list holds
            // them in reverse order. The loop below uses the list front to back as a path down
            // from rootNode. The initial capacity of 20 only presizes the list.
            Types.Templates.EnumHierarchy(tp, tp1 => lst.Insert(0, tp1), true);

            // The root is expanded before it is searched so that its child nodes exist for
            // FindNode.
            Folders.RaiseOnBeforeExpand(rootNode, false);

            TreeNode tNode = null;
            foreach (API.Template t in lst)
            {
                // Only the first list entry is looked up directly under rootNode. That lookup
                // passes false as FindNode's second argument, where the deeper steps pass true.
                if (tNode == null)
                    tNode = rootNode.FindNode(KeyInfo.GetKey(KeyRefType.Template, t.Id, t.Code), false);
                else
                {
                    // The current node is expanded before its children are searched. If the child
                    // is missing, ?? keeps the current node, so the walk stops at the deepest
                    // match and does not fail. After the first step tNode can no longer become
                    // null.
                    Folders.RaiseOnBeforeExpand(tNode, false);
                    tNode = tNode.FindNode(KeyInfo.GetKey(KeyRefType.Template, t.Id, t.Code), true) ?? tNode;
                }
                // Because of the ?? fallback, this break can only happen on the first entry, when
                // the top-level template has no node under the root.
                if (tNode == null)
                    break;
            }

            if (tNode == null) { TaskDialog.Show(ResModule.LoadResString(541, tp.Code), TaskDialogIcon.Error, TaskDialogButton.Ok); return false; }

            tNode.EnsureVisible();
            // When the node is already selected, no select event is raised and the main window is
            // not restored, but the result is still true.
            if (tNode.Equals(Folders.SelNode)) return true;

            Folders.RaiseOnAfterSelect(tNode);
            MyApp.IdeMain.Restore(true);

			return true;
		}

        /// <summary>
        /// Works like GoToTemplate but searches only one level: the view's node must sit directly
        /// under the template view root, with no fallback to a parent node.
        /// </summary>
        private bool GoToTemplateView(int viewId)
		{
			TreeNode rootNode = Folders.AutoNode.Nodes[KeyInfo.GetKey(KeyRefType.TemplateViewRoot)];
			if (rootNode == null) return false;

            API.TemplateView vw = Types.TemplateViews.Find(viewId);
            if (vw == null) { TaskDialog.Show(ResModule.LoadResString(538), TaskDialogIcon.Error, TaskDialogButton.Ok); return false; }

            Folders.RaiseOnBeforeExpand(rootNode, false);
            TreeNode vwNode = rootNode.FindNode(KeyInfo.GetKey(KeyRefType.TemplateView, vw.Id, vw.Code), false);
            if (vwNode == null) { TaskDialog.Show(ResModule.LoadResString(539, vw.Code), TaskDialogIcon.Error, TaskDialogButton.Ok); return false; }


            vwNode.EnsureVisible();
            if (vwNode.Equals(Folders.SelNode)) return true;

            Folders.RaiseOnAfterSelect(vwNode);
            MyApp.IdeMain.Restore(true);

			return true;
		}

        /// <summary>
        /// Finds the supplier node for a category, then moves down to the category's set node, if
        /// any, and to its content node. The supplier, set and content come either from the global
        /// supplier registry or from the supplier rooted at the dataset package.
        /// </summary>
        private bool GoToDataSupplier(int datasetPackageId, string category)
		{
			TreeNode rootNode = Folders.AutoNode.Nodes[KeyInfo.GetKey(KeyRefType.DataSupplierRoot)];
			if (rootNode == null) return false;

            API.DataContentSet dsSet = null;
            API.DataContent dsContent = null;
            API.DataSupplier dsSupplier = null;
            API.DatasetPackage dsPackage = Types.DataPackages.FindDatasetPackage(datasetPackageId);

            // This branch runs when the package is unknown or its ContentSetId is 0, and resolves
            // by category across all suppliers. If a set matches the category, the content is
            // found by the set's ContentId. Otherwise it is found by the category itself.
            if (dsPackage == null || dsPackage.ContentSetId == 0)
            {
                dsSet = Types.DataSuppliers.FindSet(category);
                dsContent = dsSet == null ? Types.DataSuppliers.FindContent(category) : Types.DataSuppliers.FindContent(dsSet.ContentId);
                if (dsContent == null) { TaskDialog.Show(ResModule.LoadResString(531, category), TaskDialogIcon.Error, TaskDialogButton.Ok); return false; }

                dsSupplier = Types.DataSuppliers.Find(dsContent.SupplierId);
                if (dsSupplier == null) { TaskDialog.Show(ResModule.LoadResString(532, category), TaskDialogIcon.Error, TaskDialogButton.Ok); return false; }

            }
            else
            {
                // A package with a content set is resolved through the supplier rooted at that
                // package. The set and content are then looked up within that supplier only, with
                // the same set-first rule as above.
                dsSupplier = Types.DataSuppliers.FindRoot(dsPackage.Id, OriginKind.DatasetPackage);
                if (dsSupplier == null) { TaskDialog.Show(ResModule.LoadResString(533, dsPackage.Code), TaskDialogIcon.Error, TaskDialogButton.Ok); return false; }

                dsSet = dsSupplier.FindSet(category);
                dsContent = dsSet == null ? dsSupplier.FindContent(category) : dsSupplier.FindContent(dsSet.ContentId);
                if (dsContent == null) { TaskDialog.Show(ResModule.LoadResString(534, category), TaskDialogIcon.Error, TaskDialogButton.Ok); return false; }
            }


            Folders.RaiseOnBeforeExpand(rootNode, false);
            TreeNode supNode = rootNode.FindNode(KeyInfo.GetKey(KeyRefType.DataSupplier, dsSupplier.Id, dsSupplier.Code), false);
            // This failure reuses message 530 with the category as its argument, the same message
            // GoToCategory shows for a missing category.
            if (supNode == null) { TaskDialog.Show(ResModule.LoadResString(530, new object[] { category }), TaskDialogIcon.Error, TaskDialogButton.Ok); return false; }

            // The supplier node's children are made available before the set and content nodes are
            // searched.
            Folders.ExpandPartials(supNode, false);
            // The set level is skipped when no set matched. Each step falls back to the node it
            // started from, so selection lands on the deepest node found: content, then set, then
            // supplier.
            if (dsSet != null)
                supNode = supNode.FindNode(KeyInfo.GetKey(KeyRefType.Category, dsSet.Id, dsSet.Code), true) ?? supNode;
            supNode = supNode.FindNode(KeyInfo.GetKey(KeyRefType.DataContent, dsContent.Id, dsContent.Code), true) ?? supNode;

            supNode.EnsureVisible();
            if (supNode.Equals(Folders.SelNode)) return true;

            Folders.RaiseOnAfterSelect(supNode);
            MyApp.IdeMain.Restore(true);

			return true;
		}

        /// <summary>
        /// Selects the node for a dataset package under the node of its root data package. Returns
        /// false after an error dialog if the package, its root package or the root package's node
        /// cannot be found.
        /// </summary>
        private bool GoToDataPackage(int datasetPackageId)
		{
			TreeNode rootNode = Folders.AutoNode.Nodes[KeyInfo.GetKey(KeyRefType.DataPackageRoot)];
			if (rootNode == null) return false;

            API.DatasetPackage dsPackage = Types.DataPackages.FindDatasetPackage(datasetPackageId);
            if (dsPackage == null) { TaskDialog.Show(ResModule.LoadResString(535), TaskDialogIcon.Error, TaskDialogButton.Ok); return false; }

            API.DataPackage dsPackageRoot = Types.DataPackages.FindRoot(dsPackage.Id, OriginKind.DataPackage);
            if (dsPackageRoot == null) { TaskDialog.Show(ResModule.LoadResString(536, dsPackage.Code), TaskDialogIcon.Error, TaskDialogButton.Ok); return false; }

            Folders.RaiseOnBeforeExpand(rootNode, false);
            TreeNode pkgNode = rootNode.FindNode(KeyInfo.GetKey(KeyRefType.DataPackage, dsPackageRoot.Id, dsPackageRoot.Code), false);
            if (pkgNode == null) { TaskDialog.Show(ResModule.LoadResString(537, dsPackageRoot.Commodity), TaskDialogIcon.Error, TaskDialogButton.Ok); return false; }

            Folders.ExpandPartials(pkgNode, false);
            // The sub-package node keyed by the dataset package is tried first, then a content
            // node keyed by the root package. If neither exists, the root package node itself is
            // kept.
            pkgNode = pkgNode.FindNode(KeyInfo.GetKey(KeyRefType.DataSubPackage, dsPackage.Id, dsPackage.Code), true) ??
                      pkgNode.FindNode(KeyInfo.GetKey(KeyRefType.DataPackageContent, dsPackageRoot.Id, dsPackageRoot.Code), true) ?? pkgNode;

            pkgNode.EnsureVisible();
            if (pkgNode.Equals(Folders.SelNode)) return true;

            Folders.RaiseOnAfterSelect(pkgNode);
            MyApp.IdeMain.Restore(true);

			return true;
		}

        /// <summary>
        /// Category nodes are found under the child of AutoNode keyed by KeyRefType.DataContent,
        /// and their keys are built from the category code alone, without an id. An unknown
        /// category and a missing node both show message 530.
        /// </summary>
        private bool GoToCategory(string category)
		{
			TreeNode rootNode = Folders.AutoNode.Nodes[KeyInfo.GetKey(KeyRefType.DataContent)];
			if (rootNode == null) return false;

            API.CategoryInfo cat = Types.Categories.Find(category);
            if (cat == null) { TaskDialog.Show(ResModule.LoadResString(530, category), TaskDialogIcon.Error, TaskDialogButton.Ok); return false; }

            Folders.RaiseOnBeforeExpand(rootNode, false);
            TreeNode catNode = rootNode.FindNode(KeyInfo.GetKey(KeyRefType.Category, cat.Code), false);
            if (catNode == null) { TaskDialog.Show(ResModule.LoadResString(530, category), TaskDialogIcon.Error, TaskDialogButton.Ok); return false; }

            catNode.EnsureVisible();
            if (catNode.Equals(Folders.SelNode)) return true;

            Folders.RaiseOnAfterSelect(catNode);
            MyApp.IdeMain.Restore(true);

			return true;
		}

        /// <summary>
        /// Opens the calendar view for the URI of the hit node's object when the node is a model,
        /// profile, curve, matrix, option or structure. For these six types the result is OK even
        /// when the lookup returns null and nothing is shown. Any other node type gives Cancel.
        /// </summary>
        private DialogResult ShowCalendar()
        {
            KeyInfo hiKey = Folders.HitNodeInfo;

            if (hiKey.RefType == KeyRefType.Model)
            {
                API.Model mo = Workspace.Models.Find(hiKey.Id);
                if (mo != null) CalView.ShowCalendar(mo.Uri);
                return DialogResult.OK;
            }

            if (hiKey.RefType == KeyRefType.Profile)
            {
                API.Profile pr = Workspace.Models.FindProfile(hiKey.Id);
                if (pr != null) CalView.ShowCalendar(pr.Uri);
                return DialogResult.OK;
            }

            if (hiKey.RefType == KeyRefType.Curve)
            {
                API.Curve cv = Workspace.Models.FindCurve(hiKey.Id);
                if (cv != null) CalView.ShowCalendar(cv.Uri);
                return DialogResult.OK;
            }

            if (hiKey.RefType == KeyRefType.Matrix)
            {
                API.Matrix mx = Workspace.Models.FindMatrix(hiKey.Id);
                if (mx != null) CalView.ShowCalendar(mx.Uri);
                return DialogResult.OK;
            }

            if (hiKey.RefType == KeyRefType.Option)
            {
                API.Option op = Workspace.Models.FindOption(hiKey.Id);
                if (op != null) CalView.ShowCalendar(op.Uri);
                return DialogResult.OK;
            }

            if (hiKey.RefType == KeyRefType.Structure)
            {
                API.Structure st = Workspace.Models.FindStructure(hiKey.Id);
                if (st != null) CalView.ShowCalendar(st.Uri);
                return DialogResult.OK;
            }

            return DialogResult.Cancel;
        }

        /// <summary>
        /// Passes the looked-up template, template view or model straight to ShowRelationships
        /// without a null check and returns OK for these three types. Any other node type gives
        /// Cancel.
        /// </summary>
        private DialogResult ShowRelationships()
        {
            KeyInfo hiKey = Folders.HitNodeInfo;
            if (hiKey.RefType == KeyRefType.Template)
            {
                MyApp.IdeManager.ShowRelationships(Types.Templates.FindChild(hiKey.Id));
                return DialogResult.OK;
            }

            if (hiKey.RefType == KeyRefType.TemplateView)
            {
                MyApp.IdeManager.ShowRelationships(Types.TemplateViews.Find(hiKey.Id));
                return DialogResult.OK;
            }

            if (hiKey.RefType == KeyRefType.Model)
            {
                MyApp.IdeManager.ShowRelationships(Workspace.Models.Find(hiKey.Id));
                return DialogResult.OK;
            }

            return DialogResult.Cancel;
        }

        /// <summary>
        /// Puts the URI of the hit node's object on the clipboard and returns true when a case
        /// handles it. Lookup results are dereferenced directly, so any exception inside the
        /// switch, including one from a lookup that returns null, is caught and turned into false.
        /// </summary>
        private bool CopyToClipboard()
        {
            KeyInfo hiKey = Folders.HitNodeInfo;
            try
            {
                switch (hiKey.RefType)
                {
                    case KeyRefType.Model: ClipboardManager.SetUri(Workspace.Models.Find(hiKey.Id).Uri); return true;
                    case KeyRefType.Profile: ClipboardManager.SetUri(Workspace.Models.FindProfile(hiKey.Id).Uri); return true;
                    case KeyRefType.Curve: ClipboardManager.SetUri(Workspace.Models.FindCurve(hiKey.Id).Uri); return true;
                    case KeyRefType.Matrix: ClipboardManager.SetUri(Workspace.Models.FindMatrix(hiKey.Id).Uri); return true;
                    case KeyRefType.Option: ClipboardManager.SetUri(Workspace.Models.FindOption(hiKey.Id).Uri); return true;
                    case KeyRefType.Structure: ClipboardManager.SetUri(Workspace.Models.FindStructure(hiKey.Id).Uri); return true;
                    case KeyRefType.CurveDate: ClipboardManager.SetUri(Workspace.Models.FindCurveDate(hiKey.Id).Uri); return true;
                    case KeyRefType.MatrixDate: ClipboardManager.SetUri(Workspace.Models.FindMatrixDate(hiKey.Id).Uri); return true;
                    case KeyRefType.OptionDate: ClipboardManager.SetUri(Workspace.Models.FindOptionDate(hiKey.Id).Uri); return true;
                    case KeyRefType.StructureDate: ClipboardManager.SetUri(Workspace.Models.FindStructureDate(hiKey.Id).Uri); return true;
                    case KeyRefType.ModelVersion: ClipboardManager.SetUri(Workspace.Models.FindVersion(hiKey.Id).Uri); return true;
                    case KeyRefType.Tenor: ClipboardManager.SetUri(Workspace.Models.FindTenor(hiKey.Id).Uri); return true;
                    case KeyRefType.MatrixTenor: ClipboardManager.SetUri(Workspace.Models.FindMatrixTenor(hiKey.Id).Uri); return true;
                    case KeyRefType.OptionTenor: ClipboardManager.SetUri(Workspace.Models.FindOptionTenor(hiKey.Id).Uri); return true;
                    case KeyRefType.TenorVersion: ClipboardManager.SetUri(Workspace.Models.FindTenorVersion(hiKey.Id).Uri); return true;
                    case KeyRefType.MatrixTenorVersion: ClipboardManager.SetUri(Workspace.Models.FindMatrixTenorVersion(hiKey.Id).Uri); return true;
                    case KeyRefType.OptionTenorVersion: ClipboardManager.SetUri(Workspace.Models.FindOptionTenorVersion(hiKey.Id).Uri); return true;
                    case KeyRefType.LocalGroup: ClipboardManager.SetUri(Data.LocalGroups.FindChild(hiKey.Id).Uri); return true;
                    // A shared group node with an Id of 0 or less sets nothing but still returns
                    // true.
                    case KeyRefType.SharedGroup: if (hiKey.Id > 0) ClipboardManager.SetUri(Data.SharedGroups.FindChild(hiKey.Id).Uri); return true;
                    case KeyRefType.GlobalGroup: ClipboardManager.SetUri(Data.GlobalGroups.FindChild(hiKey.Id).Uri); return true;
                    // Category nodes have no registry object, so their URI is built from the key's
                    // Code with an empty second part.
                    case KeyRefType.Category: ClipboardManager.SetUri(ObteTo.Gdm.API.ModelUri.GetUri(hiKey.Code, string.Empty)); return true;
                    case KeyRefType.DataSupplier: ClipboardManager.SetUri(Types.DataSuppliers.Find(hiKey.Id).Uri); return true;
                    case KeyRefType.DataSubPackage: ClipboardManager.SetUri(Types.DataPackages.FindDatasetPackage(hiKey.Id).Uri); return true;
                    // Unlike the shared group case, a content node with an Id of 0 or less breaks
                    // out of the switch and returns false.
                    case KeyRefType.DataContent: if (hiKey.Id > 0) { ClipboardManager.SetUri(Types.DataSuppliers.FindContent(hiKey.Id).Uri); return true; } break;
                    case KeyRefType.Template: ClipboardManager.SetUri(Types.Templates.FindChild(hiKey.Id).Uri); return true;
                    case KeyRefType.TemplateView: ClipboardManager.SetUri(Types.TemplateViews.Find(hiKey.Id).Uri); return true;
                    case KeyRefType.Formula: ClipboardManager.SetUri(Types.Formulas.Find(hiKey.Id).Uri); return true;
                }
            }
            catch { }

            // Reached for unhandled node types, for DataContent with a non-positive Id, and after
            // any swallowed exception.
            return false;
        }

		/// <summary>
		/// Runs the task commands for the selected node by wrapping Folders.SelNode in event args
		/// and passing them to the overload that takes those args.
		/// </summary>
		public void ShowTaskCmds()
		{
			ShowTaskCmds(new IdeFolderNodeEventArgs(Folders.SelNode));
		}
	}
}
