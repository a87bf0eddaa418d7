/*
 * Drives the search form's command bar, quick-view popup, selected-models report, filters pane,
 * page navigator and search-criteria setup. Most of it reads and writes shared form state:
 * _SearchMode, _Options, _SearchFor, _CmdFlags, _QuickViews, _TreeMode, and the _IdeBrowser and
 * _SelBrowser grids. The update handler recomputes each control's Enabled or Checked state from
 * that state. The notify handler reacts to edit-box codes by filtering rows or jumping to a page.
 * SetCriteria resets the browser, filter and navigator, builds a SearchCriteria from _SearchFor
 * and FindBy, and passes it to SetSearchMode.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Controls;
namespace ObteTo.Gdm.Extensibility
{
    internal partial class frmSearch : Form, IAppExt
	{   
		#region Cmd Bar stuff...
		/// <summary>
		/// Runs once per command-bar control with that control in e.control, and sets only Enabled
		/// or Checked from the current form state. Ids not listed in the switch are left unchanged,
		/// as is ActEdit in tree mode.
		/// </summary>
		void CmdBar1_UpdateEvent(object sender, 
									 AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
		{
			var c = (XtremeCommandBars.ICommandBarControl) e.control;
			var id = c.Id;
			switch (id)
			{
                case (int) MenuIdents.ExecuteSearch:
                    {
                        // Execute is enabled in Ids and Query modes only, so it is disabled in
                        // Custom and Property modes.
                        c.Enabled = _SearchMode == SearchOption.IdsMode
                                        || _SearchMode == SearchOption.QueryMode;
                        break;
                    }
                case (int) MenuIdents.QueryOpt:
                case (int) MenuIdents.QueryOptSave:
                    {
						// In Custom and Property modes, saving needs valid criteria from soCmp and
						// a form without the ReadOnly option; every other mode enables it
						// unconditionally. SaveAs below repeats the same rule.
						switch (_SearchMode)
						{
							case SearchOption.CustomMode:
							case SearchOption.PropertyMode:
								c.Enabled = soCmp.IsCriteriaValid
											&& !_Options.HasFlag(SearchOption.ReadOnly);
								break;
							default:
								c.Enabled = true;
								break;
						}
                        break;
                    }
                case (int) MenuIdents.QueryOptSaveAs:
                    {
						switch (_SearchMode)
						{
							case SearchOption.CustomMode:
							case SearchOption.PropertyMode:
								c.Enabled = soCmp.IsCriteriaValid
											&& !_Options.HasFlag(SearchOption.ReadOnly);
								break;
							default:
								c.Enabled = true;
								break;
						}
                        break;
                    }
                case (int) MenuIdents.MdlFltText:
                    {
                        c.Enabled = true;
                        break;
                    }
                case (int)MenuIdents.QuickModelView:
                    {
                        // This is an equality test rather than a flag test, so any other bit set
                        // alongside Sel disables the control. SetCriteria sets _CmdFlags to 0,
                        // which disables it.
                        c.Enabled = _CmdFlags == MenuCmdFlag.Sel;
                        break;
                    }
                case (int) MenuIdents.ViewModel:
                    {
                        // Viewing a model needs a non-query mode and at least one row in the
                        // browser.
                        c.Enabled = (_SearchMode != SearchOption.QueryMode) && (_IdeBrowser.Size > 0);
                        break;
                    }
                case (int)MenuIdents.ViewAll:
                    {
                        c.Enabled = soCmp.ContainsFocus || (_IdeBrowser.SelRowsSize > 0); ;
                        break;
                    }
                case (int) MenuIdents.RenameModel:
                    {
                        c.Enabled = (_SearchFor == SearchKind.Models)
                                        && (_IdeBrowser.SelRowsSize > 0);
                        break;
                    }
                case (int) MenuIdents.Query: // all state enabled
                case (int) MenuIdents.AppHelp: 
                    c.Enabled = true;
                    break;
                case (int) MenuIdents.First:
                    {
                        // Unlike GoTo and Next, First is also disabled when the browser reports
                        // IsAll.
                        c.Enabled = !_IdeBrowser.IsBusy
                                        && _IdeBrowser.HasPages
                                        && !_IdeBrowser.IsAll;
                        break;
                    }
                case (int)MenuIdents.GoTo:
                case (int) MenuIdents.Next:
                    {
                        c.Enabled = !_IdeBrowser.IsBusy && _IdeBrowser.HasPages;
                        break;
                    }
                case (int) MenuIdents.PrevView:
                case (int) MenuIdents.PrevPage:
                    {
                        // Both previous actions are disabled while a range is shown or on the
                        // first page; the next actions mirror this with IsLast.
                        c.Enabled = !_IdeBrowser.IsRange && !_IdeBrowser.IsFirst;
                        break;
                    }
                case (int) MenuIdents.NextPage:
                case (int) MenuIdents.NextView:
                    {
                        c.Enabled = !_IdeBrowser.IsRange && !_IdeBrowser.IsLast;
                        break;
                    }
                case (int) MenuIdents.IdsMode:
                    {
                        c.Checked = _SearchMode == SearchOption.IdsMode;
                        break;
                    }
                case (int) MenuIdents.QueryMode:
                    {
                        // For model searches the QueryMode button's icon follows the mode: the
                        // Models icon while query mode is active, and the SearchQuery icon
                        // otherwise. The IconId comparisons assign only on a change, and an icon
                        // other than Models is left alone outside query mode.
                        if (_SearchFor == SearchKind.Models)
                        {
                            if (_SearchMode == SearchOption.QueryMode)
                            {
                                if (c.IconId != CmdIds.Models)
                                {
                                    c.IconId = CmdIds.Models;
                                }
                            }
                            else if (c.IconId == CmdIds.Models)
                            {
                                c.IconId = CmdIds.SearchQuery;
                            }
                        }
                        c.Checked = _SearchMode == SearchOption.QueryMode;
                        break;
                    }
                case (int) MenuIdents.CustomMode:
                    {
                        c.Checked = _SearchMode == SearchOption.CustomMode;
                        break;
                    }
                case (int) MenuIdents.MultiMode:
                    {
                        c.Checked = _SearchMode == SearchOption.PropertyMode;
                        break;
                    }
                case (int) MenuIdents.OptWIP:
                    {
                        c.Checked =_Options.HasFlag(SearchOption.WIP);
                        break;
                    }
                case (int) MenuIdents.SearchLocGrp:
                case (int) MenuIdents.SearchSharedGrp:
                case (int) MenuIdents.SearchGlobalGrp:
                case (int) MenuIdents.FldLocal:
                case (int) MenuIdents.FldShared:
                case (int) MenuIdents.MdlLocal:
                case (int) MenuIdents.MdlShared:
                case (int) MenuIdents.MdlGlobal:
                case (int) MenuIdents.MdlForms:
                    {
                        // Parameter holds the integer string written when DkPane1_PanePopupMenu
                        // built the button. For example, MdlShared carries "2", so it shows
                        // checked when _QuickViews.HasFlag(2) is true.
                        var idntVal = c.Parameter.ToInteger();
                        c.Checked = _QuickViews.HasFlag(idntVal);
                        break;
                    }
                case (int)MenuIdents.ActOpen:
                    {
                        c.Enabled = _IdeBrowser.SelRowsSize > 0;
                        break;
                    }
                case (int)MenuIdents.ActEdit:
                    {
                        // In tree mode Enabled is not assigned here, so ActEdit keeps whatever
                        // state it already had.
                        if (!_TreeMode)
                        {
                            c.Enabled = _SelBrowser.SelRowsSize > 0;
                        }
                        break;
                    }
                case (int)MenuIdents.ActClose:
                    {
                        if (_TreeMode)
                        {
                            c.Enabled = false;
                            break;
                        }
                        // With QueryByForm, the selection browser decides when it has any selected
                        // rows, and the IDE browser decides otherwise. Without it, exactly one IDE
                        // row must be selected: for example, two selected rows leave Close
                        // disabled.
                        if (_Options.HasFlag(SearchOption.QueryByForm))
                        {
                            if (_SelBrowser.SelRowsSize > 0)
                            {
                                c.Enabled = _SelBrowser.SelRowsSize > 0;
                            }
                            else
                            {
                                c.Enabled = _IdeBrowser.SelRowsSize > 0;
                            }
                        }
                        else
                        {
                            c.Enabled = _IdeBrowser.SelRowsSize == 1;
                        }
                        break;
                    }
            }
		}
		/// <summary>
		/// Handles edit-control notifications by code. Only the GoTo pointer and the model filter
		/// text box are acted on.
		/// </summary>
		void CmdBar1_ControlNotify(object sender, AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEvent e)
		{
			var id = e.control.Id;
			switch (id)
			{
				case (int) MenuIdents.GoTo:
                    {
                        // 0x100A is 4106, the same code the filter box treats as text enter. The
                        // pointer text is set to _IdeBrowser.FromPage, then the same control is
                        // run through CmdBar1_Execute as if it had been clicked.
                        if (e.code == 0x100A)
                        {
                            _CmdFetchPtr.Text = _IdeBrowser.FromPage.ToString();
                            CmdBar1_Execute(sender,
                                            new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent(e.control));
                        }
                        break;
                    }
                case (int) MenuIdents.MdlFltText:
                    {
                        switch (e.code)
                        {
                            // The buddy button is shown with id CmdIds.Clear + 1 only while the
                            // text is non-empty. The browser is then filtered by the text and the
                            // combo's info text is refreshed from the new results.
                            case 768: // change
                                _CmdFilterExp.BuddyButtonId = string.IsNullOrEmpty(_CmdFilterExp.Text)
                                                                    ? 0
                                                                    : CmdIds.Clear + 1;
                                _IdeBrowser.ApplyFilter(_CmdFilterExp.Text);
                                cbModels.InfoText = _IdeBrowser.ResultsText;
                                break;
                            // Clears the text and buddy button, then re-enters this handler with
                            // code 768. That way the change branch reapplies the now-empty text
                            // and refreshes InfoText, instead of repeating that logic here.
                            case 4106: // text enter
                                {
                                    _CmdFilterExp.Text = String.Empty;
                                    _CmdFilterExp.BuddyButtonId = 0;
                                    CmdBar1_ControlNotify(sender,
                                                          new AxXtremeCommandBars
                                                              ._DCommandBarsEvents_ControlNotifyEvent
                                                              (e.control, 768, null, null));
                                    break;
                                }
                        }
                        break;
                    }
			}
		}

		void CmdBar1_ControlSelected(object sender, 
                                             AxXtremeCommandBars._DCommandBarsEvents_ControlSelectedEvent e)
		{
			// Selection events can arrive without a control, and those are ignored.
			if (e.control == null)
			{
				return;
			}
			// When the GoTo pointer is selected, an edit filter is attached to its native handle,
			// limiting input to digits, the hyphen, and A or L in either case. The IsHooked check
			// keeps repeated selections from attaching a second filter to the same handle.
			if (e.control.Id == (int) MenuIdents.GoTo
				 && _CmdFetchPtr != null)
			{
				if (!GdmGlobals.EditFilter.IsHooked(_CmdFetchPtr.EditHandle))
				{
					GdmGlobals.EditFilter.Attach(_CmdFetchPtr.EditHandle, Ixbetia.WinACL.EditFilterType.Custom, "0123456789-AaLl", CharacterCasing.Normal, null, default(Ixbetia.WinACL.EditFilterOption));
                }
			}
		}
        #endregion
        #region Quick service views(popup menu)...
        /// <summary>
        /// Rebuilds the popup on every request. Each toggle button gets its flag value in
        /// Parameter, and CmdBar1_UpdateEvent reads that value back to set the check marks. The
        /// popup is shown, then cleared again so no buttons remain in _CmdPopup afterwards.
        /// </summary>
        void DkPane1_PanePopupMenu(object sender, AxXtremeDockingPane._DDockingPaneEvents_PanePopupMenuEvent e)
		{
            _CmdPopup.Clear();
            ((XtremeCommandBars.ICommandBarControl)_CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, (int)MenuIdents.SearchLocGrp, CommandBarControlOption.Toggleable)).Parameter = QS_LOCALGRPS.ToString();
            ((XtremeCommandBars.ICommandBarControl)_CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, (int)MenuIdents.SearchSharedGrp, CommandBarControlOption.Toggleable)).Parameter = QS_SHAREDGRPS.ToString();
            ((XtremeCommandBars.ICommandBarControl)_CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, (int)MenuIdents.SearchGlobalGrp, CommandBarControlOption.Toggleable)).Parameter = QS_GLOBALGRPS.ToString();
            ((XtremeCommandBars.ICommandBarControl)_CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, (int)MenuIdents.MdlLocal, CommandBarControlOption.Toggleable | CommandBarControlOption.BeginGroup)).Parameter = 1.ToString();
            ((XtremeCommandBars.ICommandBarControl)_CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, (int)MenuIdents.MdlShared, CommandBarControlOption.Toggleable | CommandBarControlOption.BeginGroup)).Parameter = 2.ToString();
            ((XtremeCommandBars.ICommandBarControl)_CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, (int)MenuIdents.MdlGlobal, CommandBarControlOption.Toggleable)).Parameter = 16.ToString();
            ((XtremeCommandBars.ICommandBarControl)_CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, (int)MenuIdents.FldLocal, CommandBarControlOption.Toggleable | CommandBarControlOption.BeginGroup)).Parameter = 4.ToString();
            ((XtremeCommandBars.ICommandBarControl)_CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, (int)MenuIdents.FldShared, CommandBarControlOption.Toggleable)).Parameter = 8.ToString();
            // The formulas view is offered only when the API reports formula support.
            if (API.SupportsFormulas)
            {
                ((XtremeCommandBars.ICommandBarControl)_CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, (int)MenuIdents.MdlForms, CommandBarControlOption.Toggleable | CommandBarControlOption.BeginGroup)).Parameter = QS_FORMULAS.ToString();
            }
			_CmdPopup.ShowPopup();
            _CmdPopup.Clear();
		}
		#endregion
		#region Page browse operations...
		/// <summary>
		/// Adds models and their profiles as tree rows in rptSelModels. It first drops uris that
		/// are already listed or that PolicyControl will not allow to be read, and returns early if
		/// no uris or no models remain. Rows are added only for the Shared origin and only for
		/// models that have profiles.
		/// </summary>
		void AddProfiles(StringCollection uris)
		{
			foreach (var uri in GetSelModelUris())
			{
				// Uris already shown in the report are removed, so calling this again with the
				// same uris adds no duplicate rows.
				if (uris.Contains(uri))
				{
					uris.Remove(uri);
				}
			}
			if (uris.Count > 0)
			{
				// After RemoveAt, i is decremented so the element that shifted into that slot is
				// also checked. For example, with [a, b, c] and b unreadable, b is removed at i =
				// 1, i drops to 0, then rises to 1, where c now sits.
				for (var i = 0; i < uris.Count; i++)
				{
					if (!PolicyControl.CanRead(ModelUri.GetModelUri(uris[i])))
					{
						uris.RemoveAt(i);
						i--;
					}
				}
			}
			if (uris.Count == 0)
			{
				return;
			}
			var models = API.GetModels(uris);
			if (models.Count == 0)
			{
				return;
			}
			var modelTypes = Data.ModelTypes;
			var hasAcesLvl = false;
			// For other origins no rows are added, and hasAcesLvl stays false, which hides the
			// Shield column.
			if (_Origin == OriginKind.Shared)
            {
                var dataTypes = Data.DataTypes;
                foreach (var m in models.Where(p => p.HasProfiles))
				{
					var rt = rptSelModels.Records.Add();
					rt.AddItem(string.Empty).Icon = CmdIds.Model;
                    // The shield item reports whether it applied a permission shield. If any
                    // model's call returns true, column 1 is made visible.
                    if (rt.AddItem(string.Empty).SetColumnShield(m.Permission))
                    {
						hasAcesLvl = true;
                    }
					rt.AddItem(m.Id);
					rt.AddItem(Strings.Trim(m.Name));
					rt.AddItem(Strings.Trim(modelTypes.GetDisplayName(m.TypeId)));
					// Four blank items fill the Provider, Currency, Unit and Time Zone slots
					// (indexes 5 to 8), so Uri and Description land at indexes 9 and 10 to match
					// the columns ShowColumns creates.
					rt.AddItem(string.Empty);
					rt.AddItem(string.Empty);
					rt.AddItem(string.Empty);
					rt.AddItem(string.Empty);
					rt.AddItem(Strings.Trim(m.Uri));
					rt.AddItem(Strings.Trim(m.Description));
					// GetSelModelUris finds model rows through this ModelInfo tag. Child rows are
					// tagged with their profile instead, so its type test skips them.
					rt.Tag = m;
					foreach (var p in m.Profiles)
					{
						// Child rows use the same 11-slot layout: the shield slot and the
						// Description slot stay blank, and profile attributes fill slots 5 to 8.
						var rte = rt.Childs.Add();
						rte.AddItem(string.Empty).Icon = CmdIds.Workgroup;
						rte.AddItem(string.Empty);
						rte.AddItem(p.Id);
						rte.AddItem(Strings.Trim(p.Name)).Icon = CmdIds.User;
						rte.AddItem(Strings.Trim(dataTypes.GetDisplayName(p.DataTypeId)));
						rte.AddItem(Strings.Trim(p.Provider));
						rte.AddItem(Strings.Trim(p.Currency));
						rte.AddItem(Strings.Trim(p.Unit));
						rte.AddItem(Strings.Trim(p.TimeZone));
						rte.AddItem(Strings.Trim(p.Uri));
						rte.AddItem(string.Empty);
						rte.Tag = p;
					}
				}
			}
			rptSelModels.Columns.Find(1).Visible = hasAcesLvl;
			rptSelModels.Populate();
		}
		/// <summary>
		/// Collects the Uri of every record in rptSelModels.Records whose Tag is a ModelInfo.
		/// AddProfiles uses the result to skip models that are already listed.
		/// </summary>
		StringCollection GetSelModelUris()
		{
			return new StringCollection(from XtremeReportControl.ReportRecord rc 
											in rptSelModels.Records
										where rc.Tag is ModelInfo 
										select ((ModelInfo)rc.Tag).Uri);
		}
        #endregion
        #region Search filters and criteria...		
		/// <summary>
		/// Empties groups and records, and populates so the grid shows nothing. For the Shared
		/// origin it then recreates the 11 columns with ids 0 to 10 in the same order AddProfiles
		/// writes row items.
		/// </summary>
		void ShowColumns()
		{
			rptSelModels.GroupsOrder.DeleteAll();
			rptSelModels.Records.DeleteAll();
			rptSelModels.Populate();
			if (_Origin == OriginKind.Shared)
			{
				rptSelModels.Columns.DeleteAll();
				rptSelModels.Columns.Add(0,"Icon",0,string.Empty, ReportColumnOption.None);
				rptSelModels.Columns.Add(1, "Shield", 1620, string.Empty, ReportColumnOption.Default);
				rptSelModels.Columns.Add(2, "Id", 30, ReportColumnOption.None);
				rptSelModels.Columns.Add(3, "Name", 100, ReportColumnOption.TreeColumn);
				rptSelModels.Columns.Add(4, "Type", 100);
				rptSelModels.Columns.Add(5, "Provider", 75);
				rptSelModels.Columns.Add(6, "Currency", 75);
				rptSelModels.Columns.Add(7, "Unit", 75);
				rptSelModels.Columns.Add(8, "Time Zone", 50);
				rptSelModels.Columns.Add(9, "Uri", 100, ReportColumnOption.None);
				rptSelModels.Columns.Add(10, "Description", 100, ReportColumnOption.None);
			}
			rptSelModels.Populate();
		}
		void ShowFiltersPane()
		{
			// The pane is reopened only if it exists and is closed. DoEvents lets the pane finish
			// showing before the layouts are recalculated.
			var p = DkPane3.FindPane((int)MenuIdents.ModelUriPane);
			if ((p != null) && p.Closed)
			{
				DkPane3.ShowPane(p.Id);
				Application.DoEvents();
			}
			DkPane3.RecalcLayout(); // no need for full update as primary content is unchanged...
			FiltersView1.RecalcLayout();
		}
		/// <summary>
		/// Clears _RaisedFiltersChanged. For tree root, folder and view keys the filters pane stays
		/// open; for any other RefType an open pane is closed and its filters are cleared.
		/// </summary>
		void HideFiltersPane(KeyInfo ki = default(KeyInfo))
		{
			_RaisedFiltersChanged = false;
			switch (ki.RefType)
			{
                case KeyRefType.TRoot:
                case KeyRefType.TFolder:
                case KeyRefType.TView:
                    break;
                default:
				{
					var p = DkPane3.FindPane((int)MenuIdents.ModelUriPane);
					if ((p != null) && !p.Closed)
					{
						p.Close();
						FiltersView1.ClearFilters();
                        FiltersView1.RecalcLayout();
                        Application.DoEvents();
					}
				}
				break;
            }
		}
		void FiltersView1_SelectionChanged(object sender, EventArgs e)
		{
			// The tree node's Name is parsed into a KeyInfo whose RefType and Id pick what the
			// browser shows. For any RefType besides folder or view, the browser is only reset.
			var ki = new KeyInfo(tvFolders.SelectedNode.Name);
			_IdeBrowser.Reset();
            Application.DoEvents();// get out of rightclick mode or will get an error on edit control [deadlock]
            _RaisedFiltersChanged = true;
			// Folders and views show filtered results when FiltersView1 has filters. Without
			// filters, they show the template child or template view found by the key's Id.
			switch (ki.RefType)
			{
				case KeyRefType.TFolder:
					if (FiltersView1.IsFiltered)
					{
						_IdeBrowser.ShowResults(FiltersView1.GetCriteria());
						break;
					}
					_IdeBrowser.ShowModels(Data.Templates.FindChild(ki.Id), true);
					break;
				case KeyRefType.TView:
					if (FiltersView1.IsFiltered)
					{
						_IdeBrowser.ShowResults(FiltersView1.GetCriteria());
						break;
					}
					_IdeBrowser.ShowModels(Data.TemplateViews.Find(ki.Id), true);
					break;
			}
		}
        /// <summary>
        /// Returns the page browser and the toolbar navigator to an empty state: the label reads "
        /// of 0", the pointer reads "0", and the buddy button and info text are cleared.
        /// </summary>
        void ResetSearchNavigator()
		{
			_IdeBrowser.ResetPageInfo();
            _CmdFetchLbl.Caption = " of 0";
			_CmdFetchPtr.Text = @"0";
			_CmdFetchPtr.BuddyButtonId = 0;
			cbModels.InfoText = null;
		}
		void SetSearchNavigator(SearchResultNavigator navigator)
		{
			// Does nothing until both toolbar controls exist. Otherwise, for example, TotalPages 5
			// produces the caption " of 5".
			if (_CmdFetchLbl == null || _CmdFetchPtr == null)
			{
				return;
			}
			_CmdFetchLbl.Caption = " of " + navigator.TotalPages;
			_CmdFetchPtr.Text = _IdeBrowser.PageText;
		}
		void IdeBrowser_OnFetchComplete(object sender, EventArgs e)
		{
			cbModels.InfoText = _IdeBrowser.ResultsText;
			SetSearchNavigator(_IdeBrowser.Navigator);
		}
		void IdeBrowser_OnSearchResult(object sender, SearchResultEventArgs e)
		{
			// A new result set rewrites both the page count and the pointer. For later pages of
			// the same search, only the pointer is set, to CurrentPage.
			if (e.IsNew)
			{
				SetSearchNavigator(e.Navigator);
				return;
			}
			_CmdFetchPtr.Text = Convert.ToString(e.Navigator.CurrentPage);
		}
		void IdeBrowser_OnStatusChanged(object sender, EventArgs e)
		{
            // Status text is cleared only once both the filters view and the browser are idle, so
            // whichever finishes last clears it.
            if (!FiltersView1.IsBusy 
				&& !_IdeBrowser.IsBusy)
            {
                ClearStatusText();
            }
		}
		void IdeBrowser_OnRestoreState(object sender, EventArgs e)
        {
        }

		/// <summary>
		/// Under a wait cursor, resets the browser, filter and navigator, and adjusts the find-by
		/// list. It then builds criteria from _SearchFor and FindBy and hands them to
		/// SetSearchMode. If no case matches, the empty SearchCriteria created first is passed on.
		/// </summary>
		void SetCriteria()
		{
			using (new WaitCursor())
			{
				var c = new SearchCriteria();
				_IdeBrowser.Clear();
				ResetFilter();
				ResetSearchNavigator();
				// These ListIndex assignments come before FindBy is read in the switch below. In
				// Ids mode the index is forced to 1 only when the previous find-by was one of the
				// two property options.
				if (_SearchMode == SearchOption.QueryMode)
				{
					_CmdFindBy.ListIndex = 1;
				}
				if (_SearchMode == SearchOption.IdsMode)
				{
					if (_PrevFindBy == (int) (MenuIdents.ModelPropertyOptUser) || _PrevFindBy == (int) (MenuIdents.ContainerPropertySiteSvc))
					{
						_CmdFindBy.ListIndex = 1;
					}
				}
				switch (_SearchFor)
				{
					case SearchKind.Models:
                        {
                            switch (FindBy)
						    {
							    case (int)MenuIdents.PrimaryAttributes:
								    c = new SearchCriteria(SearchKind.Models
								        ,_SearchMode == SearchOption.PropertyMode);
								    break;
							    case (int)MenuIdents.QueryByForm:
								    c = new SearchCriteria(SearchKind.Form, OriginKind.All,
								         _SearchMode == SearchOption.PropertyMode);
								    break;
							    case (int) MenuIdents.ModelPropertyOptUser:
							    {
									    // The property find-by options need Custom or Property
									    // mode, so any other mode is switched to Custom before the
									    // criteria are built. The first PropertySearchCriteria
									    // argument is false here and true for the container option
									    // below.
									    if(!(_SearchMode == SearchOption.CustomMode || _SearchMode== SearchOption.PropertyMode))
										{
											_SearchMode = SearchOption.CustomMode;
										}
									    c = new SearchCriteria(new PropertySearchCriteria(false,
										     _SearchMode == SearchOption.PropertyMode));
									    break;
							    }
							    case (int) MenuIdents.ContainerPropertySiteSvc:
								    {
									    if(!(_SearchMode == SearchOption.CustomMode || _SearchMode== SearchOption.PropertyMode))
										{
											_SearchMode = SearchOption.CustomMode;
										}
									    c = new SearchCriteria(new PropertySearchCriteria(true,
										     _SearchMode == SearchOption.PropertyMode));
								    }
								    break;
						    }
                            break;
                        }
                    // Container searches support only SearchLocGrp and QueryByForm. Their form
                    // criteria use OriginKind.Folder, whereas model form criteria use
                    // OriginKind.All.
                    case SearchKind.Container:
					    switch (FindBy)
					    {
						    case (int)MenuIdents.SearchLocGrp:
							    c = new SearchCriteria(SearchKind.Container,
							         _SearchMode == SearchOption.PropertyMode);
							    break;
						    case (int) MenuIdents.QueryByForm:
							    c = new SearchCriteria(SearchKind.Form, OriginKind.Folder,
							         _SearchMode == SearchOption.PropertyMode);
							    break;
					    }
					    break;
				    // Formula-model searches ignore FindBy entirely.
				    case SearchKind.FormulaModels:
					    c = new SearchCriteria(SearchKind.FormulaModels, 
						      _SearchMode == SearchOption.PropertyMode);
					    break;
                }
				// The current find-by is saved here for the Ids-mode check at the start of the
				// next call.
				_PrevFindBy = FindBy;
				// Zeroing _CmdFlags disables QuickModelView in CmdBar1_UpdateEvent until a
				// selection sets the flags again.
				_CmdFlags = 0;
				_CmdSearchExp.Text = String.Empty;
				SetSearchMode(c);
			}
		}
		#endregion
	}
}
