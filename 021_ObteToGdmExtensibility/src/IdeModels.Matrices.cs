/*
 * Keeps a WinForms tree branch in step with the matrix part of the model: matrices, their
 * on-dates, the versions on each date, and their tenors with tenor versions. Each refresh method
 * follows the same reconcile pattern: look up a child by the key built with KeyInfo.GetKey, update
 * its text or create it, recurse into it, then remove children of that key kind whose id is gone
 * from the source collection. Node names double as keys, so KeyInfo.GetId and KeyInfo.GetRefType
 * read the id and kind back out of a node for matching and cleanup. The _Options flags choose
 * whether dates are grouped into year and month nodes and whether versions are shown. The event
 * handler patches tenor-version nodes in place rather than rebuilding the branch.
 */
namespace ObteTo.Gdm.Extensibility
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using ObteTo.Gdm;
    using ObteTo.Gdm.Core;
    using ObteTo.Gdm.API;
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Resources;

    public partial class IdeModels : Models, IAppExt
    {
        #region Private: MatrixTenorVersion

        /// <summary>
        /// Appends one node per version without looking for an existing one; the version whose name
        /// matches the tenor's DefaultVersion, ignoring case, is flagged as the default through
        /// SetVersionStatus.
        /// </summary>
        private void AddMatrixTenorVersions(TreeNode parent, MatrixTenor tenor)
        {
            foreach (var version in tenor.Versions)
                SetVersionStatus(parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.MatrixTenorVersion, version.Id), version.Name), version, string.Compare(version.Name, tenor.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
        }

        #endregion

        #region Private: Matrix

        public void RemoveMatrixDate(int id) => RemoveMatrixDates(new[] { id });

        /// <summary>
        /// Each date node is searched for across the whole ModelsNode tree, so the caller need not
        /// know whether the date sits flat under its matrix or inside a year and month group.
        /// </summary>
        public void RemoveMatrixDates(IEnumerable<int> ids)
        {
            var items = ids.AsArray();
            if (items.Length == 0) return; /* Nothing to remove */
            foreach (var item in items)
            {
                var node = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.MatrixDate, item), true);
                if (node == null) continue;
                var parent = node.Parent;
                node.Remove();
                // Year and month group nodes share the MatrixYear kind. Removing the last day of a
                // month empties the month node, which is then removed, and if that leaves its year
                // node empty the year goes too. Example: deleting the only date in March 2024,
                // when March is the sole month of 2024, removes the day, the March node and the
                // 2024 node.
                if (parent != null && KeyInfo.GetRefType(parent.Name) == KeyRefType.MatrixYear && parent.Nodes.Count == 0)
                {
                    var grandparent = parent.Parent;
                    parent.Remove();
                    if (grandparent != null && KeyInfo.GetRefType(grandparent.Name) == KeyRefType.MatrixYear && grandparent.Nodes.Count == 0)
                        grandparent.Remove();
                }
            }
        }

        public void RemoveMatrix(int id) => RemoveMatrices(new[] { id });

        /// <summary>
        /// Matrix nodes are looked up recursively from ModelsNode; removing one takes its whole
        /// subtree of dates, versions and tenors with it.
        /// </summary>
        public void RemoveMatrices(IEnumerable<int> ids)
        {
            var items = ids.AsArray();
            if (items.Length == 0) return; /* Nothing to remove */
            foreach (var item in items)
                ModelsNode.RemoveNode(KeyInfo.GetKey(KeyRefType.Matrix, item), true);
        }

        /// <summary>
        /// Existing matrix nodes keep their node object and only get new text, so their children
        /// stay in place; matrices without a node are appended.
        /// </summary>
        private void RefreshMatrices(TreeNode parent, Model model, TemplateProperties properties)
        {
            foreach (var matrix in model.Matrices)
            {
                var key = KeyInfo.GetKey(KeyRefType.Matrix, matrix.Id);
                var node = parent.FindNode(key, false);
                if (node == null)
                    node = parent.Nodes.Add(key, properties.GetDisplayName(matrix.Name, matrix.DataTypeId, false), "1251", "1251");
                else
                    node.Text = properties.GetDisplayName(matrix.Name, matrix.DataTypeId, false);
                // The matrix whose name equals model.DefaultProfile, ignoring case, is marked
                // through SetProfileStatus.
                SetProfileStatus(node, matrix, string.Compare(matrix.Name, model.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);
                RefreshMatrixDates(node, matrix);
                // Tenor nodes are refreshed only when VersionInfo reports at least 4.4.4;
                // otherwise any tenor nodes are left as they are.
                if (VersionInfo.IsGreaterThanEqualTo("4.4.4"))
                    RefreshMatrixTenors(node, matrix);
            }
            // Runs after the loop so matrices deleted from the model lose their nodes; only direct
            // children of the matrix kind are checked.
            foreach (var node in parent.FindNodes(KeyRefType.Matrix, false).Where(tn => !model.Matrices.Contains(KeyInfo.GetId(tn.Name))))
                node.Remove();
        }

        /// <summary>
        /// With CategorizeOnDates the first _MaxOnDates dates are listed flat under the matrix and
        /// the rest are grouped into year, then month, then day nodes; without it every date is
        /// flat. Either way, nodes of the other layout are removed, so switching the option leaves
        /// none of the old layout behind.
        /// </summary>
        private void RefreshMatrixDates(TreeNode parent, Matrix matrix)
        {
            if (_Options.HasFlag(IdeModelOption.CategorizeOnDates))
            {
                var processed = new HashSet<int>();
                int dindex = 0;
                // Flat dates are inserted at their list position dindex, so the first children
                // follow the order of matrix.MatrixDates.
                for (; dindex < _MaxOnDates && dindex < matrix.MatrixDates.Count; dindex++)
                {
                    var md = matrix.MatrixDates[dindex];
                    var dkey = KeyInfo.GetKey(KeyRefType.MatrixDate, md.Id);
                    var dnode = parent.FindNode(dkey, false);
                    if (dnode == null)
                        dnode = parent.Nodes.Insert(dindex, dkey, md.OnDate.ToString(_OnDateFormat), "1254", "1254");
                    else
                        dnode.Text = md.OnDate.ToString(_OnDateFormat);
                    if (_Options.HasFlag(IdeModelOption.ShowMatrixVersions))
                        RefreshMatrixVersions(dnode, md);
                    processed.Add(md.Id);
                }
                // A date that was shown flat but now falls past _MaxOnDates is not in processed
                // and loses its flat node here; it is recreated under its month below.
                foreach (var node in parent.FindNodes(KeyRefType.MatrixDate, false).Where(tn => !processed.Contains(KeyInfo.GetId(tn.Name))))
                    node.Remove();
                // Entered only when more dates remain than the flat limit. Example: with
                // _MaxOnDates of 3 and 10 dates, dates 0 to 2 are flat and dates 3 to 9 go into
                // groups.
                if (dindex < matrix.MatrixDates.Count)
                {
                    // Year keys live for the whole pass, month keys for one year and day keys for
                    // one month; each set is cleared when its group starts, so leaving a group can
                    // find children that were not seen.
                    var validYearKeys = new HashSet<string>();
                    var validMonthKeys = new HashSet<string>();
                    TreeNode yearNode = null;
                    TreeNode monthNode = null;
                    int curYear = 0;
                    int curMonth = 0;
                    int yindex = 0;
                    int mindex = 0;
                    var curValidDayKeys = new HashSet<string>();
                    // Year nodes go after the flat dates, starting at index _MaxOnDates and moving
                    // one step per new year.
                    int nextIndex = _MaxOnDates;
                    while (dindex < matrix.MatrixDates.Count)
                    {
                        var md = matrix.MatrixDates[dindex];
                        string key;
                        // A new year group starts whenever the year differs from the previous
                        // date's year, so grouping follows the list order.
                        if (curYear != md.OnDate.Year)
                        {
                            if (yearNode != null)
                            {
                                // Months under the finished year that were not seen in this pass
                                // are dropped; monthNode is cleared if it is one of them so the
                                // day cleanup does not touch a removed node.
                                foreach (var node in yearNode.FindNodes(KeyRefType.MatrixYear, false).Where(tn => !validMonthKeys.Contains(tn.Name)))
                                {
                                    if (node == monthNode)
                                        monthNode = null;
                                    node.Remove();
                                }
                            }
                            // Year and month group nodes both use the MatrixYear kind with the
                            // matrix id; only the extra text ("Year=..." or "Year=...&Month=...")
                            // tells them apart.
                            key = KeyInfo.GetKey(KeyRefType.MatrixYear, matrix.Id, null, $"Year={md.OnDate.Year}");
                            var ynode = parent.FindNode(key, false);
                            if (ynode == null)
                                ynode = parent.Nodes.Insert(nextIndex, key, md.OnDate.ToString("yyyy"), "1253", "1253");
                            yearNode = ynode;
                            // Resetting curMonth to 0 forces a new month node for the first date
                            // of each year even when its month number equals the last one.
                            // Example: 2023-12-05 then 2024-12-01 both have month 12, yet December
                            // 2024 gets its own node under 2024.
                            curMonth = 0;
                            yindex = 0;
                            validMonthKeys.Clear();
                            nextIndex++;
                            curYear = md.OnDate.Year;
                            validYearKeys.Add(key);
                        }
                        if (curMonth != md.OnDate.Month)
                        {
                            if (monthNode != null)
                            {
                                // Days under the finished month that were not reached in this pass
                                // are removed.
                                foreach (var node in monthNode.FindNodes(KeyRefType.MatrixDate, false).Where(tn => !curValidDayKeys.Contains(tn.Name)))
                                    node.Remove();
                            }
                            key = KeyInfo.GetKey(KeyRefType.MatrixYear, matrix.Id, null, $"Year={md.OnDate.Year}&Month={md.OnDate.Month}");
                            var mnode = yearNode.FindNode(key, false);
                            if (mnode == null)
                                mnode = yearNode.Nodes.Insert(yindex, key, md.OnDate.ToString("MMMM"), "1253", "1253");
                            monthNode = mnode;
                            mindex = 0;
                            curValidDayKeys.Clear();
                            yindex++;
                            curMonth = md.OnDate.Month;
                            validMonthKeys.Add(key);
                        }
                        key = KeyInfo.GetKey(KeyRefType.MatrixDate, md.Id);
                        {
                            // Day nodes are looked up only inside the current month, so a date
                            // that moved to another month gets a new node and its old one falls to
                            // the day cleanup.
                            var mdayNode = monthNode.FindNode(key, false);
                            if (mdayNode == null)
                                mdayNode = monthNode.Nodes.Insert(mindex, key, md.OnDate.ToString(_OnDayFormat), "1254", "1254");
                            else
                                mdayNode.Text = md.OnDate.ToString(_OnDayFormat);
                            if (_Options.HasFlag(IdeModelOption.ShowMatrixVersions))
                                RefreshMatrixVersions(mdayNode, md);
                            mindex++;
                            dindex++;
                            curValidDayKeys.Add(key);
                            continue;
                        }
                    }
                    // The last year and month never meet a following change, so their stale months
                    // and days are removed here after the loop.
                    if (yearNode != null)
                    {
                        foreach (var node in yearNode.FindNodes(KeyRefType.MatrixYear, false).Where(tn => !validMonthKeys.Contains(tn.Name)))
                        {
                            if (node == monthNode)
                                monthNode = null;
                            node.Remove();
                        }
                    }
                    if (monthNode != null)
                    {
                        foreach (var node in monthNode.FindNodes(KeyRefType.MatrixDate, false).Where(tn => !curValidDayKeys.Contains(tn.Name)))
                            node.Remove();
                    }
                    // Top-level year groups with no date past the flat limit in this pass are
                    // removed last.
                    foreach (var node in parent.FindNodes(KeyRefType.MatrixYear, false).Where(tn => !validYearKeys.Contains(tn.Name)))
                    {
                        node.Remove();
                    }
                }
                else
                {
                    // All dates fit in the flat section, so any year and month groups left from an
                    // earlier pass are dropped.
                    foreach (var node in parent.FindNodes(KeyRefType.MatrixYear, false))
                    {
                        node.Remove();
                    }

                    return;
                }
            }
            else
            {
                int dindex = 0;
                foreach (var item in matrix.MatrixDates)
                {
                    var dkey = KeyInfo.GetKey(KeyRefType.MatrixDate, item.Id);
                    var dnode = parent.FindNode(dkey, false);
                    if (dnode == null)
                        dnode = parent.Nodes.Insert(dindex, dkey, item.OnDate.ToString(_OnDateFormat), "1254", "1254");
                    else
                        dnode.Text = item.OnDate.ToString(_OnDateFormat);
                    if (_Options.HasFlag(IdeModelOption.ShowMatrixVersions))
                        RefreshMatrixVersions(dnode, item);
                    dindex++;
                }
                foreach (var node in parent.FindNodes(KeyRefType.MatrixDate, false).Where(tn => !matrix.MatrixDates.Contains(KeyInfo.GetId(tn.Name))))
                    node.Remove();
                // Every date is flat in this mode, so year and month groups are removed.
                foreach (var node in parent.FindNodes(KeyRefType.MatrixYear, false))
                {
                    node.Remove();
                }
            }
        }

        /// <summary>
        /// Versions are inserted at their list index, keeping tree order equal to
        /// matrixDate.Versions; the version named like matrixDate.DefaultVersion, ignoring case,
        /// gets the default status.
        /// </summary>
        private void RefreshMatrixVersions(TreeNode parent, MatrixDate matrixDate)
        {
            for (int index = 0; index < matrixDate.Versions.Count; index++)
            {
                var mdv = matrixDate.Versions[index];
                var key = KeyInfo.GetKey(KeyRefType.MatrixVersion, mdv.Id);
                var node = parent.FindNode(key, false);
                if (node == null)
                    node = parent.Nodes.Insert(index, key, mdv.Name);
                else
                    node.Text = mdv.Name;
                SetVersionStatus(node, mdv, string.Compare(mdv.Name, matrixDate.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
            }
            foreach (var node in parent.FindNodes(KeyRefType.MatrixVersion, false).Where(tn => !matrixDate.Versions.Contains(KeyInfo.GetId(tn.Name))))
                node.Remove();
        }

        private void RefreshMatrixTenors(TreeNode parent, Matrix matrix)
        {
            // The tenor category node is not created here; if it is absent the matrix's tenors are
            // not shown.
            var tenorsNode = parent.FindNode(KeyInfo.GetKey(KeyRefType.MatrixTenorCategory, matrix.Id), false);
            if (tenorsNode == null) return; /* Can't add since it's required to exist */
            // Date and year nodes are inserted at computed indexes, so keeping the category node
            // at the end keeps it after all of them.
            if (tenorsNode.NextNode != null)
            {
                /* Ensure this is in the last position! */
                tenorsNode.Remove();
                parent.Nodes.Add(tenorsNode);
            }
            // Tenor nodes are appended, not inserted by index, so new tenors go after existing
            // ones whatever their position in matrix.Tenors.
            foreach (var item in matrix.Tenors)
            {
                var key = KeyInfo.GetKey(KeyRefType.MatrixTenor, item.Id);
                var node = tenorsNode.FindNode(key, false);
                if (node == null)
                    node = tenorsNode.Nodes.Add(key, item.Name, "1298", "1298");
                else
                    node.Text = item.Name;
                if (_Options.HasFlag(IdeModelOption.ShowMatrixTenorVersions))
                    RefreshMatrixTenorVersions(node, item);
            }
            foreach (var node in tenorsNode.FindNodes(KeyRefType.MatrixTenor, false).Where(tn => !matrix.Tenors.Contains(KeyInfo.GetId(tn.Name))))
                node.Remove();
        }
        private void RefreshMatrixTenorVersions(TreeNode parent, MatrixTenor tenor)
        {
            // The flag is checked here as well, so calling this with the option off leaves the
            // nodes untouched.
            if (!_Options.HasFlag(IdeModelOption.ShowMatrixTenorVersions)) return;
            for (int index = 0; index < tenor.Versions.Count; index++)
            {
                var mtv = tenor.Versions[index];
                var key = KeyInfo.GetKey(KeyRefType.MatrixTenorVersion, mtv.Id);
                var node = parent.FindNode(key, false);
                if (node == null)
                    node = parent.Nodes.Insert(index, key, mtv.Name);
                else
                    node.Text = mtv.Name;
                SetVersionStatus(node, mtv, string.Compare(mtv.Name, tenor.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
            }
            foreach (var node in parent.FindNodes(KeyRefType.MatrixTenorVersion, false).Where(tn => !tenor.Versions.Contains(KeyInfo.GetId(tn.Name))))
                node.Remove();
        }

        #endregion

        #region Events

        /// <summary>
        /// Patches only the affected tenor node for a tenor-version event; the event is ignored
        /// while ShowMatrixTenorVersions is off or when the item is not a MatrixTenorVersion.
        /// </summary>
        private void Data_OnMatrixTenorVersion(object sender, ExecutionEventArgs e)
        {
            if (!_Options.HasFlag(IdeModelOption.ShowMatrixTenorVersions)) return;
            if (!(e.Item is MatrixTenorVersion mtv)) return;
            // Any exception while patching the tree is swallowed, so the tree stays as far as it
            // got and the event sender never sees the failure.
            try
            {
                switch (e.Method)
                {
                    case ExecutionMethod.Created:
                        {
                            // The node found here is the tenor node itself, looked up recursively
                            // by the version's TenorId.
                            var tenorsNode = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.MatrixTenor, mtv.TenorId), true);
                            var tenor = FindMatrixTenor(mtv.TenorId);
                            if (tenorsNode != null && tenor != null)
                            {
                                // Existing sibling statuses are recomputed against the tenor's
                                // current DefaultVersion; a version that FindMatrixTenorVersion
                                // does not find is checked through an empty MatrixTenorVersion.
                                foreach (var node in tenorsNode.FindNodes(KeyRefType.MatrixTenorVersion, false))
                                {
                                    var mtv2 = FindMatrixTenorVersion(KeyInfo.GetId(node.Name)) ?? new MatrixTenorVersion();
                                    SetVersionStatus(node, mtv2, string.Compare(mtv2.Name, tenor.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
                                }
                                // The new version node is appended, so it follows the existing
                                // versions.
                                var mtvNode = tenorsNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.MatrixTenorVersion, mtv.Id), mtv.Name);
                                SetVersionStatus(mtvNode, mtv, string.Compare(mtv.Name, tenor.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
                            }
                            break;
                        }
                    case ExecutionMethod.Updated:
                        {
                            var mtvNode = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.MatrixTenorVersion, mtv.Id), true);
                            var tenor = FindMatrixTenor(mtv.TenorId);
                            if (mtvNode != null && tenor != null)
                            {
                                mtvNode.Text = mtv.Name;
                                // This searches the children of the tenor node, so the status of
                                // this version and of the other versions of the tenor is
                                // recomputed here.
                                foreach (var node in mtvNode.Parent.FindNodes(KeyRefType.MatrixTenorVersion, false))
                                {
                                    var mtv2 = FindMatrixTenorVersion(KeyInfo.GetId(node.Name)) ?? new MatrixTenorVersion();
                                    SetVersionStatus(node, mtv2, string.Compare(mtv2.Name, tenor.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
                                }
                            }
                            break;
                        }
                    case ExecutionMethod.Deleted:
                        // Only the version node itself is removed; sibling statuses are not
                        // recomputed.
                        var versionNode = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.MatrixTenorVersion, mtv.Id), true);
                        versionNode?.Remove();
                        break;
                }
            }
            catch
            {
                /* ignored */
            }
        }

        #endregion
    }
}
