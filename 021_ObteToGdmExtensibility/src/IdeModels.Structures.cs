/*
 * Builds the part of a WinForms tree that shows a model's structures, their dated entries and,
 * optionally, each date's versions, and keeps that part in sync. Add methods build a fresh
 * subtree. Refresh methods update an existing one in place: they find nodes by key, update text,
 * insert missing nodes at the data's index, then delete nodes whose ids are gone. With
 * CategorizeOnDates, the first _MaxOnDates dates sit directly under the structure and the rest are
 * grouped under year and month nodes, both keyed as KeyRefType.Year. Remove methods and the
 * version event handler patch single nodes found by key from ModelsNode.
 */
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
    public partial class IdeModels : Models, IAppExt
    {
        /// <summary>
        /// Fills a new structure node with its dates. With CategorizeOnDates, the first _MaxOnDates
        /// dates are listed flat and the rest are grouped by year, then month; otherwise all dates
        /// are flat. Example: with _MaxOnDates = 2 and dates 2023-03-01, 2023-02-10, 2022-12-05,
        /// 2022-12-01, you get two flat nodes, then a 2022 node holding a December node with two
        /// day nodes.
        /// </summary>
        private void AddStructureDates(TreeNode parent, Structure structure)
        {
            if (_Options.HasFlag(IdeModelOption.CategorizeOnDates))
            {
                // d is declared outside the loop so the grouping loop below continues from the
                // first date not listed flat.
                var d = 0;
                for (; d < _MaxOnDates && d < structure.StructureDates.Count; d++)
                {
                    var od = structure.StructureDates[d];
                    var odNode = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.OnDate, od.Id), od.OnDate.ToString(_OnDateFormat), "1308", "1308");
                    if (_Options.HasFlag(IdeModelOption.ShowStructureVersions))
                        AddStructureVersions(odNode, od);
                }

                // Nothing is left to group when the structure has no more than _MaxOnDates dates.
                if (d >= structure.StructureDates.Count)
                    return;

                TreeNode yearNode = null, monthNode = null;
                for (; d < structure.StructureDates.Count; d++)
                {
                    var od = structure.StructureDates[d];
                    // The current group's year is read back from the parameters in the node's key.
                    // A new year node starts whenever the year differs from the previous date's,
                    // so dates of one year share a node only while they are adjacent in the list.
                    if (yearNode == null || new KeyInfo(yearNode.Name).GetParameterAsInteger("Year") != od.OnDate.Year)
                        yearNode = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.Year, structure.Id, null, $"Year={od.OnDate.Year}"), od.OnDate.ToString("yyyy"), "1307", "1307");
                    // Month nodes reuse KeyRefType.Year but carry both Year and Month in their
                    // key. Both are compared, so the same month in a different year opens a new
                    // node.
                    if (monthNode == null || new KeyInfo(monthNode.Name).GetParameterAsInteger("Year") != od.OnDate.Year || new KeyInfo(monthNode.Name).GetParameterAsInteger("Month") != od.OnDate.Month)
                        monthNode = yearNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.Year, structure.Id, null, $"Year={od.OnDate.Year}&Month={od.OnDate.Month}"), od.OnDate.ToString("MMMM"), "1307", "1307");
                    var dayNode = monthNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.OnDate, od.Id), od.OnDate.ToString(_OnDayFormat), "1308", "1308");
                    if (_Options.HasFlag(IdeModelOption.ShowStructureVersions))
                        AddStructureVersions(dayNode, od);
                }
                // Skips the flat listing below, which is only for the uncategorized layout.
                return;
            }
            foreach (var structureDate in structure.StructureDates)
            {
                var odNode = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.OnDate, structureDate.Id), structureDate.OnDate.ToString(_OnDateFormat), "1308", "1308");
                if (_Options.HasFlag(IdeModelOption.ShowStructureVersions))
                    AddStructureVersions(odNode, structureDate);
            }
        }
        private void AddStructureVersions(TreeNode parent, StructureDate structureDate)
        {
            // A version is marked as default when its name equals the date's DefaultVersion,
            // ignoring case.
            foreach (var version in structureDate.Versions)
                SetVersionStatus(parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.Version, version.Id), version.Name), version, string.Compare(version.Name, structureDate.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public void RemoveStructureDate(int id) => RemoveStructureDates(new[] { id });
        /// <summary>
        /// The input is materialized once, and an empty set returns at once. Each date node is
        /// searched for from ModelsNode, and ids with no node are skipped.
        /// </summary>
        public void RemoveStructureDates(IEnumerable<int> ids)
        {
            var _ids = ids.AsArray();
            if (_ids.Length == 0)
                return;

            foreach (var id in _ids)
            {
                var node = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.OnDate, id), true);
                if (node != null)
                {
                    var parent = node.Parent;
                    node.Remove();
                    // In the grouped layout a date sits under a month node, which sits under a
                    // year node, both of type Year. Each is removed only when this removal leaves
                    // it without children, so a year that still holds other months stays.
                    if (parent != null && KeyInfo.GetRefType(parent.Name) == KeyRefType.Year && parent.Nodes.Count == 0)
                    {
                        var parent2 = parent.Parent;
                        parent.Remove();
                        if (parent2 != null && KeyInfo.GetRefType(parent2.Name) == KeyRefType.Year && parent2.Nodes.Count == 0)
                            parent2.Remove();
                    }
                }
            }
        }
        public void RemoveStructure(int id) => RemoveStructures(new[] { id });
        /// <summary>
        /// Structure nodes are keyed as KeyRefType.Profile, so that key is used to find and remove
        /// them.
        /// </summary>
        public void RemoveStructures(IEnumerable<int> ids)
        {
            var _ids = ids.AsArray();
            if (_ids.Length == 0)
                return;

            foreach (var id in _ids)
                ModelsNode.RemoveNode(KeyInfo.GetKey(KeyRefType.Profile, id), true);
        }

        /// <summary>
        /// Each structure's node is found by key or appended, and its display name, default marking
        /// and dates are refreshed. Afterwards, Profile nodes whose id is not contained in
        /// model.Structures are deleted.
        /// </summary>
        private void RefreshStructures(TreeNode parent, Model model, TemplateProperties properties)
        {
            foreach (var structure in model.Structures)
            {
                var key = KeyInfo.GetKey(KeyRefType.Profile, structure.Id);
                var node = parent.FindNode(key, false);
                if (node == null)
                    node = parent.Nodes.Add(key, properties.GetDisplayName(structure.Name, structure.DataTypeId, false), "1305", "1305");
                else
                    node.Text = properties.GetDisplayName(structure.Name, structure.DataTypeId, false);
                // The structure is flagged as the model's default when its name matches
                // DefaultProfile, ignoring case.
                SetProfileStatus(node, structure, string.Compare(structure.Name, model.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);
                RefreshStructureDates(node, structure);
            }

            foreach (var node in parent.FindNodes(KeyRefType.Profile, false).Where(tn => !model.Structures.Contains(KeyInfo.GetId(tn.Name))))
                node.Remove();
        }
        /// <summary>
        /// Existing nodes are updated, not rebuilt, so they keep their tree state. New nodes are
        /// inserted at the index the data gives, while existing ones keep their position and only
        /// get new text.
        /// </summary>
        private void RefreshStructureDates(TreeNode parent, Structure structure)
        {
            if (_Options.HasFlag(IdeModelOption.CategorizeOnDates))
            {
                // Collects the ids of the flat dates, so that flat date nodes beyond the first
                // _MaxOnDates, or no longer present, are removed below.
                var added = new HashSet<int>();
                var d = 0;
                for (; d < _MaxOnDates && d < structure.StructureDates.Count; d++)
                {
                    var od = structure.StructureDates[d];
                    var key = KeyInfo.GetKey(KeyRefType.OnDate, od.Id);
                    var node = parent.FindNode(key, false);
                    if (node == null)
                        node = parent.Nodes.Insert(d, key, od.OnDate.ToString(_OnDateFormat), "1308", "1308");
                    else
                        node.Text = od.OnDate.ToString(_OnDateFormat);
                    if (_Options.HasFlag(IdeModelOption.ShowStructureVersions))
                        RefreshStructureVersions(node, od);
                    added.Add(od.Id);
                }
                foreach (var node in parent.FindNodes(KeyRefType.OnDate, false).Where(tn => !added.Contains(KeyInfo.GetId(tn.Name))))
                    node.Remove();

                // Dates past _MaxOnDates are grouped. Otherwise any year groups left from an
                // earlier refresh are dropped.
                if (d < structure.StructureDates.Count)
                {
                    // Keys are tracked instead of ids because year and month nodes have no id of
                    // their own. The sets hold the names kept in this pass, in the current year,
                    // and in the current month.
                    var addedYears = new HashSet<string>();
                    var addedMonths = new HashSet<string>();
                    TreeNode yearNode = null, monthNode = null;
                    // eYear and eMonth hold the year and month being filled, with zero meaning
                    // none yet, so the first grouped date always opens a year and a month. dMonth
                    // and dDate are insert positions inside the current year and month, and nPos
                    // places year nodes after the _MaxOnDates flat nodes.
                    var eYear = 0;
                    var eMonth = 0;
                    var dMonth = 0;
                    var dDate = 0;
                    var addedOnDates = new HashSet<string>();
                    var nPos = _MaxOnDates;
                    while (d < structure.StructureDates.Count)
                    {
                        var od = structure.StructureDates[d];
                        if (eYear != od.OnDate.Year)
                        {
                            // On a year change, months of the previous year not seen in this pass
                            // are removed. monthNode is cleared if it was among them, so the month
                            // step does not prune a node that is already detached.
                            if (yearNode != null)
                                foreach (var node in yearNode.FindNodes(KeyRefType.Year, false).Where(tn => !addedMonths.Contains(tn.Name)))
                                {
                                    if (node == monthNode)
                                        monthNode = null;
                                    node.Remove();
                                }

                            var key = KeyInfo.GetKey(KeyRefType.Year, structure.Id, null, $"Year={od.OnDate.Year}");
                            yearNode = parent.FindNode(key, false);
                            if (yearNode == null)
                                yearNode = parent.Nodes.Insert(nPos, key, od.OnDate.ToString("yyyy"), "1307", "1307");
                            eYear = od.OnDate.Year;
                            // Resetting eMonth forces the month step for the first date of each
                            // new year, even when its month number equals the last one.
                            eMonth = 0;
                            dMonth = 0;
                            addedMonths.Clear();
                            nPos++;
                            addedYears.Add(key);
                        }
                        if (eMonth != od.OnDate.Month)
                        {
                            // Before moving to a new month, day nodes of the previous month that
                            // were not revisited are removed.
                            if (monthNode != null)
                                foreach (var node in monthNode.FindNodes(KeyRefType.OnDate, false).Where(tn => !addedOnDates.Contains(tn.Name)))
                                    node.Remove();

                            var key = KeyInfo.GetKey(KeyRefType.Year, structure.Id, null, $"Year={od.OnDate.Year}&Month={od.OnDate.Month}");
                            monthNode = yearNode.FindNode(key, false);
                            if (monthNode == null)
                                monthNode = yearNode.Nodes.Insert(dMonth, key, od.OnDate.ToString("MMMM"), "1307", "1307");
                            eMonth = od.OnDate.Month;
                            dDate = 0;
                            addedOnDates.Clear();
                            dMonth++;
                            addedMonths.Add(key);
                        }
                        var dayKey = KeyInfo.GetKey(KeyRefType.OnDate, od.Id);
                        var dayNode = monthNode.FindNode(dayKey, false);
                        if (dayNode == null)
                            dayNode = monthNode.Nodes.Insert(dDate, dayKey, od.OnDate.ToString(_OnDayFormat), "1308", "1308");
                        else
                            dayNode.Text = od.OnDate.ToString(_OnDayFormat);
                        if (_Options.HasFlag(IdeModelOption.ShowStructureVersions))
                            RefreshStructureVersions(dayNode, od);
                        dDate++;
                        d++;
                        addedOnDates.Add(dayKey);
                    }
                    // Inside the loop, pruning happens only when a year or month is left. Here the
                    // last year and month are pruned, then any year group that was not visited at
                    // all.
                    if (yearNode != null)
                        foreach (var node in yearNode.FindNodes(KeyRefType.Year, false).Where(tn => !addedMonths.Contains(tn.Name)))
                        {
                            if (node == monthNode)
                                monthNode = null;
                            node.Remove();
                        }
                    if (monthNode != null)
                        foreach (var node in monthNode.FindNodes(KeyRefType.OnDate, false).Where(tn => !addedOnDates.Contains(tn.Name)))
                            node.Remove();
                    foreach (var node in parent.FindNodes(KeyRefType.Year, false).Where(tn => !addedYears.Contains(tn.Name)))
                        node.Remove();
                }
                else
                {
                    foreach (var node in parent.FindNodes(KeyRefType.Year, false))
                        node.Remove();
                }
            }
            else
            {
                // In the flat layout each date is placed at its index, and date nodes whose id is
                // no longer among the structure's dates are removed. Every year group is also
                // dropped, since those can only remain from the categorized layout.
                var pos = 0;
                foreach (var od in structure.StructureDates)
                {
                    var key = KeyInfo.GetKey(KeyRefType.OnDate, od.Id);
                    var node = parent.FindNode(key, false);
                    if (node == null)
                        node = parent.Nodes.Insert(pos, key, od.OnDate.ToString(_OnDateFormat), "1308", "1308");
                    else
                        node.Text = od.OnDate.ToString(_OnDateFormat);
                    if (_Options.HasFlag(IdeModelOption.ShowStructureVersions))
                        RefreshStructureVersions(node, od);
                    pos++;
                }

                foreach (var node in parent.FindNodes(KeyRefType.OnDate, false).Where(tn => !structure.StructureDates.Contains(KeyInfo.GetId(tn.Name))))
                    node.Remove();

                foreach (var node in parent.FindNodes(KeyRefType.Year, false))
                    node.Remove();
            }
        }
        /// <summary>
        /// Follows the same reconcile pattern for versions: find the node or insert it at the
        /// version's index, refresh its name and default flag, then delete Version nodes whose id
        /// is no longer among the date's versions.
        /// </summary>
        private void RefreshStructureVersions(TreeNode parent, StructureDate structureDate)
        {
            for (var p = 0; p < structureDate.Versions.Count; p++)
            {
                var version = structureDate.Versions[p];
                var key = KeyInfo.GetKey(KeyRefType.Version, version.Id);
                var node = parent.FindNode(key, false);
                if (node == null)
                    node = parent.Nodes.Insert(p, key, version.Name);
                else
                    node.Text = version.Name;
                SetVersionStatus(node, version, string.Compare(version.Name, structureDate.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
            }
            foreach (var node in parent.FindNodes(KeyRefType.Version, false).Where(tn => !structureDate.Versions.Contains(KeyInfo.GetId(tn.Name))))
                node.Remove();
        }

        /// <summary>
        /// Handles a version being created, synchronized or deleted, but only when versions are
        /// shown and the event item is a StructureVersion. Any exception is discarded, so a failed
        /// tree update does not reach the code raising the event.
        /// </summary>
        private void Data_OnStructureVersion(object sender, ExecutionEventArgs e)
        {
            if (!_Options.HasFlag(IdeModelOption.ShowStructureVersions) || !(e.Item is StructureVersion version))
                return;

            try
            {
                switch (e.Method)
                {
                    case ExecutionMethod.Created:
                        var dateNode = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.OnDate, version.StructureDateId), true);
                        var ownerDate = FindStructureDate(version.StructureDateId);
                        if (dateNode != null && ownerDate != null)
                        {
                            // The existing siblings' default flags are recomputed alongside adding
                            // the new version. An id that FindStructureVersion cannot resolve
                            // falls back to an empty StructureVersion.
                            foreach (var versionNode in dateNode.FindNodes(KeyRefType.Version, false))
                            {
                                var v = FindStructureVersion(KeyInfo.GetId(versionNode.Name)) ?? new StructureVersion();
                                SetVersionStatus(versionNode, v, string.Compare(v.Name, ownerDate.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
                            }
                            SetVersionStatus(dateNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.Version, version.Id), version.Name), version, string.Compare(version.Name, ownerDate.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
                        }
                        break;
                    // Every version under the same date node is re-evaluated, not just this one,
                    // because a rename can change which name matches DefaultVersion.
                    case ExecutionMethod.Synchronize:
                        var node = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Version, version.Id), true);
                        var structureDate = FindStructureDate(version.StructureDateId);
                        if (node != null && structureDate != null)
                        {
                            node.Text = version.Name;
                            foreach (var versionNode in node.Parent.FindNodes(KeyRefType.Version, false))
                            {
                                var v = FindStructureVersion(KeyInfo.GetId(versionNode.Name)) ?? new StructureVersion();
                                SetVersionStatus(versionNode, v, string.Compare(v.Name, structureDate.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
                            }
                        }
                        break;
                    case ExecutionMethod.Deleted:
                        // The null-conditional turns deleting a version that has no node into a
                        // no-op.
                        ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Version, version.Id), true)?.Remove();
                        break;
                }
            }
            catch { }
        }
    }
}
