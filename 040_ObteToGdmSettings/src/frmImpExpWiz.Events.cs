/*
 * Handles the wizard's events. Next and Back move _Step through _Steps; they first call the
 * current step's Next or Previous delegate, and a false result keeps the page. The browse buttons
 * fill the path boxes and their Tag, and the tree events show help text and push a check down to
 * child nodes. Load prepares images, texts and the version list, adds the mode page as step 0, and
 * builds the settings tree.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;

namespace ObteTo.Gdm.Settings
{
    partial class frmImpExpWiz
    {
        private void btnNext_Click(object sender, EventArgs e)
        {
            // A null Next gives null, and ?? false lets the wizard advance. Only an explicit false
            // from the delegate stops it.
            if (!_Steps[_Step].Next?.Invoke() ?? false)
                return;

            // Moving past the last step closes with OK. Example: export has 3 steps, so Next on
            // index 2 runs ExportSettings and _Step becomes 3, equal to Count.
            if (++_Step == _Steps.Count)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // Shows the new page before hiding the old one, since all pages share the same
            // location.
            _Steps[_Step].Page!.Visible = true;
            _Steps[_Step - 1].Page!.Visible = false;
            SetPageInfo();

            btnBack.Enabled = (_Step > 0);
            if (_Step == _Steps.Count - 1)
                btnNext.Text = "&Finish";
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Same null rule as Next. The mode page has no Previous delegate, but Back is disabled
            // there.
            if (!_Steps[_Step].Previous?.Invoke() ?? false)
                return;

            _Step--;
            _Steps[_Step].Page!.Visible = true;
            _Steps[_Step + 1].Page!.Visible = false;
            SetPageInfo();

            btnBack.Enabled = (_Step > 0);
            if (_Step < _Steps.Count)
                btnNext.Text = "&Next >";
        }

        /// <summary>
        /// Also wired to btnBackup. Outside export mode the chosen file goes to the backup box.
        /// Setting Tag lets CheckFilePath accept the path without checking the disk again.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            _Dialogs.ResetCommonDialogs();
            _Dialogs.Title = "Export";
            _Dialogs.Filter = ResModule.LoadResString(227);
            _Dialogs.DefaultExt = ".xml";
            _Dialogs.FilterIndex = 0;

            if (_Dialogs.ShowSaveFile() != DialogResult.OK)
                return;
            if (rdExport.Checked)
                txtExport.Tag = txtExport.Text = _Dialogs.Filename;
            else
                txtBackup.Tag = txtBackup.Text = _Dialogs.Filename;
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            _Dialogs.ResetCommonDialogs();
            _Dialogs.Title = "Import";
            _Dialogs.Filter = ResModule.LoadResString(227);
            _Dialogs.DefaultExt = ".xml";
            _Dialogs.FilterIndex = 0;

            if (_Dialogs.ShowOpenFile() == DialogResult.OK)
                txtImport.Tag = txtImport.Text = _Dialogs.Filename;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Nodes built from SettingsManager carry a SettingNode and get their help through the
        /// help-text event. The "543" node has no Tag, so it uses a resource string.
        /// </summary>
        private void tvFolders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is SettingNode tag)
            {
                // Get help info...
                var args = new SettingEventArgs(tag.Key);
                SettingsManager.RaiseOnHelpTextReq(args);

                // Show info...
                lblSettingInfo.Text = args.Text;
            }
            else if ((string.CompareOrdinal(e.Node.Name, "543") == 0)) lblSettingInfo.Text = ResModule.LoadResString(233);
        }

        /// <summary>
        /// Pushes a check or uncheck down to all descendants. The flag stops the checks made here
        /// from raising this handler again, once for each child.
        /// </summary>
        private void tvFolders_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (_IsChecking)
                return;

            _IsChecking = true;
            tvFolders.BeginUpdate();
            e.Node.SetNodesCheckedState(e.Node.Checked);
            tvFolders.EndUpdate();
            _IsChecking = false;
        }

        /// <summary>
        /// Wired to both import radio buttons, so the file and version inputs are enabled exactly
        /// as their radio is checked.
        /// </summary>
        private void rdImportFile_CheckedChanged(object sender, EventArgs e)
        {
            txtImport.Enabled = btnImport.Enabled = rdImportFile.Checked;
            cmbVersions.Enabled = rdImportVersion.Checked;
        }

        /// <summary>
        /// Wired to both backup radio buttons.
        /// </summary>
        private void rdYesSave_CheckedChanged(object sender, EventArgs e)
        {
            txtBackup.Enabled = btnBackup.Enabled = rdYesSave.Checked;
        }

        private void frmImpExpWiz_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            SettingsManager.ApplyTheme(this);

            // Banner & icons...
            pbWizard.BackgroundImage = GlobalResources.LoadGlbResImage(2010, ImageSize.Size48);
            pbWizard.Image = GlobalResources.LoadGlbResImage(2026, ImageSize.Large);
            pbInfo.Image = GlobalResources.LoadGlbResImage(1759, ImageSize.Small);
            pbExport.Image = GlobalResources.LoadGlbResImage(2023, ImageSize.Large);
            pbImport.Image = GlobalResources.LoadGlbResImage(2024, ImageSize.Large);
            pbReset.Image = GlobalResources.LoadGlbResImage(2025, ImageSize.Large);

            // Texts...
            lblPageText.Text = ResModule.LoadResString(208);
            lblExportInfo.Text = ResModule.LoadResString(209);
            lblImportInfo.Text = ResModule.LoadResString(210);
            lblResetInfo.Text = ResModule.LoadResString(211);

            rdYesSave.Text = "&" + ResModule.LoadResString(216);

            lblImportOp.Text = ResModule.LoadResString(220);
            lblExportOp.Text = ResModule.LoadResString(219);
            txtBackup.SetCueBanner(ResModule.LoadResString(221, "backup"));
            txtImport.SetCueBanner(ResModule.LoadResString(221, "import"));
            txtExport.SetCueBanner(ResModule.LoadResString(221, "export"));

            cmbVersions.Items.Clear();
            // The text and data of each item are the same acronym, which ImportSettings reads back
            // with GetSelData.
            cmbVersions.Items.AddRange(GdmGlobals.GetAcronyms()
                .Select(key => new ItemData(key, key))
                .ToArray());

            // With no previous versions, version import cannot be chosen.
            if (cmbVersions.Items.Count > 0)
                cmbVersions.SelectedIndex = 0;
            else
                rdImportVersion.Enabled = false;

            _Step = 0;
            // Only the mode page exists at load; IsModeSet appends the rest once a mode is chosen.
            _Steps.Add(new StepInfo
            {
                Title = ResModule.LoadResString(215),
                Description = ResModule.LoadResString(208),
                Page = pnlMain,
                Next = IsModeSet
            });
            SetPageInfo();
            InitializeSettings();

            ResumeLayout();
        }
    }
}
