/*
 * Gives the types manager handlers that copy, consolidate and merge template XML between
 * documents, plus an export handler for transform types and a report handler for time zone types.
 * Templates live as template elements inside a templates list, and the views they refer to live as
 * templateView elements inside a templateViews list; both are matched by the KeyName attribute.
 * Copying and consolidation follow a template's references so its views, model type, data types
 * and formula defaults travel with it. Merging folds nested template lists together by key and
 * adds views whose key is not yet present.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Extensibility;
using Ixbetia;

namespace ObteTo.Gdm.Types {
  public partial class TypesManager : DialogsManager, IGdmAPI, ITransformContext, ISecurityContext, IToolsContext, ITypeLists, IQuickLists, IManagedTypeActions, IPopulateLists<QuickType>, IPopulateLists<MetaType> {

    #region Import/export classes

    private partial class TemplateImportExportHandler : ImportExportHandler {

      #region ImportExportHandler overrides

      /// <summary>
      /// Views are searched first, then templates, so a key shared by both resolves to the view. A
      /// URI is reduced to its fragment at index 0 before matching, while a plain key such as "t1"
      /// is used unchanged. Returns null when node is null or nothing matches.
      /// </summary>
      public override XmlNode GetItem(XmlNode node, string uri) {
        var nd = node?.SelectSingleNode("//templateView[@" + KeyName + "='" + (UriBase.IsUri(uri) ? UriBase.GetFragment(uri, 0) : uri) + "']");

        if (nd == null) {
          nd = node?.SelectSingleNode("//templates/template[@" + KeyName + "='" + (UriBase.IsUri(uri) ? UriBase.GetFragment(uri, 0) : uri) + "']");
        }
        return nd;
      }

      public override IEnumerable<XmlNode> GetItems(XmlNode node) {
        // The null-conditional makes the whole chain return null for a null node. Views come
        // before templates in the result.
        return node?.SelectNodes("//templateView").Cast<XmlNode>().Concat(node.SelectNodes("templates/template").Cast<XmlNode>());
      }

      /// <summary>
      /// Checks only the direct templateView children of source, unlike GetItem, which searches the
      /// whole document.
      /// </summary>
      private bool ContainsView(XmlNode source, XmlNode item) {
        return source?.SelectSingleNode("templateView[@" + KeyName + "='" + item.GetAttributeValue(KeyName) + "']") != null;
      }

      /// <summary>
      /// Builds a detached element named by GetTagName(Format), holding cloned templateViews and
      /// templates lists. Returns null when node is null.
      /// </summary>
      public override XmlNode CopyItems(XmlNode node, IEnumerable<string> uris) {
        var n = node?.GetDocument().CreateElement(GetTagName(Format));

        if (n == null) {
          return null;
        }
        var tvs = node.GetDocument().CreateElement("templateViews");
        var tps = node.GetDocument().CreateElement("templates");
        var lst = uris.AsArray();

        // When the handler's own URI is among the requested ones, every view and template is
        // copied and the per-item lookup below is skipped.
        if (lst.Contains(Uri, true)) {
          foreach (var xn in GetItems(node)) {
            if (String.CompareOrdinal(xn.Name, "templateView") == 0) {
              tvs.AppendChild(xn.CloneNode(true));
            }
            else if (String.CompareOrdinal(xn.Name, "template") == 0) {
              tps.AppendChild(xn.CloneNode(true));
            }
          }
        }
        else {
          // URIs that GetItem cannot resolve are dropped without error.
          foreach (var xn in lst.Select(sv => GetItem(node, sv)).Where(xn => xn != null)) {
            if (String.CompareOrdinal(xn.Name, "templateView") == 0) {
              tvs.AppendChild(xn.CloneNode(true));
            }
            else if (String.CompareOrdinal(xn.Name, "template") == 0) {
              // only copy views if views not already copied

              foreach (var xv in xn.SelectNodes("descendant::view").Cast<XmlNode>().Where(xv => GetItem(tvs, xv.GetAttributeValue(KeyName)) == null).Select(xv => GetItem(node, xv.GetAttributeValue(KeyName))).Where(xv => xv != null)) {
                tvs.AppendChild(xv.CloneNode(true));
              }
              tps.AppendChild(xn.CloneNode(true));
            }
          }
        }

        // An empty list is left out, so a request that matches nothing yields an element with no
        // children.
        if (tvs.HasChildNodes) {
          n.AppendChild(tvs);
        }
        if (tps.HasChildNodes) {
          n.AppendChild(tps);
        }
        return n;
      }

      public override void Consolidate(XmlNode source, XmlNode node, IEnumerable<string> uris) {
        var lst = uris.AsArray();

        // Templates go first; their referenced views are pulled in there, and the views call after
        // it adds any views requested directly.
        ConsolidateTemplates(source, node, lst);
        ConsolidateViews(source, node, lst);
      }

      private void ConsolidateTemplates(XmlNode source, XmlNode node, IEnumerable<string> uris) {
        var lst = uris.AsArray();

        // Nothing happens for an empty URI list, a null source, or a node without the template
        // list. The target list in source is created when absent.
        if (lst.Length == 0 || source == null || node?.SelectSingleNode("//" + ListName) == null) {
          return;
        }
        var src = source.AddNodeIfNotFound(ListName, true);
        var mth = ImportExportHandler.GetHandler(typeof(ModelType));
        var dth = ImportExportHandler.GetHandler(typeof(DataType));
        var exh = ImportExportHandler.GetHandler(typeof(Formula));

        // When ContainsUris accepts the list, every template not yet in source is taken; otherwise
        // only templates whose URI is listed.
        if (ContainsUris(lst)) {
          foreach (var xn in node.SelectSingleNode("//" + ListName).Cast<XmlNode>().Where(xn => !ContainsItem(src, xn))) {
            // A template's dependencies are consolidated before the template itself is appended:
            // its model type, the data types of properties with a dataType attribute, formula-URI
            // default values, and the distinct views it references. Handlers that GetHandler does
            // not supply are skipped through the null-conditional calls.
            mth?.Consolidate(source, node, new[] { mth.GetUri(xn.GetAttributeValue("modelType")) });
            dth?.Consolidate(source, node, xn.SelectNodes("descendant-or-self::property[@dataType]").Cast<XmlNode>().Select(xt => dth.GetUri(xt.GetAttributeValue("dataType"))));
            exh?.Consolidate(source, node, xn.SelectNodes("descendant-or-self::property[@defaultValue]").Cast<XmlNode>().Where(xt => xt.GetAttributeValue("defaultValue").IsFormulaUri()).Select(xt => xt.GetAttributeValue("defaultValue")));
            ConsolidateViews(source, node, xn.SelectNodes("descendant::view").Cast<XmlNode>().Select(sv => GetUri(sv.GetAttributeValue(KeyName))).Distinct());
            // ContainsItem excludes templates already in src, so running this twice adds no
            // duplicates.
            src.AppendChild(xn.CloneNode(true));
          }
        }
        else {
          foreach (var xn in node.SelectSingleNode("//" + ListName).Cast<XmlNode>().Where(xn => lst.Contains(GetUri(xn), true) && !ContainsItem(src, xn))) {
            mth?.Consolidate(source, node, new[] { mth.GetUri(xn.GetAttributeValue("modelType")) });
            dth?.Consolidate(source, node, xn.SelectNodes("descendant-or-self::property[@dataType]").Cast<XmlNode>().Select(xt => dth.GetUri(xt.GetAttributeValue("dataType"))));
            exh?.Consolidate(source, node, xn.SelectNodes("descendant-or-self::property[@defaultValue]").Cast<XmlNode>().Where(xt => xt.GetAttributeValue("defaultValue").IsFormulaUri()).Select(xt => xt.GetAttributeValue("defaultValue")));
            ConsolidateViews(source, node, xn.SelectNodes("descendant::view").Cast<XmlNode>().Select(sv => GetUri(sv.GetAttributeValue(KeyName))).Distinct());
            src.AppendChild(xn.CloneNode(true));
          }
        }
      }

      /// <summary>
      /// Works like ConsolidateTemplates but on the templateViews list, with duplicates detected by
      /// ContainsView. Views do not reference further views, so no recursion follows.
      /// </summary>
      private void ConsolidateViews(XmlNode source, XmlNode node, IEnumerable<string> uris) {
        var lst = uris.AsArray();

        if (lst.Length == 0 || source == null || node?.SelectSingleNode("//templateViews") == null) {
          return;
        }
        var src = source.AddNodeIfNotFound("templateViews", true);
        var mth = ImportExportHandler.GetHandler(typeof(ModelType));
        var dth = ImportExportHandler.GetHandler(typeof(DataType));
        var exh = ImportExportHandler.GetHandler(typeof(Formula));

        if (ContainsUris(lst)) {
          foreach (var xn in node.SelectSingleNode("//templateViews").Cast<XmlNode>().Where(xn => !ContainsView(src, xn))) {
            mth?.Consolidate(source, node, new[] { mth.GetUri(xn.GetAttributeValue("modelType")) });
            dth?.Consolidate(source, node, xn.SelectNodes("descendant-or-self::property[@dataType]").Cast<XmlNode>().Select(xt => dth.GetUri(xt.GetAttributeValue("dataType"))));
            exh?.Consolidate(source, node, xn.SelectNodes("descendant-or-self::property[@defaultValue]").Cast<XmlNode>().Where(xt => xt.GetAttributeValue("defaultValue").IsFormulaUri()).Select(xt => xt.GetAttributeValue("defaultValue")));
            src.AppendChild(xn.CloneNode(true));
          }
        }
        else {
          foreach (var xn in node.SelectSingleNode("//templateViews").Cast<XmlNode>().Where(xn => lst.Contains(GetUri(xn), true) && !ContainsView(src, xn))) {
            mth?.Consolidate(source, node, new[] { mth.GetUri(xn.GetAttributeValue("modelType")) });
            dth?.Consolidate(source, node, xn.SelectNodes("descendant-or-self::property[@dataType]").Cast<XmlNode>().Select(xt => dth.GetUri(xt.GetAttributeValue("dataType"))));
            exh?.Consolidate(source, node, xn.SelectNodes("descendant-or-self::property[@defaultValue]").Cast<XmlNode>().Where(xt => xt.GetAttributeValue("defaultValue").IsFormulaUri()).Select(xt => xt.GetAttributeValue("defaultValue")));
            src.AppendChild(xn.CloneNode(true));
          }
        }
      }

      /// <summary>
      /// Collects failed items under a child of failed named like node, created when absent. Only
      /// templateViews and templates lists get their children copied, each skipping keys already
      /// there; for any other name only the container is added.
      /// </summary>
      public override void MergeFailed(XmlNode node, XmlNode failed) {
        if (failed == null || node == null || !node.HasChildNodes) {
          return;
        }
        var value = failed.AddNodeIfNotFound(node.Name, true);

        switch (String.CompareOrdinal(value.Name, "templateViews")) {
          case 0:
            foreach (XmlNode xn in node.Cast<XmlNode>().Where(xn => !ContainsView(value, xn))) {
              value.AppendChild(xn.CloneNode(true));
            }
            break;
          default:
            if (String.CompareOrdinal(value.Name, "templates") == 0) {
              foreach (XmlNode xn in node.Cast<XmlNode>().Where(xn => !ContainsItem(value, xn))) {
                value.AppendChild(xn.CloneNode(true));
              }
            }
            break;
        }
      }

      /// <summary>
      /// Templates whose key already exists in source are merged recursively; new ones are appended
      /// as clones. Views are added only when their key is missing, so an existing view is never
      /// replaced. A null node leaves source unchanged apart from nothing; a null source stops
      /// everything.
      /// </summary>
      public override void Merge(XmlNode source, XmlNode node) {
        if (source == null) {
          return;
        }
        var lst = node?.SelectSingleNode("//" + ListName);

        if (lst != null && lst.HasChildNodes) {
          var src = source.GetRootNode().AddNodeIfNotFound(ListName, true);

          foreach (XmlNode xn in lst) {
            // The key lookup is limited to direct children of the root-level list, so nested
            // templates are matched only inside MergeTemplates.
            var nl = src.SelectSingleNode("template[@" + KeyName + "='" + (xn.GetAttributeValue(KeyName)) + "']");

            if (nl != null) {
              MergeTemplates(xn, nl);
            }
            else {
              src.AppendChild(xn.CloneNode(true));
            }
          }
        }

        var tvs = node?.SelectSingleNode("//templateViews");

        if (tvs == null || !tvs.HasChildNodes) {
          return;
        }
        var vws = source.GetRootNode().AddNodeIfNotFound("templateViews");

        foreach (var xn in tvs.Cast<XmlNode>().Where(xn => vws.SelectSingleNode("templateView[@" + KeyName + "='" + (xn.GetAttributeValue(KeyName)) + "']") == null)) {
          vws.AppendChild(xn.CloneNode(true));
        }
      }

      private void MergeTemplates(XmlNode source, XmlNode destination) {
        var lstSrc = source.SelectSingleNode("templates");
        var lstDst = destination.SelectSingleNode("templates");

        // Recursion stops at any level where the source lacks a nested templates list. Where only
        // the destination lacks one, the source's list is copied in whole.
        if (lstSrc == null) {
          return;
        }
        if (lstDst == null) {
          destination.AppendChild(lstSrc.CloneNode(true));
          return;
        }
        // Only nested templates lists are combined; attributes and other content of a template
        // that already exists in destination stay as they are.
        foreach (XmlNode xn in lstSrc) {
          var nd = lstDst.SelectSingleNode("template[@" + KeyName + "='" + (xn.GetAttributeValue(KeyName)) + "']");

          if (nd != null) {
            MergeTemplates(xn, nd);
          }
          else {
            lstDst.AppendChild(xn.CloneNode(true));
          }
        }
      }

      /// <summary>
      /// Appends each view from source's templateViews whose key is absent from destination's list,
      /// creating that list when needed.
      /// </summary>
      private void MergeViews(XmlNode source, XmlNode destination) {
        if (source == null || destination == null) {
          return;
        }
        var dView = destination.AddNodeIfNotFound("templateViews");

        if (dView == null) {
          return;
        }
        foreach (var xn in source.SelectSingleNode("//templateViews").Cast<XmlNode>().Where(xn => dView.SelectSingleNode("templateView[@" + KeyName + "='" + (xn.GetAttributeValue(KeyName)) + "']") == null)) {
          dView.AppendChild(xn.CloneNode(true));
        }
      }

      #endregion

      public TemplateImportExportHandler(TypesManager manager) {
        _Manager = manager;
      }

      /// <summary>
      /// Lists the manager's template views first, each with icon 1228, then its templates with
      /// ItemIcon.
      /// </summary>
      public override IEnumerable<TransformHandler.ItemInfo> GetItems() {
        foreach (var tv in _Manager.TemplateViews) {
          yield return new TransformHandler.ItemInfo(tv.Name, tv.Uri, 1228);
        }
        foreach (var ct in _Manager.Templates.ToTemplateInfos()) {
          yield return new TransformHandler.ItemInfo(ct.Name, ct.Uri, ItemIcon);
        }
      }
    }

    private class TransformImportExportHandler : ImportExportHandler {

      private readonly TypesManager _Manager;

      #region ImportExportHandler overrides

      public override TransformFormat Format {
        get { return TransformFormat.GDMXGD21; }
      }

      public override Type Type {
        get { return typeof(Transform); }
      }

      public override ImportExportOption Options {
        // Keeps every option of the base handler and adds CreateRedistributable.
        get { return base.Options | ImportExportOption.CreateRedistributable; }
      }

      public override int ListIcon {
        get { return 1137; }
      }

      public override int ItemIcon {
        get { return 916; }
      }

      public override string ItemName {
        get { return "transformType"; }
      }

      public override string ListName {
        get { return "transformTypes"; }
      }

      public override IEnumerable<TransformHandler.ItemInfo> GetItems() {
        // One entry per transform type of the manager, all with the same icon.
        return _Manager.TransformTypes.Select(type => new TransformHandler.ItemInfo(type.Name, type.Uri, ItemIcon));
      }

      #endregion

      public TransformImportExportHandler(TypesManager manager) {
        _Manager = manager;
      }
    }

    #endregion

    #region Report classes

    private partial class TimeZoneTypeReportHandler : ReportHandler {

      #region Xml overrides

      public override Type Type {
        get { return typeof(TimeZoneType); }
      }

      #endregion

      #region Backing ReportHandler methods

      /// <summary>
      /// Besides what the base accepts, any type assignable to IEnumerable&lt;TimeZoneType&gt;
      /// qualifies, for example List&lt;TimeZoneType&gt; or TimeZoneType[].
      /// </summary>
      public override bool CanHandle(Type type) {
        return base.CanHandle(type) || typeof(IEnumerable<TimeZoneType>).IsAssignableFrom(type);
      }

      #endregion

      #region Generation methods

      protected override string RootElementName {
        get { return "TimeZoneTypes"; }
      }

      #endregion
    }

    #endregion
  }
}
