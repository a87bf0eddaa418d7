/*
 * Sets up the search form's docked side pane for the current search mode, then starts an initial
 * search once the form is shown. SetSearchMode switches pane 1 between a folder tree for quick
 * search and the criteria component for criteria or custom search, and sets the related commands,
 * pane title and closeability to match. When the search-type control is hidden and the criteria
 * name a known template, it forces the quick-search layout for that template. frmSearch_Shown then
 * either selects the first folder node or calls ExecSearch.
 */
using System;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
    using ObteTo.Gdm.API;
    using ObteTo.Gdm.Editors;
    using ObteTo.Gdm;
    using XtremeCommandBars;
    using XtremeDockingPane;

    internal partial class frmSearch : Form, IAppExt
    {
        private void SetSearchMode(SearchCriteria criteria)
        {
            // True only when the search-type control is shown; it decides whether Find By and the
            // criteria component can be used in the criteria modes.
            var modelSearch = !_Options.HasFlag(SearchOption.HideSearchTypeControl);
            
            var pane = this.DkPane1.FindPane(1);
            
            // Layout is suspended so every visibility and pane change is applied together; panes
            // are redrawn before layout resumes at the end.
            this.SuspendLayout();
            // Clearing NoCloseable first means that only the quick-search branch leaves the pane
            // pinned, even if an earlier call had set it.
            pane.Options &= ~PaneOptions.NoCloseable;

            switch (_SearchMode)
            {
                case SearchOption.Simple:
                    _CmdSearchExp.Enabled = true;
                    _CmdFindBy.Enabled = true;

                    // Simple mode has no side pane, so pane 1 is closed rather than shown.
                    this.DkPane1.Panes[1].Close();
                    break;

                case SearchOption.FolderAndModel:
                {
                    this.InitQuickSearch();

                    _CmdFlags = ObteTo.Gdm.Base.MenuCmdFlag.FolderOnly;
                    
                    _CmdSearchExp.Enabled = false;
                    this.tvFolders.Visible = true;
                    this.soCmp.Visible = false;
                    _CmdFindBy.Enabled = false;
                    pane.Title = "Quick Search";
                    pane.Options |= PaneOptions.NoCloseable;
                    this.DkPane1.ShowPane(1);
                    break;
                }

                case SearchOption.Existence:
                {
                    _CmdSearchExp.Enabled = false;
                    _CmdFindBy.Enabled = modelSearch;
                    this.tvFolders.Visible = false;
                    this.soCmp.Visible = true;
                    this.soCmp.SetCriteria(criteria);
                    this.soCmp.Enabled = modelSearch;
                    pane.Title = "Criteria Search";
                    this.DkPane1.ShowPane(1);
                    soCmp.Refresh();
                    break;
                }

                case SearchOption.CustomSearch:
                {
                    _CmdSearchExp.Enabled = false;
                    _CmdFindBy.Enabled = modelSearch;
                    this.tvFolders.Visible = false;
                    this.soCmp.Visible = true;
                    this.soCmp.SetCriteria(criteria);
                    this.soCmp.Enabled = modelSearch;
                    pane.Title = "Custom Search";
                    this.DkPane1.ShowPane(1);
                    soCmp.Refresh();
                    break;
                }

                default:
                    break;
            }
            
            // This check reads _Options and _Criteria rather than _SearchMode, so it can replace
            // the layout chosen above. For example, in Existence mode with the control hidden and
            // a known template code, the pane still ends up as Quick Search.
            if (_Criteria != null && _Options.HasFlag(SearchOption.HideSearchTypeControl) &&
                _Criteria.Kind == SearchKind.Templates)
            {
                if (!string.IsNullOrEmpty(_Criteria.ModelCriteria.TemplateCode))
                {
                    if (_Options.HasFlag(SearchOption.FolderAndModel))
                    {
                        // The template code counts as known if it is a child of Templates or is
                        // found among TemplateViews; otherwise the layout from the switch stays.
                        if (_MngRef.Types.Templates.FindChild(_Criteria.ModelCriteria.TemplateCode) != null ||
                            _MngRef.Types.TemplateViews.Find(_Criteria.ModelCriteria.TemplateCode) != null)
                        {
                            _CmdFlags = ObteTo.Gdm.Base.MenuCmdFlag.FolderOnly;
                            _CmdSearchExp.Enabled = false;
                            tvFolders.Visible = true;
                            soCmp.Visible = false;
                            _CmdFindBy.Enabled = false;
                            pane.Title = "Quick Search";
                            this.DkPane1.ShowPane(1);

                            // The Templates button is disabled while the search is fixed to this
                            // template.
                            this.CmdBar1.FindControl(XTPControlType.xtpControlButton, CmdIds.Templates, true, true).Enabled = false;
                            this.InitQuickTemplateSearch(_Criteria.ModelCriteria.TemplateCode);
                        }
                    }
                }
            }
            this.DkPane1.RedrawPanes();
            this.ResumeLayout();
        }

        private void frmSearch_Shown(object sender, EventArgs e)
        {
            // Lets pending window messages run before any search starts.
            Application.DoEvents();
            // An automatic search happens only when the search-type control is hidden and criteria
            // were supplied.
            if (!_Options.HasFlag(SearchOption.HideSearchTypeControl) || _Criteria == null)
                return;
            switch (_Criteria.Kind)
            {
                case SearchKind.Templates:
                {
                    // In folder mode with no node selected, the first node is selected instead of
                    // searching. If the tree is empty or a node is already selected, ExecSearch
                    // runs directly.
                    if (_Options.HasFlag(SearchOption.FolderAndModel) &&
                        tvFolders.Nodes.Count > 0 && tvFolders.SelectedNode == null)
                    {
                        tvFolders.SelectedNode = tvFolders.Nodes[0];
                    }
                    else
                    {
                        this.ExecSearch(true);
                    }

                    break;
                }

                case SearchKind.Models:
                {
                    this.ExecSearch(true);
                    break;
                }
            }
        }
    }
}
