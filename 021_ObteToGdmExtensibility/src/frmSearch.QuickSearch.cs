/*
 * Builds and maintains the folder tree of the search form for the current search kind. For a quick
 * search, each folder node is created once and kept in _QuickNodes under its bit, while
 * _QuickViews, read from settings with QS_ALL as the default, holds the bits of the folders the
 * user wants. ToggleQuickViews then rebuilds the tree from those two values and the hide-empty
 * option. Group and template searches get a fixed set of folders instead. InitQuickSearch appends
 * a Search Results node last and selects the first node, and later rebuilds keep that node at the
 * bottom.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AxXtremeCommandBars;
using ObteTo.Gdm.UI;
using AxXtremeReportControl;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility
{
    internal partial class frmSearch : Form, IAppExt
    {
        private void InitQuickSearch()
        {
            // The tree is built only once; on later calls the else branch replays the current
            // selection so the AfterSelect handler runs again for the node already chosen.
            if (tvFolders.Nodes.Count == 0)
            {
                tvFolders.ImageList = ResourceManager.SmallImageList;
                tvFolders.BeginUpdate();

                switch (_SearchFor)
                {
                    case ObteTo.Gdm.API.SearchKind.QuickSearch:
                        _QuickViews = SettingsManager.GetRegValueAsInteger("Settings", "QuickSearchGroups", QS_ALL);
                        // Nodes.Add both creates each folder and returns it. The tree is cleared
                        // right after, so these nodes live only in the dictionary until
                        // ToggleQuickViews re-adds the enabled ones in a fixed order.
                        _QuickNodes = new Dictionary<int, TreeNode>()
                        { {                   QS_LOCALGRPS, tvFolders.Nodes.Add(KeyInfo.GetKey(KeyRefType.LocalGroup),    "My Groups",     "708",  "708") },
                          {                  QS_SHAREDGRPS, tvFolders.Nodes.Add(KeyInfo.GetKey(KeyRefType.SharedGroup),   "Shared Groups", "710",  "710") },
                          {                  QS_GLOBALGRPS, tvFolders.Nodes.Add(KeyInfo.GetKey(KeyRefType.GlobalGroup),   "Global Groups", "712",  "712") },
                          {                               1, tvFolders.Nodes.Add(KeyInfo.GetKey(KeyRefType.Category),      "By Category",   "1119", "1119") },
                          {                               2, tvFolders.Nodes.Add(KeyInfo.GetKey(KeyRefType.DataSupplier),  "By Supplier",   "1145", "1145") },
                          {                              16, tvFolders.Nodes.Add(KeyInfo.GetKey(KeyRefType.DataPackage),   "By Package",    "1148", "1148") },
                          {                               4, tvFolders.Nodes.Add(KeyInfo.GetKey(KeyRefType.Template),      "By Template",   "1201", "1201") },
                          {                               8, tvFolders.Nodes.Add(KeyInfo.GetKey(KeyRefType.TemplateView),  "By View",       "1227", "1227") }
                        };

                        // The formula folder is in _QuickNodes only when formulas are supported,
                        // so every later lookup of QS_FORMULAS sits behind the same check; an
                        // unguarded lookup would throw KeyNotFoundException.
                        if (API.SupportsFormulas)
                        {
                            _QuickNodes.Add(QS_FORMULAS, tvFolders.Nodes.Add(KeyInfo.GetKey(KeyRefType.Formula), "By Formula", "1489", "1489"));
                        }

                        tvFolders.Nodes.Clear();
                        // No Search Results node exists yet at this point, so ToggleQuickViews
                        // finds none to keep; it is appended after the switch.
                        ToggleQuickViews();
                        break;

                    case ObteTo.Gdm.API.SearchKind.Groups:
                        tvFolders.Nodes.Add(KeyInfo.GetKey(KeyRefType.LocalGroup), "My Groups", "708", "708");
                        TreeNode sharedsk = tvFolders.Nodes.Add(KeyInfo.GetKey(KeyRefType.SharedGroup), "Shared Groups", "710", "710");

                        // The placeholder child gives the shared folder an expand button only when
                        // shared groups exist; the other two group folders get none here.
                        if (Data.SharedGroups.Count > 0)
                        {
                            sharedsk.AddPartialNode(false);
                        }

                        tvFolders.Nodes.Add(KeyInfo.GetKey(KeyRefType.GlobalGroup), "Global Groups", "712", "712");
                        break;

                    case ObteTo.Gdm.API.SearchKind.Templates:
                        tvFolders.Nodes.Add(KeyInfo.GetKey(KeyRefType.Template), "All Templates", "1201", "1201");
                        break;
                }

                tvFolders.Nodes.Add(KeyInfo.GetKey(KeyRefType.SearchResults), "Search Results", "717", "717");

                // Nodes[0] always exists because Search Results was just added; with every quick
                // folder off, it is the node that gets selected.
                tvFolders.SelectedNode = tvFolders.Nodes[0];

                tvFolders.EndUpdate();

                // A count of two means one folder plus Search Results, as in the template search
                // or a quick search with a single visible folder; that folder is expanded right
                // away.
                if (tvFolders.Nodes.Count == 2)
                {
                    tvFolders.Nodes[0].Expand();
                }
            }
            
            else if (tvFolders.SelectedNode != null)
            {
                tvFolders_AfterSelect(this, new TreeViewEventArgs(tvFolders.SelectedNode));
            }
        }

        private void ToggleQuickView(Int32 view)
        {
            // Flips one bit: with _QuickViews at 5 (bits 1 and 4), view 4 gives 1 and view 2 gives
            // 7.
            _QuickViews = _QuickViews.HasFlag(view) ? _QuickViews & ~view : _QuickViews | view;

            // BeginUpdate and EndUpdate make the rebuild redraw once; InitQuickSearch brackets its
            // own call the same way.
            tvFolders.BeginUpdate();
            ToggleQuickViews();
            tvFolders.EndUpdate();
        }

        private void ToggleQuickViews()
        {
            // With the hide-empty option on, a folder whose source collection has no items counts
            // as off even if its bit is set; the flag decides whether the folder is shown.
            Boolean hideEmptyNodes = IdeApp.Options.HasFlag(IdeAppOption.IdeOptionHideEmptyDomainNode);
            // For example, the category folder stays off when bit 1 is set but Types.Categories is
            // empty and hide-empty is on; the formula folder also requires API.SupportsFormulas.
            Boolean qslocalgroup    = (_QuickViews.HasFlag(QS_LOCALGRPS)  &&  (!hideEmptyNodes || Data.LocalGroups.Count > 0)),
                    qssharedgroup   = (_QuickViews.HasFlag(QS_SHAREDGRPS) &&  (!hideEmptyNodes || Data.SharedGroups.Count > 0)),
                    qsglobalgroup   = (_QuickViews.HasFlag(QS_GLOBALGRPS) &&  (!hideEmptyNodes || Data.GlobalGroups.Count > 0)),
                    qscategory      = (_QuickViews.HasFlag(1)             &&  (!hideEmptyNodes || Types.Categories.Count > 0)),
                    qssupplier      = (_QuickViews.HasFlag(2)             &&  (!hideEmptyNodes || Types.DataSuppliers.Count > 0)),
                    qspackage       = (_QuickViews.HasFlag(16)            &&  (!hideEmptyNodes || Types.DataPackages.Count > 0)),
                    qstemplate      = (_QuickViews.HasFlag(4)             &&  (!hideEmptyNodes || Types.Templates.Count > 0)),
                    qstemplateview  = (_QuickViews.HasFlag(8)             &&  (!hideEmptyNodes || Types.TemplateViews.Count > 0)),
                    qsformula       = (API.SupportsFormulas  &&  _QuickViews.HasFlag(QS_FORMULAS) && (!hideEmptyNodes || Types.Formulas.Count > 0));
            // The Search Results node is taken before the clear so it can be put back last, below
            // the folders; it is null during the first build from InitQuickSearch.
            TreeNode results        = tvFolders.Nodes.FindNode(KeyInfo.GetKey(KeyRefType.SearchResults), false);

            // After this clear no folder is in the tree, so each call below re-adds a visible
            // folder with fresh children instead of keeping its old expanded contents.
            tvFolders.Nodes.Clear();

            ToggleQuickView(QS_LOCALGRPS, _QuickNodes[QS_LOCALGRPS], qslocalgroup);
            ToggleQuickView(QS_SHAREDGRPS, _QuickNodes[QS_SHAREDGRPS], qssharedgroup);
            ToggleQuickView(QS_GLOBALGRPS, _QuickNodes[QS_GLOBALGRPS], qsglobalgroup);
            ToggleQuickView(1, _QuickNodes[1], qscategory);
            ToggleQuickView(2, _QuickNodes[2], qssupplier);
            ToggleQuickView(16, _QuickNodes[16], qspackage);
            ToggleQuickView(4, _QuickNodes[4], qstemplate);
            ToggleQuickView(8, _QuickNodes[8], qstemplateview);

            if (API.SupportsFormulas)
            {
                ToggleQuickView(QS_FORMULAS, _QuickNodes[QS_FORMULAS], qsformula);
            }

            if (results != null)
            {
                tvFolders.Nodes.Add(results);
            }

            // The folder set has changed, so search navigation and the browser list are emptied on
            // every rebuild.
            ResetSearchNavigator();
            _IdeBrowser.Clear();
        }

        /// <summary>
        /// Adds or removes one folder according to children, which already combines its bit in
        /// _QuickViews with the hide-empty option; an added folder gets an expandable placeholder.
        /// </summary>
        private void ToggleQuickView(Int32 view, TreeNode node, Boolean children)
        {
            // Because ToggleQuickViews clears the tree first, this branch runs for each visible
            // folder; old children are dropped before the placeholder is added.
            if (children && !tvFolders.Nodes.Contains(node))
            {
                node.Nodes.Clear();
                tvFolders.Nodes.Add(node);
                node.AddPartialNode(false);
            }
            
            else if (!children && tvFolders.Nodes.Contains(node))
            {
                // A shown folder that is being hidden is removed and emptied, so showing it again
                // starts from a bare node.
                tvFolders.Nodes.Remove(node);
                node.Nodes.Clear();
            }
        }
    }
}
