/*
 * A modal dialog that collects the settings for a new search tab and hands them to `IdeManager`.
 * On load it fills in the search-for list and selects index 0. That triggers the shared
 * `SelectedIndexChanged` handler, which fills the search-by list from the chosen kind; selecting a
 * search-by entry in turn fills the search-mode list. When OK is clicked, a `SearchTabInfo` is
 * built from the controls and its name is checked for being non-empty and unused. Only then is it
 * stored in `_MngRef.SelSearch`. The dialog saves its state when closing and restores it last when
 * loading.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;
using Ixbetia.WinACL;
using ObteTo.Gdm.API;

namespace ObteTo.Gdm.Ide
{
    internal partial class frmNewSearch : Form
    {
        /// <summary>
        /// Supplies the search-list population, name checks and default names. It also receives the
        /// finished result.
        /// </summary>
        private readonly IdeManager _MngRef;

        public frmNewSearch(IdeManager manager)
        {
            InitializeComponent();
            _MngRef = manager;
        }

        #region Control Event Handlers
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The name is trimmed first, so a name of only spaces becomes "" and fails the empty
            // check below.
            SearchTabInfo info = new SearchTabInfo
            {
                Name = Strings.Trim(txtName.Text),
                SearchFor = (SearchKind)cmbSearchFor.GetSelData(0),
                SearchBy = cmbSearchBy.GetSelData(0),
                SearchMode = (SearchOption)cmbSearchMode.GetSelData(0),
                DisplayScreen = cmbScreen.GetSelData<Screen>(null)
            };

            // Owned is added only alongside External, so a result never carries Owned without
            // External.
            if (chkExternal.Checked)
            {
                info.Options |= IdeTabOption.External;

                if (chkOwned.Checked)
                    info.Options |= IdeTabOption.Owned;
            }

            if (string.IsNullOrEmpty(info.Name))
            {
                TaskDialog.Show(ResModule.LoadResString(415));
                txtName.Select();
                return;
            }

            // The manager decides uniqueness. On a clash the message is shown and focus returns to
            // the name box, so the user can edit without the dialog closing.
            if (_MngRef.IsSearchNameNew(info.Name) == false)
            {
                TaskDialog.Show(ResModule.LoadResString(434));
                txtName.Select();
                return;
            }

            // The caller reads `SelSearch` after the dialog returns OK, so this must be set before
            // closing.
            _MngRef.SelSearch = info;
            
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Unchecking External also clears Owned, so a hidden Owned tick cannot reach
        /// `btnOK_Click`.
        /// </summary>
        private void chkExternal_Click(object sender, EventArgs e)
        {
            if (chkExternal.Checked)
                chkOwned.Enabled = true;
            else
            {
                chkOwned.Checked = false;
                chkOwned.Enabled = false;
            }
        }

        /// <summary>
        /// Both `cmbSearchFor` and `cmbSearchBy` are wired to this handler, and `sender` tells them
        /// apart. Choosing a kind refills search-by. If nothing is left selected there, setting
        /// index 0 raises this handler again for `cmbSearchBy`, which then refills search-mode.
        /// </summary>
        private void cmbSearchFor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ReferenceEquals(sender, cmbSearchFor))
            {
                if (cmbSearchFor.SelectedItem == null)
                    return;
                
                _MngRef.SearchBar.PopulateSearchByList(cmbSearchBy, (SearchKind)cmbSearchFor.GetSelData(0), PopulateOption.FirstIsSel);
                
                if (cmbSearchBy.SelectedIndex == -1)
                    cmbSearchBy.SelectedIndex = 0;
            }
            else if (ReferenceEquals(sender, cmbSearchBy))
            {
                if (cmbSearchBy.SelectedItem == null)
                    return;

                _MngRef.SearchBar.PopulateSearchModeList(cmbSearchMode, cmbSearchBy.GetSelData(0), PopulateOption.FirstIsSel);

                if (cmbSearchMode.SelectedIndex == -1)
                    cmbSearchMode.SelectedIndex = 0;
            }
        }

        private void frmNewSearch_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpManager.ShowHelp("idh_search");
        }

        /// <summary>
        /// Theming and the icon are applied while layout is suspended. The lists are filled after
        /// `ResumeLayout`, and setting index 0 on search-for starts the cascade of dependent lists.
        /// </summary>
        private void frmNewSearch_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            SettingsManager.ApplyTheme(this);
            
            imgSearch.Image = ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage(834, ImageSize.Large); // Search icon
            
            lblDetails.Text = ResModule.LoadResString(414);

            ObteTo.Gdm.Resources.GlobalResources.AddFieldReqIcon(new Control[] { txtName });

            ResumeLayout();
            
            _MngRef.SearchBar.PopulateSearchForList(cmbSearchFor, SearchKind.All, PopulateOption.None);
            cmbSearchFor.SelectedIndex = 0;
            
            IdeTabInfo.PopulateScreenNames(cmbScreen, this);
            
            // A default name is proposed from the manager, using `SearchTabInfo.DefaultName` as
            // the base.
            txtName.Text = _MngRef.GetNextSearchName(SearchTabInfo.DefaultName);

            // This runs after every default has been filled in, so whatever it restores is applied
            // over those defaults.
            SettingsManager.RestoreState(this, StateControlKind.NewSearchDialog);
        }

        /// <summary>
        /// This runs on every close, both OK and Cancel.
        /// </summary>
        private void frmNewSearch_FormClosing(object sender, FormClosingEventArgs e)
        {
            SettingsManager.SaveState(this, StateControlKind.NewSearchDialog);
        }

        private void frmNewSearch_FormClosed(object sender, FormClosedEventArgs e)
        {
            Owner?.Activate();
        }
        #endregion
    }
}
