/*
 * Drives the wizard's work: it builds the page sequence for the chosen mode, checks each page, and
 * runs the export, import or reset through SettingsManager. IsModeSet cuts _Steps back to the mode
 * page and appends two mode-specific steps whose Next and Previous delegates are the validators
 * and actions below. Each mode points _SelViewInfo at its own ViewInfo, so checked keys, the
 * selected node and the backup choice are kept separately per mode. The shared tree tvFolders is
 * reconfigured only when its Tag shows that another mode used it last. The final step's Next runs
 * the operation and, only on success, invokes _Callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Settings
{
    partial class frmImpExpWiz
    {
        /// <summary>
        /// Next handler of the export options page, which is the last export step. The settings
        /// page comes first in export mode, so IsSettingsSet has already filled CheckedKeys.
        /// Returning false keeps the wizard on the page.
        /// </summary>
        private bool ExportSettings()
        {
            if (IsOptionsSet()
                && SettingsManager.Export(txtExport.Text, _ExportViewInfo.CheckedKeys!, TriState.False))
            {
                _Callback?.Invoke(this, new DialogActionEventArgs(DialogAction.ScreenExport, _ExportViewInfo.CheckedKeys));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Next handler of the import settings page. The &amp;&amp; chain short-circuits: no
        /// checked nodes, or a failed backup of every visible key to txtBackup, stops the import.
        /// The source is the selected previous-version acronym from cmbVersions or the txtImport
        /// path.
        /// </summary>
        private bool ImportSettings()
        {
            if (IsSettingsSet()
                && (!rdYesSave.Checked
                    || SettingsManager.Export(txtBackup.Text, _AllKeys!, TriState.Default))
                && SettingsManager.Import(rdImportVersion.Checked
                        ? cmbVersions.GetSelData<string>(null!)
                        : txtImport.Text,
                    _ImportViewInfo.CheckedKeys!, TriState.False))
            {
                _Callback?.Invoke(this, new DialogActionEventArgs(DialogAction.ScreenImport, _ImportViewInfo.CheckedKeys));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Uses the same backup gate as import, then resets only the checked keys. Save runs after
        /// Reset so the cleared values are the ones persisted.
        /// </summary>
        private bool ResetSettings()
        {
            if (IsSettingsSet()
                && (!rdYesSave.Checked
                    || SettingsManager.Export(txtBackup.Text, _AllKeys!, TriState.Default)))
            {
                SettingsManager.Reset(_ResetViewInfo.CheckedKeys!);
                SettingsManager.Save();

                // If 'Reset Usage Data' in use...
                if (_ResetViewInfo.CheckedKeys!.IndexOf("543") > -1)
                    SettingsManager.ResetStateInfo();

                // Successful...
                TaskDialog.Show("Reset Settings", ResModule.LoadResString(234),
                    TaskDialogIcon.ShieldSuccessGreenBar);

                _Callback?.Invoke(this, new DialogActionEventArgs(DialogAction.ResetSettings, _ResetViewInfo.CheckedKeys));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Requires at least one checked node anywhere in the tree. It stores their Name values,
        /// which are the setting keys, in the current mode's view info. With none checked it warns
        /// and returns false, so the page stays open.
        /// </summary>
        private bool IsSettingsSet()
        {
            // 1+ nodes checked?
            if (tvFolders.GetCheckedNodes().Length != 0)
            {
                _SelViewInfo!.CheckedKeys = tvFolders.GetCheckedNodes().Select(node => node.Name).ToArray();
                return true;
            }

            // No...
            TaskDialog.Show(ResModule.LoadResString(226), TaskDialogIcon.Warning);
            return false;
        }

        /// <summary>
        /// Previous handler for the settings pages; it never blocks Back. The stored keys and
        /// selection are reapplied only when this mode is initialized after the tree was used by
        /// another mode.
        /// </summary>
        private bool SaveSelectionView()
        {
            _SelViewInfo!.CheckedKeys = tvFolders.GetCheckedNodes().Select(node => node.Name).ToArray();
            _SelViewInfo.SelectedKey = tvFolders.SelectedNode?.Name;
            return true;
        }

        /// <summary>
        /// Checks the export path in export mode, and the import path only when importing from a
        /// file, because a version import needs no path. The backup path is checked only when Yes
        /// is chosen in import or reset mode. Example: an import from a version with No backup
        /// returns true without any check.
        /// </summary>
        private bool IsOptionsSet()
        {
            // Export, Check file path...
            if (rdExport.Checked)
            {
                if (!CheckFilePath(txtExport, btnExport, ResModule.LoadResString(229)))
                    return false;
            }
            else if (rdImport.Checked && rdImportFile.Checked)
            {
                // Import, Check file path...
                if (!CheckFilePath(txtImport, btnImport, ResModule.LoadResString(231)))
                    return false;
            }

            // Backup?...
            if (!rdYesSave.Checked || !(rdImport.Checked || rdReset.Checked))
                return true;

            // Check file path...
            return CheckFilePath(txtBackup, btnBackup, ResModule.LoadResString(230));
        }

        /// <summary>
        /// Keeps the backup choice so InitializeImportMode or InitializeResetMode can restore it
        /// when the mode is entered again.
        /// </summary>
        private bool SaveOptionsView()
        {
            _SelViewInfo!.SaveBackup = rdYesSave.Checked;
            return true;
        }

        /// <summary>
        /// Text equal to the Tag set by a browse dialog is accepted without a disk check, ignoring
        /// case. Otherwise the folder must exist and the file name must not be blank. Example:
        /// "x.xml" has an empty directory part, so Directory.Exists fails and the invalid-path
        /// warning is shown.
        /// </summary>
        private static bool CheckFilePath(TextBox ctl, Button btn, string message)
        {
            // Path...
            string path = ctl.Text;

            // Match stored?...
            if (ctl.Tag is string && string.Compare((string)ctl.Tag!, path, StringComparison.OrdinalIgnoreCase) == 0)
                return true;

            // Assigned?...
            if (!string.IsNullOrEmpty(path))
            {
                var folder = Path.GetDirectoryName(path);
                var file = Path.GetFileName(path);
                if (Directory.Exists(folder) && !string.IsNullOrWhiteSpace(file))
                    return true;

                // Invalid...
                TaskDialog.Show(ResModule.LoadResString(228), TaskDialogIcon.Warning);
                ctl.SelectAll();
                ctl.Select();
                return false;
            }

            // Missing...
            TaskDialog.Show(message, TaskDialogIcon.Warning);
            // With an empty box, it opens the browse dialog right away after the warning.
            btn.PerformClick();
            return false;
        }

        // If next, show mode page...
        private bool IsModeSet()
        {
            // Keeps only the mode page, so going back to the mode page and forward again never
            // accumulates steps. Example: with 3 steps, RemoveRange(1, 2) leaves 1.
            _Steps.RemoveRange(1, _Steps.Count - 1);
            if (rdExport.Checked)
                InitializeExportMode();
            else if (rdImport.Checked)
                InitializeImportMode();
            else if (rdReset.Checked) InitializeResetMode();
            return true;
        }

        // If Export, init...
        private void InitializeExportMode()
        {
            // All later reads and writes of view state go through _SelViewInfo until the mode
            // changes.
            _SelViewInfo = _ExportViewInfo;

            // Export asks for the settings first and the target file last.
            _Steps.AddRange([
                new StepInfo
                {
                    Title = "Choose Settings to Export",
                    Description = ResModule.LoadResString(222, "export"),
                    Page = pnlSettings,
                    Next = IsSettingsSet,
                    Previous = SaveSelectionView
                },
                new StepInfo
                {
                    Title = "Select Export Options",
                    Description = ResModule.LoadResString(223),
                    Page = pnlOptions,
                    Next = ExportSettings
                }
            ]);

            // Tag starts as null, so the first entry into any mode configures the tree. Returning
            // to the same mode keeps the user's current checks.
            if (tvFolders.Tag != rdExport)
            {
                // The "543" node is added only by reset mode, so it is removed here.
                tvFolders.RemoveNode("543", false);

                // On the first visit every node starts checked. Otherwise the keys saved when this
                // mode was last left are restored.
                if (_ExportViewInfo.CheckedKeys != null)
                    SetCheckedNodes(_ExportViewInfo.CheckedKeys);
                else
                    tvFolders.Nodes.Cast<TreeNode>().ForEach(node => node.SetNodesCheckedState(true));

                // Falls back to the first root node when no key was saved. TopNode scrolls the
                // selection into view.
                tvFolders.SelectedNode = string.IsNullOrEmpty(_ExportViewInfo.SelectedKey) ? tvFolders.Nodes.Cast<TreeNode>().FirstOrDefault() :
                        tvFolders.FindNode(_ExportViewInfo.SelectedKey!, true);
                tvFolders.TopNode = tvFolders.SelectedNode;
                tvFolders.Tag = rdExport;
            }

            lblFolders.Text = "&" + ResModule.LoadResString(212, "export");

            // Only the export panel is shown on the options page in this mode, placed lower on the
            // page.
            pnlExport.Top = 120;
            pnlExport.Visible = true;
            pnlImport.Visible = false;
            pnlBackup.Visible = false;
        }

        // If Import, init...
        private void InitializeImportMode()
        {
            _SelViewInfo = _ImportViewInfo;

            // Import picks the source and backup first, then the settings to import.
            _Steps.AddRange([
                new StepInfo
                {
                    Title = "Select Import and Backup Options",
                    Description = ResModule.LoadResString(224),
                    Page = pnlOptions,
                    Next = IsOptionsSet,
                    Previous = SaveOptionsView
                },
                new StepInfo
                {
                    Title = "Choose Settings to Import",
                    Description = ResModule.LoadResString(222, "import"),
                    Page = pnlSettings,
                    Next = ImportSettings,
                    Previous = SaveSelectionView
                }
            ]);

            // Same per-mode tree restore as export; a missing "543" node makes RemoveNode a no-op
            // in effect, and all nodes start checked.
            if (tvFolders.Tag != rdImport)
            {
                tvFolders.RemoveNode("543", false);

                if (_ImportViewInfo.CheckedKeys != null)
                    SetCheckedNodes(_ImportViewInfo.CheckedKeys);
                else
                    tvFolders.Nodes.Cast<TreeNode>().ForEach(node => node.SetNodesCheckedState(true));

                tvFolders.SelectedNode = string.IsNullOrEmpty(_ImportViewInfo.SelectedKey)
                    ? tvFolders.Nodes.Cast<TreeNode>().FirstOrDefault()
                    : tvFolders.FindNode(_ImportViewInfo.SelectedKey!, true);
                tvFolders.TopNode = tvFolders.SelectedNode;

                tvFolders.Tag = rdImport;
            }

            lblBackupOp.Text = "&" + ResModule.LoadResString(217);
            rdNoSave.Text = "&" + ResModule.LoadResString(213);
            lblFolders.Text = "&" + ResModule.LoadResString(212, "import");

            // Restores this mode's backup choice, which defaults to true from its field
            // initializer.
            rdYesSave.Checked = _ImportViewInfo.SaveBackup;
            rdNoSave.Checked = !rdYesSave.Checked;

            // Stacks the import panel above the backup panel on the shared options page.
            pnlImport.Top = 20;
            pnlBackup.Top = 190;

            pnlImport.Visible = true;
            pnlBackup.Visible = true;
            pnlExport.Visible = false;
        }

        // If Reset, init...
        private void InitializeResetMode()
        {
            _SelViewInfo = _ResetViewInfo;

            // Reset picks the backup option first, then the settings to reset.
            _Steps.AddRange([
                new StepInfo
                {
                    Title = "Select Backup Options",
                    Description = ResModule.LoadResString(225),
                    Page = pnlOptions,
                    Next = IsOptionsSet,
                    Previous = SaveOptionsView
                },
                new StepInfo
                {
                    Title = "Choose Settings to Reset",
                    Description = ResModule.LoadResString(222, "reset"),
                    Page = pnlSettings,
                    Next = ResetSettings,
                    Previous = SaveSelectionView
                }
            ]);

            if (tvFolders.Tag != rdReset)
            {
                // Appends the "543" root node only once, so repeated entries into reset mode do
                // not duplicate it.
                if (tvFolders.Nodes.FindNode("543", false) == null)
                    tvFolders.Nodes.Add("543", "   Reset Usage Data");

                // Unlike export and import, reset starts with nothing checked.
                if (_ResetViewInfo.CheckedKeys != null)
                    SetCheckedNodes(_ResetViewInfo.CheckedKeys);
                else
                    tvFolders.Nodes.Cast<TreeNode>().ForEach(node => node.SetNodesCheckedState(false));

                tvFolders.SelectedNode = string.IsNullOrEmpty(_ResetViewInfo.SelectedKey)
                    ? tvFolders.Nodes.Cast<TreeNode>().FirstOrDefault()
                    : tvFolders.FindNode(_ResetViewInfo.SelectedKey!, true);
                tvFolders.TopNode = tvFolders.SelectedNode;

                tvFolders.Tag = rdReset;
            }

            lblFolders.Text = "&" + ResModule.LoadResString(212, "reset");
            lblBackupOp.Text = "&" + ResModule.LoadResString(218);
            rdNoSave.Text = "&" + ResModule.LoadResString(214);

            // The backup panel moves up because no import or export panel is shown above it.
            rdYesSave.Checked = _ResetViewInfo.SaveBackup;
            rdNoSave.Checked = !rdYesSave.Checked;
            pnlBackup.Top = 90;
            pnlBackup.Visible = true;
            pnlImport.Visible = false;
            pnlExport.Visible = false;
        }

        /// <summary>
        /// Fills tvFolders recursively from SettingsManager.Nodes and records every visible key in
        /// _AllKeys, which backups export. Each tree node's Name is the setting key and its Tag is
        /// the SettingNode, which tvFolders_AfterSelect reads.
        /// </summary>
        private void InitializeSettings()
        {
            var keys = new List<string>(50);

            // Builds the content of the tree view from options...
            void BuildSettingNodes(SettingNodes nodes, TreeNode? parent)
            {
                // Hidden nodes are filtered before the recursion, so their children are skipped as
                // well.
                foreach (var node in nodes.Where(node => node.Options.HasFlag(SettingNodeOption.Visible)))
                {
                    // Add key...
                    keys.Add(node.Key);

                    // Add node...
                    var lvNode = (parent?.Nodes ?? tvFolders.Nodes).Add(node.Key, "   " + node.Text);
                    lvNode.Tag = node;

                    // Child settings?
                    if (node.HasNodes) BuildSettingNodes(node.Nodes, lvNode);
                }
            }

            BuildSettingNodes(SettingsManager.Nodes, null);

            // Select first node...
            tvFolders.SelectedNode = tvFolders.Nodes.Cast<TreeNode>().FirstOrDefault();
            // Pre-order list of all visible keys, independent of which nodes are later checked.
            _AllKeys = keys.ToArray();
        }

        // Updates the wizard page...
        private void SetPageInfo()
        {
            // Indexes _Steps with _Step, so the step list must already contain the current step.
            lblPageTitle.Text = _Steps[_Step].Title;
            lblPageText.Text = _Steps[_Step].Description;
        }

        /// <summary>
        /// Sets each node, at every depth, to checked exactly when its Name is in keys, ignoring
        /// case; duplicate keys are harmless.
        /// </summary>
        private void SetCheckedNodes(IEnumerable<string> keys)
        {
            // Stops tvFolders_AfterCheck from cascading a parent's state onto children whose own
            // saved state is being applied.
            _IsChecking = true;
            tvFolders.BeginUpdate();

            var hs = keys.ToHashSet(StringComparer.OrdinalIgnoreCase);

            void CheckNodes(System.Collections.IEnumerable nodes)
            {
                foreach (TreeNode node in nodes)
                {
                    node.Checked = hs.Contains(node.Name);
                    if (node.Nodes.Count > 0)
                        CheckNodes(node.Nodes);
                }
            }

            CheckNodes(tvFolders.Nodes);
            tvFolders.EndUpdate();
            _IsChecking = false;
        }
    }
}
