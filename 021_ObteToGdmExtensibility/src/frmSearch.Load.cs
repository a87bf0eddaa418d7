/*
 * Sets up the search window when it loads. It titles the form and picks browser columns from the
 * search kind, origin and option flags, then lays out the panels and registers the command
 * actions. It then builds either a ribbon or two toolbars, depending on the global ribbon setting;
 * both layouts assign the same command fields, which the rest of the method fills and configures.
 * Next it arranges three docking hosts and settles the starting search mode from the options, a
 * stored per-kind setting and the default-mode flags. Finally it loads existing criteria or
 * applies that mode, and wires the browser and settings events last.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremeReportControl;

namespace ObteTo.Gdm.Extensibility
{
	internal partial class frmSearch : Form, IAppExt
	{
		private void frmSearch_Load(object sender, EventArgs e)
		{
			// Layout stays suspended through the many position, size and anchor changes below and
			// resumes near the end, just before the browser events are attached.
			SuspendLayout();
			Icon = GlobalResources.LoadGlbResIcon(834);
			SettingsManager.RestoreState(this, 70, 85);
			SettingsManager.ApplyTheme(this);
			// Edit-criteria mode takes precedence over the search kind. In that mode only the
			// upper browser gets a caption and model columns; the selected-items caption and
			// columns are left as they were.
			if (_Options.HasFlag(SearchOption.EditCriteria))
			{
				Text = "Edit Criteria";
				cbModels.Text = "Models";
				_IdeBrowser.ShowColumns(IdeViewMode.Models);
			}
			else
			{
				switch (_SearchFor)
				{
					case SearchKind.Models:
						cbModels.Text = "Models";
						_IdeBrowser.ShowColumns(IdeViewMode.Models);
						// Only the None and Global origins set a title and selected-list caption;
						// any other origin leaves both unchanged for a model search.
						switch (_Origin)
						{
							case OriginKind.None:
								Text = _Options.HasFlag(SearchOption.ViewOnly) ? "View Models" : "Search Models";
								cbSelModels.Text = "Selected Models";
								_SelBrowser.ShowColumns(IdeViewMode.Models);
								break;
							case OriginKind.Global:
								Text = _Options.HasFlag(SearchOption.ViewOnly) ? "View Profiles" : "Search Profiles";
								cbSelModels.Text = "Selected Profiles";
								ShowColumns();
								break;
						}
						break;
					case SearchKind.Groups:
						Text = _Options.HasFlag(SearchOption.ViewOnly) ? "View Groups" : "Search Groups";
						cbModels.Text = "Groups";
						cbSelModels.Text = "Selected Groups";
						_IdeBrowser.ShowColumns(IdeViewMode.Groups);
						_SelBrowser.ShowColumns(IdeViewMode.Groups);
						break;
					case SearchKind.Templates:
						Text = _Options.HasFlag(SearchOption.ViewOnly) ? "View Templates" : "Search Templates";
						cbModels.Text = "Templates";
						cbSelModels.Text = "Selected Templates";
						_IdeBrowser.ShowColumns(IdeViewMode.Templates);
						_SelBrowser.ShowColumns(IdeViewMode.Templates);
						break;
				}
			}
			// Each child is pinned at its panel's origin, sized to the panel and anchored on the
			// sides it should grow with, so later resizing of the panels carries the children
			// along.
			soCmp.Location = new Point(0, 0);
			soCmp.Size = new Size(pnlOptions.Width, pnlOptions.Height);
			soCmp.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
			tvFolders.Location = new Point(0, 0);
			tvFolders.Size = new Size(pnlOptions.Width, pnlOptions.Height);
			tvFolders.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
			// The combo caption sits on the top 23 pixels of its panel and the list fills the
			// rest. For a browser panel 300 pixels high, rptModels starts at y = 23 and is 277
			// high.
			cbModels.Location = new Point(0, 0);
			cbModels.Width = pnlBrowser.Width;
			cbModels.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
			rptModels.Location = new Point(0, 23);
			rptModels.Size = new Size(pnlBrowser.Width, pnlBrowser.Height - 23);
			rptModels.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
			cbSelModels.Location = new Point(0, 0);
			cbSelModels.Width = pnlSelModels.Width;
			cbSelModels.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
			rptSelModels.Location = new Point(0, 23);
			rptSelModels.Size = new Size(pnlSelModels.Width, pnlSelModels.Height - 23);
			rptSelModels.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
			pnlModels.Location = new Point(0, 23);
			pnlModels.Size = new Size(pnlBrowser.Width, pnlBrowser.Height - 23);
			pnlModels.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
			FiltersView1.Location = new Point(0, 0);
			FiltersView1.Size = new Size(pnlFltBase.ClientSize.Width, pnlFltBase.ClientSize.Height);
			FiltersView1.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
			// Each action pairs a numeric id with a caption, tooltip and description. Most
			// controls added to the ribbon or toolbars below refer to these ids, and the shortcuts
			// further down map keys to them.
			CmdBar1.Icons = ResourceManager.MenuIcons;
			CmdBar1.EnableActions();
			CmdBar1.AddAction(962, "Search for:", "Search for", ResModule.LoadResMenuString(962));
			CmdBar1.AddAction(963, "Search by:", "Search by", ResModule.LoadResMenuString(963));
			CmdBar1.AddAction(952, "Look for:", "Look for", ResModule.LoadResMenuString(952));
			CmdBar1.AddAction(950, "Find", "Find now", ResModule.LoadResMenuString(950));
			CmdBar1.AddAction(969, "Clear Results", "Clear search results", ResModule.LoadResMenuString(969));
			CmdBar1.AddAction(970, "Clear Settings", "Clear search settings", ResModule.LoadResMenuString(970));
			CmdBar1.AddAction(620, "Search Window", "New search window", ResModule.LoadResMenuString(620));
			CmdBar1.AddAction(971, "Save Search", "Save search", ResModule.LoadResMenuString(971));
			CmdBar1.AddAction(966, "&Quick Search", "", ResModule.LoadResMenuString(966));
			CmdBar1.AddAction(965, "&Simple Search", "", ResModule.LoadResMenuString(965));
			CmdBar1.AddAction(967, "&Criteria Search", "", ResModule.LoadResMenuString(967));
			CmdBar1.AddAction(968, "C&ustom Search", "", ResModule.LoadResMenuString(968));
			CmdBar1.AddAction(972, "Use Strict &Matching", "", ResModule.LoadResMenuString(972));
			CmdBar1.AddAction(961, "Filter", "Results Filter", ResModule.LoadResMenuString(961));
			CmdBar1.AddAction(954, "First", "", ResModule.LoadResMenuString(954));
			CmdBar1.AddAction(955, "Previous", "", ResModule.LoadResMenuString(955));
			CmdBar1.AddAction(956, "Page:", "Current Page", ResModule.LoadResMenuString(956));
			CmdBar1.AddAction(958, " of 0", "Available Pages", ResModule.LoadResMenuString(958));
			CmdBar1.AddAction(959, "Next", "", ResModule.LoadResMenuString(959));
			CmdBar1.AddAction(960, "Last", "", ResModule.LoadResMenuString(960));
			CmdBar1.AddAction(977, "Show All", "", ResModule.LoadResMenuString(977));
			CmdBar1.AddAction(953, "Stop", "", ResModule.LoadResMenuString(953));
			CmdBar1.AddAction(804, "Refresh", "", ResModule.LoadResMenuString(804));
			CmdBar1.AddAction(964, "Options", "", ResModule.LoadResMenuString(964));
			CmdBar1.AddAction(1727, "Get Selected", "", ResModule.LoadResMenuString(1727));
			CmdBar1.AddAction(1725, "Add Selected", "", ResModule.LoadResMenuString(1725));
			CmdBar1.AddAction(1726, "Remove Selected", "", ResModule.LoadResMenuString(1726));
			CmdBar1.AddAction(979, "Get Criteria", "", ResModule.LoadResMenuString("Search", 979));
			CmdBar1.AddAction(754, "&Copy", "", ResModule.LoadResMenuString(754));
			CmdBar1.AddAction(755, "&Paste", "", ResModule.LoadResMenuString(755));
			CmdBar1.AddAction(760, "Select &All", "", ResModule.LoadResMenuString(760));
			CmdBar1.AddAction(505, "Print Preview", "", ResModule.LoadResMenuString(505));
			CmdBar1.AddAction(506, "Print", "", ResModule.LoadResMenuString(506));
			CmdBar1.AddAction(833, "&Properties", "", ResModule.LoadResMenuString(833));
			CmdBar1.AddAction(708, "My Groups", "", ResModule.LoadResMenuString("Search", 708));
			CmdBar1.AddAction(710, "Shared Groups", "", ResModule.LoadResMenuString("Search", 710));
			CmdBar1.AddAction(712, "Global Groups", "", ResModule.LoadResMenuString("Search", 712));
			CmdBar1.AddAction(1119, "Categories", "", ResModule.LoadResMenuString("Search", 1119));
			CmdBar1.AddAction(1145, "Suppliers", "", ResModule.LoadResMenuString("Search", 1145));
			CmdBar1.AddAction(1148, "Packages", "", ResModule.LoadResMenuString("Search", 1148));
			CmdBar1.AddAction(1201, "Templates", "", ResModule.LoadResMenuString("Search", 1201));
			CmdBar1.AddAction(1227, "Template Views", "", ResModule.LoadResMenuString("Search", 1227));
			CmdBar1.AddAction(1489, "Formulas", "", ResModule.LoadResMenuString("Search", 1489));
			CmdBar1.AddAction(1731, "OK", "", ResModule.LoadResMenuString(1731));
			CmdBar1.AddAction(1732, "Cancel", "", ResModule.LoadResMenuString(1732));
			// Both branches must assign _CmdFindBy, _CmdSearchExp, _CmdOptions, _CmdFilterExp,
			// _CmdFetchPtr and _CmdFetchLbl, because everything after the branch uses them without
			// null checks.
			if (GlobalSettings.RibbonUI)
			{
				RibbonBar ribbonBar = CmdBar1.AddRibbonBar("Ribbon", RibbonBarOption.HideMinimize | RibbonBarOption.HideQuickAccess);
				SettingsManager.ApplyTheme(CmdBar1);
				RibbonTab ribbonTab = ribbonBar.AddTab(309, "&Home", RibbonTabOption.None);
				RibbonGroup ribbonGroup = ribbonTab.AddGroup("Selection", 754, RibbonGroupOption.None);
				// The get, add and remove selection commands appear only when the window is
				// neither view-only nor editing criteria. Get Criteria joins Get Selected only in
				// quick-find mode.
				if (!_Options.HasFlag(SearchOption.ViewOnly) && !_Options.HasFlag(SearchOption.EditCriteria))
				{
					if (_Options.HasFlag(SearchOption.QuickFind))
					{
						ribbonGroup.AddEx(XTPControlType.xtpControlButton, 1727);
						ribbonGroup.AddEx(XTPControlType.xtpControlButton, 979);
					}
					else
					{
						ribbonGroup.AddEx(XTPControlType.xtpControlButton, 1727);
					}
					// Add and Remove Selected appear only with QS_FORMULAS, the same flag that
					// enables multiple selection in rptModels and keeps the selected-items pane
					// open.
					if (_Options.HasFlag(SearchOption.QS_FORMULAS))
					{
						ribbonGroup.AddEx(XTPControlType.xtpControlButton, 1725, CommandBarControlOption.Enabled);
						ribbonGroup.AddEx(XTPControlType.xtpControlButton, 1726);
					}
				}
				ribbonGroup.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.Enabled);
				ribbonGroup.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.Enabled);
				if (_Options.HasFlag(SearchOption.QS_FORMULAS))
				{
					ribbonGroup.AddEx(XTPControlType.xtpControlButton, 760, CommandBarControlOption.Hidden);
				}
				ribbonGroup = ribbonTab.AddGroup("Search", 950, RibbonGroupOption.None);
				_CmdFindBy = ribbonGroup.AddEx(XTPControlType.xtpControlComboBox, 963, "Search by")
					.AsType<CommandBarComboBox>();
				_CmdOptions = ribbonGroup.AddEx(XTPControlType.xtpControlPopup, 964, CommandBarControlOption.Enabled | CommandBarControlOption.Caption | CommandBarControlOption.Icon);
				// These ribbon buttons get a height of 23 passed through SetDpiY and truncated to
				// an int.
				_CmdOptions.Height = (int)GdmGlobals.SetDpiY(23f);
				CommandBarControl clearButton = ribbonGroup.AddEx(XTPControlType.xtpControlButton, 970, CommandBarControlOption.Enabled | CommandBarControlOption.Caption | CommandBarControlOption.Icon);
				clearButton.Height = (int)GdmGlobals.SetDpiY(23f);
				ribbonGroup.AddEx(XTPControlType.xtpControlButton, 969);
				_CmdSearchExp = ribbonGroup.AddEx(XTPControlType.xtpControlComboBox, 952, "Look for", CommandBarControlOption.Enabled)
					.AsType<CommandBarComboBox>();
				CommandBarControl findButton = ribbonGroup.AddEx(XTPControlType.xtpControlButton, 950, CommandBarControlOption.Enabled | CommandBarControlOption.Caption | CommandBarControlOption.Icon);
				findButton.Height = (int)GdmGlobals.SetDpiY(23f);
				ribbonGroup.AddEx(XTPControlType.xtpControlButton, 804);
				// The Results group holds the filter box and the paging controls: first, previous,
				// the current page box, the " of N" label, next, last, Show All and Stop.
				ribbonGroup = ribbonTab.AddGroup("Results", 313, RibbonGroupOption.None);
				_CmdFilterExp = ribbonGroup.AddEx(XTPControlType.xtpControlEdit, 961)
					.AsType<CommandBarEdit>();
				ribbonGroup.AddEx(XTPControlType.xtpControlButton, 954, CommandBarControlOption.Enabled);
				ribbonGroup.AddEx(XTPControlType.xtpControlButton, 955);
				_CmdFetchPtr = (CommandBarEdit)ribbonGroup.AddEx(XTPControlType.xtpControlEdit, 956);
				_CmdFetchLbl = ribbonGroup.AddEx(XTPControlType.xtpControlLabel, 958, " of 0");
				ribbonGroup.AddEx(XTPControlType.xtpControlButton, 959);
				ribbonGroup.AddEx(XTPControlType.xtpControlButton, 960);
				ribbonGroup.AddEx(XTPControlType.xtpControlButton, 977);
				ribbonGroup.AddEx(XTPControlType.xtpControlButton, 953);
				ribbonGroup = ribbonTab.AddGroup("Printing", 505, RibbonGroupOption.None);
				ribbonGroup.AddEx(XTPControlType.xtpControlButton, 505);
				ribbonGroup.AddEx(XTPControlType.xtpControlButton, 506);
				// OK and Cancel are added only when editing criteria.
				if (_Options.HasFlag(SearchOption.EditCriteria))
				{
					ribbonGroup = ribbonTab.AddGroup("Commit", 1731, RibbonGroupOption.None);
					ribbonGroup.AddEx(XTPControlType.xtpControlButton, 1731);
					ribbonGroup.AddEx(XTPControlType.xtpControlButton, 1732);
				}
				_CmdFindBy.Width = 170;
				_CmdSearchExp.Width = 300;
				_CmdFilterExp.Width = 278;
			}
			else
			{
				// Without the ribbon, a stretched Standard bar holds the search controls and an
				// Actions bar holds the selection, printing and paging commands.
				CommandBar commandBar = CmdBar1.Add("Standard", CommandBarOption.NotCustomizable | CommandBarOption.Stretched);
				CommandBarControl commandBarControl = commandBar.AddEx(XTPControlType.xtpControlLabel, 717, CommandBarControlOption.Caption);
				// The label with id 717 shows only for model and group searches, the same kinds
				// that make the search-by combo visible further down.
				commandBarControl.Visible = _SearchFor == SearchKind.Models || _SearchFor == SearchKind.Groups;
				_CmdFindBy = commandBar.AddEx(XTPControlType.xtpControlComboBox, 963, "Search by")
					.AsType<CommandBarComboBox>();
				// Label controls with id 0 and a fixed width of a few pixels sit between
				// neighbouring controls to space them apart.
				_ = commandBar.AddEx(XTPControlType.xtpControlLabel, 0)
					.Width = 2;
				_CmdOptions = commandBar.AddEx(XTPControlType.xtpControlPopup, 964, CommandBarControlOption.Caption | CommandBarControlOption.Icon);
				_ = commandBar.AddEx(XTPControlType.xtpControlLabel, 0)
					.Width = 3;
				_CmdSearchExp = commandBar.AddEx(XTPControlType.xtpControlComboBox, 952, "Look for")
					.AsType<CommandBarComboBox>();
				_ = commandBar.AddEx(XTPControlType.xtpControlLabel, 0)
					.Width = 3;
				commandBar.AddEx(XTPControlType.xtpControlButton, 950, CommandBarControlOption.Caption | CommandBarControlOption.Icon);
				commandBar.AddEx(XTPControlType.xtpControlButton, 804);
				commandBar.AddEx(XTPControlType.xtpControlButton, 970, CommandBarControlOption.Enabled);
				commandBar.AddEx(XTPControlType.xtpControlButton, 969);
				_CmdFilterExp = commandBar.AddEx(XTPControlType.xtpControlEdit, 961, CommandBarControlOption.None)
					.AsType<CommandBarEdit>();
				commandBar = CmdBar1.Add("Actions", CommandBarOption.NotCustomizable);
				if (_Options.HasFlag(SearchOption.EditCriteria))
				{
					commandBar.AddEx(XTPControlType.xtpControlButton, 1731, CommandBarControlOption.Enabled | CommandBarControlOption.Caption | CommandBarControlOption.Icon);
					commandBar.AddEx(XTPControlType.xtpControlButton, 1732, CommandBarControlOption.Caption | CommandBarControlOption.Icon);
					_ = commandBar.AddEx(XTPControlType.xtpControlLabel, 0)
						.Width = 3;
				}
				if (!_Options.HasFlag(SearchOption.ViewOnly) && !_Options.HasFlag(SearchOption.EditCriteria))
				{
					if (_Options.HasFlag(SearchOption.QuickFind))
					{
						CommandBarControl getSelectedPopup = commandBar.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1727, CommandBarControlOption.Caption | CommandBarControlOption.Icon);
						_ = getSelectedPopup.AddEx(XTPControlType.xtpControlButton, 1727);
						_ = getSelectedPopup.AddEx(XTPControlType.xtpControlButton, 979);
					}
					else
					{
						commandBar.AddEx(XTPControlType.xtpControlButton, 1727, CommandBarControlOption.Caption | CommandBarControlOption.Icon);
					}
					if (_Options.HasFlag(SearchOption.QS_FORMULAS))
					{
						commandBar.AddEx(XTPControlType.xtpControlButton, 1725, CommandBarControlOption.Enabled);
						commandBar.AddEx(XTPControlType.xtpControlButton, 1726);
					}
				}
				commandBar.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.Enabled | CommandBarControlOption.Caption | CommandBarControlOption.Icon);
				if (_Options.HasFlag(SearchOption.QS_FORMULAS))
				{
					commandBar.AddEx(XTPControlType.xtpControlButton, 760, CommandBarControlOption.Hidden);
				}
				commandBar.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.Enabled);
				commandBar.AddEx(XTPControlType.xtpControlButton, 505, CommandBarControlOption.Enabled);
				commandBar.AddEx(XTPControlType.xtpControlButton, 506);
				CommandBarControl ex = commandBar.AddEx(XTPControlType.xtpControlLabel, 0, CommandBarControlOption.None);
				ex.Width = 3;
				commandBar.AddEx(XTPControlType.xtpControlButton, 954, CommandBarControlOption.None);
				commandBar.AddEx(XTPControlType.xtpControlButton, 955, CommandBarControlOption.None);
				ex = commandBar.AddEx(XTPControlType.xtpControlLabel, 0, CommandBarControlOption.None);
				ex.Width = 5;
				_CmdFetchPtr = commandBar.AddEx(XTPControlType.xtpControlEdit, 956, CommandBarControlOption.Enabled)
					.AsType<CommandBarEdit>();
				_CmdFetchLbl = commandBar.AddEx(XTPControlType.xtpControlLabel, 958, " of 0", CommandBarControlOption.None);
				commandBar.AddEx(XTPControlType.xtpControlButton, 959, CommandBarControlOption.Enabled);
				commandBar.AddEx(XTPControlType.xtpControlButton, 960, CommandBarControlOption.None);
				ex = commandBar.AddEx(XTPControlType.xtpControlLabel, 0, CommandBarControlOption.None);
				ex.Width = 5;
				commandBar.AddEx(XTPControlType.xtpControlButton, 977, CommandBarControlOption.Enabled);
				ex = commandBar.AddEx(XTPControlType.xtpControlLabel, 0, CommandBarControlOption.None);
				ex.Width = 5;
				commandBar.AddEx(XTPControlType.xtpControlButton, 953, CommandBarControlOption.Enabled);
				_CmdFindBy.Width = 130;
				_CmdSearchExp.Width = 250;
				_CmdFilterExp.Width = 288;
			}
			// The shortcuts call the actions registered above. For example, Alt+PageUp
			// (Keys.Prior) runs 955 "Previous", F5 runs "Refresh" and Escape runs "Stop".
			CmdBar1.AddShortcut(Keys.Control, Keys.C, 754);
			CmdBar1.AddShortcut(Keys.Control, Keys.V, 755);
			CmdBar1.AddShortcut(Keys.Control, Keys.A, 760);
			CmdBar1.AddShortcut(Keys.Alt, Keys.Home, 954);
			CmdBar1.AddShortcut(Keys.Alt, Keys.End, 960);
			CmdBar1.AddShortcut(Keys.Alt, Keys.Prior, 955);
			CmdBar1.AddShortcut(Keys.Alt, Keys.Next, 959);
			CmdBar1.AddShortcut(Keys.F5, 804);
			CmdBar1.AddShortcut(Keys.Escape, 953);
			_StatusBar = CmdBar1.StatusBar;
			// The status bar has three panes: pane 0 stretches to fill the free width, pane 1 is
			// 150 wide and pane 2 is 90 wide.
			_StatusMsg = _StatusBar.AddPane(0, StatusPaneOption.Stretch);
			_StatusInfo = _StatusBar.AddPane(1, 150, StatusPaneOption.None);
			_StatusProgress = _StatusBar.AddPane(2, 90, StatusPaneOption.None);
			_StatusBar.Visible = true;
			_CmdPopup = CmdBar1.Add("Shortcut", XTPBarPosition.xtpBarPopup);
			// Search-by entries are added only where _SearchBy carries the matching kind flag. A
			// template search leaves the combo's visibility as set elsewhere.
			switch (_SearchFor)
			{
				case SearchKind.Models:
					_CmdFindBy.Visible = true;
					if (_SearchBy.HasFlag(SearchKind.Models))
					{
						_CmdFindBy.AddItemEx("Default", 1203);
					}
					if (_SearchBy.HasFlag(SearchKind.Events))
					{
						_CmdFindBy.AddItemEx("Events", 1209);
					}
					// Mask 12 tests the option bits worth 4 and 8. The template and view property
					// entries need one of those bits as well as the TemplateViews flag.
					if (((int)_Options & 12) > 0 && _SearchBy.HasFlag(SearchKind.TemplateViews))
					{
						_CmdFindBy.AddItemEx("Template Properties", 1217);
						_CmdFindBy.AddItemEx("View Properties", 1229);
					}
					break;
				case SearchKind.Groups:
					_CmdFindBy.Visible = true;
					if (_SearchBy.HasFlag(SearchKind.Groups))
					{
						_CmdFindBy.AddItemEx("Default", 708);
					}
					if (_SearchBy.HasFlag(SearchKind.Events))
					{
						_CmdFindBy.AddItemEx("Events", 1209);
					}
					break;
				case SearchKind.Templates:
					if (_SearchBy.HasFlag(SearchKind.Templates))
					{
						_CmdFindBy.AddItemEx("Default", 1201);
					}
					break;
			}
			// An index is set only when at least one item was added, so a combo left empty gets no
			// selection.
			if (_CmdFindBy.ListCount > 0)
			{
				_CmdFindBy.ListIndex = 1;
			}
			_CmdSearchExp.EditHint = "Type an expression to search";
			_CmdSearchExp.EditIconId = 952;
			_CmdSearchExp.AutoComplete = true;
			_CmdSearchExp.DropDownListStyle = true;
			// Mask 3 tests the option bits worth 1 and 2; the look-for combo shows only if either
			// is set.
			_CmdSearchExp.Visible = ((int)_Options & 3) > 0;
			_CmdFilterExp.EditIconId = 1780;
			_CmdFilterExp.BeginGroup = !_Options.HasFlag(SearchOption.EditCriteria);
			_CmdFilterExp.EditHint = "Type expression to filter results";
			_CmdFilterExp.TooltipText = "Filter";
			_CmdFetchPtr.Text = "0";
			_CmdFetchPtr.EditStyle = XTPCommandBarEditStyle.xtpEditStyleRight;
			_CmdFetchPtr.Width = 75;
			_CmdFetchLbl.DescriptionText = ResModule.LoadResMenuString(958);
			_CmdFetchLbl.Width = 65;
			// Each of the four mode flags adds its own radio item to the options popup. The
			// strict-matching toggle is always added, but it is disabled for read-only searches.
			if (_Options.HasFlag(SearchOption.Simple))
			{
				_CmdOptions.AddEx(XTPControlType.xtpControlRadioButton, 965);
			}
			if (_Options.HasFlag(SearchOption.Quick))
			{
				_CmdOptions.AddEx(XTPControlType.xtpControlRadioButton, 966);
			}
			if (_Options.HasFlag(SearchOption.Criteria))
			{
				_CmdOptions.AddEx(XTPControlType.xtpControlRadioButton, 967);
			}
			if (_Options.HasFlag(SearchOption.Custom))
			{
				_CmdOptions.AddEx(XTPControlType.xtpControlRadioButton, 968);
			}
			_CmdOptions.AddEx(XTPControlType.xtpControlButton, 972, CommandBarControlOption.Toggleable).Enabled = !_Options.HasFlag(SearchOption.ReadOnly);
			// The first of Simple, Quick, Criteria and Custom found in that order becomes
			// _SearchMode and has its radio item checked. Each enable mask is 0xF with one bit
			// cleared (0xE, 0xD, 0xB, 7). For example, with _Options & 0xF equal to 1 the Simple
			// item tests 1 & 0xE = 0 and is disabled.
			if (_Options.HasFlag(SearchOption.Simple))
			{
				CommandBarControl simpleModeItem = _CmdOptions.Controls.Find(XTPControlType.xtpControlRadioButton, 965, Type.Missing, true);
				if (simpleModeItem != null)
				{
					simpleModeItem.Checked = true;
					simpleModeItem.Enabled = ((int)_Options & 0xE) > 0;
				}
				_SearchMode = SearchOption.Simple;
			}
			else if (_Options.HasFlag(SearchOption.Quick))
			{
				CommandBarControl quickModeItem = _CmdOptions.Controls.Find(XTPControlType.xtpControlRadioButton, 966, Type.Missing, true);
				if (quickModeItem != null)
				{
					quickModeItem.Checked = true;
					quickModeItem.Enabled = ((int)_Options & 0xD) > 0;
				}
				_SearchMode = SearchOption.Quick;
			}
			else if (_Options.HasFlag(SearchOption.Criteria))
			{
				CommandBarControl criteriaModeItem = _CmdOptions.Controls.Find(XTPControlType.xtpControlRadioButton, 967, Type.Missing, true);
				if (criteriaModeItem != null)
				{
					criteriaModeItem.Checked = true;
					criteriaModeItem.Enabled = ((int)_Options & 0xB) > 0;
				}
				_SearchMode = SearchOption.Criteria;
			}
			else if (_Options.HasFlag(SearchOption.Custom))
			{
				CommandBarControl customModeItem = _CmdOptions.Controls.Find(XTPControlType.xtpControlRadioButton, 968, Type.Missing, true);
				if (customModeItem != null)
				{
					customModeItem.Checked = true;
					customModeItem.Enabled = ((int)_Options & 7) > 0;
				}
				_SearchMode = SearchOption.Custom;
			}
			// rptModels is placed again, this time at the origin of pnlRptBase and sized to that
			// panel's client area, replacing the browser-panel placement made above.
			rptModels.Location = new Point(0, 0);
			rptModels.Size = new Size(pnlRptBase.ClientSize.Width, pnlRptBase.ClientSize.Height);
			rptModels.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
			// Multiple row selection is allowed only with QS_FORMULAS.
			rptModels.MultipleSelection = _Options.HasFlag(SearchOption.QS_FORMULAS);
			rptModels.PaintManager.SetPreviewIndent(20, -3, 9, 1);
			rptModels.Icons = ResourceManager.ReportIcons;
			rptModels.SetCustomDraw(XTPReportCustomDraw.xtpCustomBeforeDrawRow);
			pnlSelModels.AllowDrop = true;
			rptSelModels.Icons = ResourceManager.ReportIcons;
			rptSelModels.PaintManager.SetPreviewIndent(20, -3, 9, 1);
			rptSelModels.PaintManager.TreeIndent = 10;
			DkPane1.SetCommandBars(CmdBar1.GetDispatch());
			// DkPane1's panes cannot be closed, hidden, floated or docked by the user. The
			// criteria options pane is attached to pnlOptions by its window handle and then
			// closed, so the window opens without it.
			DkPane1.Options.DefaultPaneOptions = PaneOptions.PaneNoCloseable | PaneOptions.PaneNoHideable | PaneOptions.PaneNoFloatable | PaneOptions.PaneNoDockable;
			DkPane1.Options.HideClient = false;
			DkPane1.PaintManager.ShowCaption = true;
			Pane p = DkPane1.CreatePane(1, 225, 100, DockingDirection.DockLeftOf, null);
			p.Title = "Criteria Search";
			p.MinTrackSize.Width = 225;
			p.Handle = pnlOptions.Handle.ToInt32();
			p.Select();
			p.Close();
			p.Close();
			DkPane2.Options.DefaultPaneOptions = PaneOptions.PaneNoCaption;
			DkPane2.Options.HideClient = true;
			DkPane2.PaintManager.ShowCaption = false;
			// The browser panel docks on top and the selected-items panel below it, each at least
			// 100 high. The lower pane is closed for view-only windows and for any window without
			// QS_FORMULAS.
			p = DkPane2.CreatePane(1, 200, 300, DockingDirection.DockTopOf, null);
			p.MinTrackSize.Height = 100;
			p.Handle = pnlBrowser.Handle.ToInt32();
			p.Select();
			p = DkPane2.CreatePane(2, 200, 120, DockingDirection.DockBottomOf, DkPane2.get_Panes(1));
			p.MinTrackSize.Height = 100;
			p.Handle = pnlSelModels.Handle.ToInt32();
			p.Select();
			if (_Options.HasFlag(SearchOption.ViewOnly) || !_Options.HasFlag(SearchOption.QS_FORMULAS))
			{
				p.Close();
			}
			DkPane3.Options.DefaultPaneOptions = PaneOptions.PaneNoCloseable | PaneOptions.PaneNoFloatable | PaneOptions.PaneNoCaption;
			DkPane3.Options.HideClient = true;
			DkPane3.PaintManager.HighlightActiveCaption = false;
			// The Filters pane is held to the filter view's minimum height and starts closed. The
			// Models pane holding pnlRptBase docks beneath it.
			p = DkPane3.CreatePane(1, FiltersView1.MinimumSize.Height, FiltersView1.MinimumSize.Height, DockingDirection.DockTopOf, null);
			p.Title = "Filters";
			p.SetHeightLimit(FiltersView1.MinimumSize.Height);
			p.Handle = pnlFltBase.Handle.ToInt32();
			p.Select();
			p.Close();
			p = DkPane3.CreatePane(2, 100, 140, DockingDirection.DockBottomOf, DkPane3.get_Panes(1));
			p.Title = "Models";
			p.Handle = pnlRptBase.Handle.ToInt32();
			p.Select();
			// Existing criteria are loaded as given. Otherwise the search mode is worked out first
			// and then applied through SetCriteria.
			if (_Criteria != null)
			{
				InitCriteria();
			}
			else
			{
				// The stored mode is consulted only when all four low option bits are set (value
				// 15) and none of the bits in 0xF000 are. The key depends on the search kind and
				// defaults to 15. Any stored value that is not exactly one of the four modes,
				// including that default, keeps the mode chosen above.
				if (((int)_Options & 0xF) == 15 && ((int)_Options & 0xF000) == 0)
				{
					SearchOption searchOption = SearchOption.None;
					switch (_SearchFor)
					{
						case SearchKind.Templates:
						case SearchKind.TemplateViews:
							searchOption = (SearchOption)SettingsManager.GetRegValueAsInteger(SettingsManager.UserSettingsPath, "TemplatesSearchKind", 15);
							break;
						case SearchKind.Models:
						case SearchKind.AdHocModels:
							searchOption = (SearchOption)SettingsManager.GetRegValueAsInteger(SettingsManager.UserSettingsPath, "ModelsSearchKind", 15);
							break;
						case SearchKind.Groups:
						case SearchKind.SharedGroups:
							searchOption = (SearchOption)SettingsManager.GetRegValueAsInteger(SettingsManager.UserSettingsPath, "GroupsSearchKind", 15);
							break;
					}
					switch (searchOption)
					{
						default:
							searchOption = _SearchMode;
							break;
						case SearchOption.Simple:
						case SearchOption.Quick:
						case SearchOption.Criteria:
						case SearchOption.Custom:
							break;
					}
					_SearchMode = searchOption;
				}
				// The default-mode flags override both the first-flag choice and the stored value,
				// with DefaultQuick taking precedence over DefaultCriteria, then DefaultCustom.
				if (_Options.HasFlag(SearchOption.DefaultQuick))
				{
					_SearchMode = SearchOption.Quick;
				}
				else if (_Options.HasFlag(SearchOption.DefaultCriteria))
				{
					_SearchMode = SearchOption.Criteria;
				}
				else if (_Options.HasFlag(SearchOption.DefaultCustom))
				{
					_SearchMode = SearchOption.Custom;
				}
				if (_Options.HasFlag(SearchOption.ApplyAll))
				{
					FiltersView1.ViewMode = FiltersViewMode.Standard;
				}
				else if (_Options.HasFlag(SearchOption.ApplyAvail))
				{
					FiltersView1.ViewMode = FiltersViewMode.Compact;
				}
				else if (_Options.HasFlag(SearchOption.ApplySel))
				{
					FiltersView1.ViewMode = FiltersViewMode.Simple;
				}
				SetCriteria();
			}
			// This runs after both branches. When none of the bits in 0x70000 are set, the filter
			// view mode comes from the "DefaultFiltersView" setting (0 if absent), replacing any
			// mode set above.
			if (((int)_Options & 0x70000) == 0)
			{
				FiltersView1.ViewMode = (FiltersViewMode)SettingsManager.GetValueAsInteger("DefaultFiltersView", 0);
			}
			// The browser events are attached only after every command field and pane has been set
			// up, since their handlers belong to this form.
			SettingsManager.OnChange += SettingsManager_OnChange;
			ResumeLayout();
			_IdeBrowser.OnSearchResult += IdeBrowser_OnSearchResult;
			_IdeBrowser.OnFetchComplete += IdeBrowser_OnFetchComplete;
			_IdeBrowser.OnRestoreState += IdeBrowser_OnRestoreState;
			_IdeBrowser.OnStatusChanged += IdeBrowser_OnStatusChanged;
		}
	}
}
