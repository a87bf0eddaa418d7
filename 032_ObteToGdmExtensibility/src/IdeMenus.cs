using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxXtremeCommandBars;
using ObteTo.Gdm.Core;
using Ixbetia.WinADL;

namespace ObteTo.Gdm.Extensibility
{
    [System.CLSCompliant(false)]
    public abstract partial class IdeMenus : IMenus
    {
        private MdiClient _MdiClient;
        private Form _MdiOwner;
        private AxCommandBars _CmdBars;
        private XtremeCommandBars.CommandBarActions _Actions;
        private XtremeCommandBars.TabWorkspace _Tabs;
        private XtremeCommandBars.StatusBar _StatusBar;
        private XtremeCommandBars.StatusBarPane _StatusPane;
        private XtremeCommandBars.CommandBar _ContextMenu;
        private XtremeCommandBars.RibbonBar _RibbonBar;
        private XtremeCommandBars.RibbonTab _HomeTab;
        private XtremeCommandBars.RibbonTab _ViewTab;
        private XtremeCommandBars.RibbonTab _ChartTab;
        private XtremeCommandBars.RibbonTab _ToolsTab;
        private XtremeCommandBars.RibbonTab _SearchTab;
        private XtremeCommandBars.CommandBarPopup _SysMenu;
        private XtremeCommandBars.CommandBar _FileMenu;
        private XtremeCommandBars.CommandBar _EditMenu;
        private XtremeCommandBars.CommandBar _ViewMenu;
        private XtremeCommandBars.CommandBar _ToolsMenu;
        private XtremeCommandBars.CommandBar _WindowMenu;
        private XtremeCommandBars.CommandBar _HelpMenu;
        private XtremeCommandBars.CommandBar _PanesMenu;
        private XtremeCommandBars.CommandBar _ToolBarsMenu;
        private XtremeCommandBars.CommandBar _FileNewMenu;
        private XtremeCommandBars.CommandBar _FileOpenMenu;
        private XtremeCommandBars.CommandBar _FileSaveAsMenu;
        private XtremeCommandBars.MiniToolBar _MiniToolBar;
        private XtremeCommandBars.CommandBar _StdToolBar;
        private XtremeCommandBars.CommandBar _EditToolBar;
        private XtremeCommandBars.CommandBar _ViewToolBar;
        private XtremeCommandBars.CommandBar _ChartToolBar;
        private XtremeCommandBars.CommandBar _SearchToolBar;
        private XtremeCommandBars.CommandBar _ResultsToolBar;
        private XtremeCommandBars.CommandBar _StdToolBarNewMenu;
        private XtremeCommandBars.CommandBar _StdToolBarOpenMenu;
        private XtremeCommandBars.CommandBar _StdToolBarSaveAsMenu;
        private XtremeCommandBars.CommandBarEdit _FilterExp;
        private XtremeCommandBars.CommandBarEdit _FetchPtr;
        private XtremeCommandBars.CommandBarControl _FetchLbl;
        private XtremeCommandBars.CommandBarComboBox _SearchExp;
        private XtremeCommandBars.CommandBarComboBox _SearchFor;
        private XtremeCommandBars.CommandBarComboBox _SearchBy;
        private XtremeCommandBars.StatusBarPane _LineStatusPane;
        private XtremeCommandBars.StatusBarPane _ColumnStatusPane;
        private XtremeCommandBars.StatusBarPane _InfoStatusPane;
        private XtremeCommandBars.StatusBarPane _ProgressStatusPane;
        private HashSet<XtremeCommandBars.CommandBarControl> _SyncCtls;
        private Dictionary<Type, bool> _TabStates;
        private CmdBarWindow _CmdBarWindow;
        private bool _StatusStyleChanged;
        private bool _Initialized;
        private bool _IsBusy;
        /// <summary>
        /// Gets or sets the home tab.
        /// </summary>
        /// <value>The home tab.</value>
        public XtremeCommandBars.RibbonTab HomeTab { get => _HomeTab; protected internal set => _HomeTab = value; }
        /// <summary>
        /// Gets or sets the chart tab.
        /// </summary>
        /// <value>The chart tab.</value>
        public XtremeCommandBars.RibbonTab ChartTab { get => _ChartTab; protected internal set => _ChartTab = value; }
        /// <summary>
        /// Gets or sets the tools tab.
        /// </summary>
        /// <value>The tools tab.</value>
        public XtremeCommandBars.RibbonTab ToolsTab { get => _ToolsTab; protected internal set => _ToolsTab = value; }
        /// <summary>
        /// Gets or sets the view tab.
        /// </summary>
        /// <value>The view tab.</value>
        public XtremeCommandBars.RibbonTab ViewTab { get => _ViewTab; protected internal set => _ViewTab = value; }
        /// <summary>
        /// Gets or sets the chart tool bar.
        /// </summary>
        /// <value>The chart tool bar.</value>
        public XtremeCommandBars.CommandBar ChartToolBar { get => _ChartToolBar; protected internal set => _ChartToolBar = value; }
        /// <summary>
        /// Gets or sets the view tool bar.
        /// </summary>
        /// <value>The view tool bar.</value>
        public XtremeCommandBars.CommandBar ViewToolBar { get => _ViewToolBar; protected internal set => _ViewToolBar = value; }
        /// <summary>
        /// Gets or sets the edit tool bar.
        /// </summary>
        /// <value>The edit tool bar.</value>
        public XtremeCommandBars.CommandBar EditToolBar { get => _EditToolBar; protected internal set => _EditToolBar = value; }
        /// <summary>
        /// Gets or sets the std tool bar.
        /// </summary>
        /// <value>The std tool bar.</value>
        public XtremeCommandBars.CommandBar StdToolBar { get => _StdToolBar; protected internal set => _StdToolBar = value; }
        /// <summary>
        /// Gets or sets the std tool bar save as menu.
        /// </summary>
        /// <value>The std tool bar save as menu.</value>
        public XtremeCommandBars.CommandBar StdToolBarSaveAsMenu { get => _StdToolBarSaveAsMenu; protected internal set => _StdToolBarSaveAsMenu = value; }
        /// <summary>
        /// Gets or sets the std tool bar open menu.
        /// </summary>
        /// <value>The std tool bar open menu.</value>
        public XtremeCommandBars.CommandBar StdToolBarOpenMenu { get => _StdToolBarOpenMenu; protected internal set => _StdToolBarOpenMenu = value; }
        /// <summary>
        /// Gets or sets the std tool bar new menu.
        /// </summary>
        /// <value>The std tool bar new menu.</value>
        public XtremeCommandBars.CommandBar StdToolBarNewMenu { get => _StdToolBarNewMenu; protected internal set => _StdToolBarNewMenu = value; }
        /// <summary>
        /// Gets or sets the tool bars menu.
        /// </summary>
        /// <value>The tool bars menu.</value>
        public XtremeCommandBars.CommandBar ToolBarsMenu { get => _ToolBarsMenu; protected internal set => _ToolBarsMenu = value; }
        /// <summary>
        /// Gets or sets the panes menu.
        /// </summary>
        /// <value>The panes menu.</value>
        public XtremeCommandBars.CommandBar PanesMenu { get => _PanesMenu; protected internal set => _PanesMenu = value; }
        /// <summary>
        /// Gets or sets the help menu.
        /// </summary>
        /// <value>The help menu.</value>
        public XtremeCommandBars.CommandBar HelpMenu { get => _HelpMenu; protected internal set => _HelpMenu = value; }
        /// <summary>
        /// Gets or sets the window menu.
        /// </summary>
        /// <value>The window menu.</value>
        public XtremeCommandBars.CommandBar WindowMenu { get => _WindowMenu; protected internal set => _WindowMenu = value; }
        /// <summary>
        /// Gets or sets the tools menu.
        /// </summary>
        /// <value>The tools menu.</value>
        public XtremeCommandBars.CommandBar ToolsMenu { get => _ToolsMenu; protected internal set => _ToolsMenu = value; }
        /// <summary>
        /// Gets or sets the view menu.
        /// </summary>
        /// <value>The view menu.</value>
        public XtremeCommandBars.CommandBar ViewMenu { get => _ViewMenu; protected internal set => _ViewMenu = value; }
        /// <summary>
        /// Gets or sets the edit menu.
        /// </summary>
        /// <value>The edit menu.</value>
        public XtremeCommandBars.CommandBar EditMenu { get => _EditMenu; protected internal set => _EditMenu = value; }
        /// <summary>
        /// Gets or sets the file menu.
        /// </summary>
        /// <value>The file menu.</value>
        public XtremeCommandBars.CommandBar FileMenu { get => _FileMenu; protected internal set => _FileMenu = value; }
        /// <summary>
        /// Gets or sets the file save as menu.
        /// </summary>
        /// <value>The file save as menu.</value>
        public XtremeCommandBars.CommandBar FileSaveAsMenu { get => _FileSaveAsMenu; protected internal set => _FileSaveAsMenu = value; }
        /// <summary>
        /// Gets or sets the file open menu.
        /// </summary>
        /// <value>The file open menu.</value>
        public XtremeCommandBars.CommandBar FileOpenMenu { get => _FileOpenMenu; protected internal set => _FileOpenMenu = value; }
        /// <summary>
        /// Gets or sets the file new menu.
        /// </summary>
        /// <value>The file new menu.</value>
        public XtremeCommandBars.CommandBar FileNewMenu { get => _FileNewMenu; protected internal set => _FileNewMenu = value; }
        /// <summary>
        /// Gets or sets the search for.
        /// </summary>
        /// <value>The search for.</value>
        public XtremeCommandBars.CommandBarComboBox SearchFor { get => _SearchFor; protected internal set => _SearchFor = value; }
        /// <summary>
        /// Gets or sets the search by.
        /// </summary>
        /// <value>The search by.</value>
        public XtremeCommandBars.CommandBarComboBox SearchBy { get => _SearchBy; protected internal set => _SearchBy = value; }
        /// <summary>
        /// Gets or sets the search expression.
        /// </summary>
        /// <value>The search expression.</value>
        public XtremeCommandBars.CommandBarComboBox SearchExp { get => _SearchExp; protected internal set => _SearchExp = value; }
        /// <summary>
        /// Gets or sets the search tool bar.
        /// </summary>
        /// <value>The search tool bar.</value>
        public XtremeCommandBars.CommandBar SearchToolBar { get => _SearchToolBar; protected internal set => _SearchToolBar = value; }
        /// <summary>
        /// Gets or sets the search tab.
        /// </summary>
        /// <value>The search tab.</value>
        public XtremeCommandBars.RibbonTab SearchTab { get => _SearchTab; protected internal set => _SearchTab = value; }
        /// <summary>
        /// Sets the Search filter boxes based on an IdeMenuNotifyEventArgs.
        /// </summary>
        /// <param name="e">Message filtering.</param>
        public void UpdateFilter(IdeMenuNotifyEventArgs e)
        {
            if (e.Msg == IdeMenuNotifyMsg.Change)
            {
                if (e.Control is XtremeCommandBars.CommandBarEdit)
                    SetFilter(((XtremeCommandBars.CommandBarEdit)e.Control).Text);
            }
            else if (e.Msg == IdeMenuNotifyMsg.BuddyButtonClick)
                SetFilter(string.Empty);
        }
        /// <summary>
        /// Sets the Search filter text in all the boxes in the Search box.
        /// </summary>
        /// <param name="text">The text to set.</param>
        public void SetFilter(string text)
        {
            if (_FilterExp == null)
                return;
            // Nothing happens until the primary filter box has been assigned.
            _FilterExp.Text = text;
            // The buddy button is shown only while there is filter text; an empty or null text
            // hides it.
            _FilterExp.BuddyButtonId = !string.IsNullOrEmpty(text) ? 1782 : 0;
            if (_SyncCtls == null)
                return;
            // Every synchronized copy of the filter box, found by sharing its control id, is given
            // the same text and buddy button so all boxes show one value.
            foreach (var ib in _SyncCtls.Where(ctl => (ctl.Id == _FilterExp.Id) && ctl is XtremeCommandBars.CommandBarEdit).Select(ctl => (XtremeCommandBars.CommandBarEdit)ctl))
            {
                ib.Text = _FilterExp.Text;
                ib.BuddyButtonId = _FilterExp.BuddyButtonId;
            }
        }
        /// <summary>
        /// Clears the Search filter text in all the boxes in the Search box.
        /// </summary>
        public void ClearFilter()
        {
            if (_FilterExp == null)
                return;
            _FilterExp.Text = string.Empty;
            _FilterExp.BuddyButtonId = 0;
            if (_SyncCtls == null)
                return;
            foreach (var ib in _SyncCtls.Where(ctl => (ctl.Id == _FilterExp.Id) && ctl is XtremeCommandBars.CommandBarEdit).Select(ctl => (XtremeCommandBars.CommandBarEdit)ctl))
            {
                ib.Text = _FilterExp.Text;
                ib.BuddyButtonId = _FilterExp.BuddyButtonId;
            }
        }
        /// <summary>
        /// Resets the Search navigator.
        /// </summary>
        public void ResetSearchNavigator()
        {
            ClearFilter();
            if (_FetchLbl == null || _FetchPtr == null)
                return;
            // Paging is shown as "<page> of <total>"; a reset shows "0" of " of 0".
            _FetchLbl.Caption = " of 0";
            _FetchPtr.Text = "0";
            _FetchPtr.BuddyButtonId = 0;
            if (_SyncCtls == null)
                return;
            foreach (var ctl in _SyncCtls)
            {
                // Copies are matched by control id, so a label or edit placed on several bars is
                // updated everywhere.
                if (ctl.Id == _FetchLbl.Id)
                    ctl.Caption = _FetchLbl.Caption;
                else if (ctl.Id == _FetchPtr.Id && ctl is XtremeCommandBars.CommandBarEdit)
                {
                    var ib = (XtremeCommandBars.CommandBarEdit)ctl;
                    ib.Text = _FetchPtr.Text;
                    ib.BuddyButtonId = _FetchPtr.BuddyButtonId;
                }
            }
        }
        /// <summary>
        /// Sets the search navigator based on a SearchResultNavigator.
        /// </summary>
        /// <param name="navigator">The navigator to set.</param>
        public void SetSearchNavigator(SearchResultNavigator navigator)
        {
            if (_FetchLbl == null || _FetchPtr == null)
                return;
            // E.g. a navigator with 12 pages makes the label read " of 12".
            _FetchLbl.Caption = " of " + navigator.TotalPages.ToString();
            _FetchPtr.Text = navigator.PageText;
            // The buddy button is shown only while the navigator reports a range.
            _FetchPtr.BuddyButtonId = navigator.IsRange ? 1782 : 0;
            if (_SyncCtls == null)
                return;
            foreach (var ctl in _SyncCtls)
            {
                if (ctl.Id == _FetchLbl.Id)
                    ctl.Caption = _FetchLbl.Caption;
                else if (ctl.Id == _FetchPtr.Id && ctl is XtremeCommandBars.CommandBarEdit)
                {
                    var ib = (XtremeCommandBars.CommandBarEdit)ctl;
                    ib.Text = _FetchPtr.Text;
                    ib.BuddyButtonId = _FetchPtr.BuddyButtonId;
                }
            }
        }
        /// <summary>
        /// Sets the fetch PTR.
        /// </summary>
        /// <param name="value">The value.</param>
        public void SetFetchPtr(int value)
        {
            SetFetchPtr(value.ToString());
        }
        /// <summary>
        /// Sets the fetch PTR.
        /// </summary>
        /// <param name="text">The value.</param>
        public void SetFetchPtr(string text)
        {
            if (_FetchPtr == null)
                return;
            _FetchPtr.Text = text;
            if (_SyncCtls == null)
                return;
            // Only the text is copied here; the buddy button state of each copy is left as it was.
            foreach (var ib in _SyncCtls.Where(ctl => (ctl.Id == _FetchPtr.Id) && ctl is XtremeCommandBars.CommandBarEdit).Select(ctl => (XtremeCommandBars.CommandBarEdit)ctl))
                ib.Text = _FetchPtr.Text;
        }
        /// <summary>
        /// Gets or sets the fetch LBL.
        /// </summary>
        /// <value>The fetch LBL.</value>
        public XtremeCommandBars.CommandBarControl FetchLbl { get => _FetchLbl; protected internal set => _FetchLbl = value; }
        /// <summary>
        /// Gets or sets the filter exp.
        /// </summary>
        /// <value>The filter exp.</value>
        public XtremeCommandBars.CommandBarEdit FilterExp { get => _FilterExp; protected internal set => _FilterExp = value; }
        /// <summary>
        /// Gets or sets the fetch PTR.
        /// </summary>
        /// <value>The fetch PTR.</value>
        public XtremeCommandBars.CommandBarEdit FetchPtr { get => _FetchPtr; protected internal set => _FetchPtr = value; }
        /// <summary>
        /// Gets or sets the results tool bar.
        /// </summary>
        /// <value>The results tool bar.</value>
        public XtremeCommandBars.CommandBar ResultsToolBar { get => _ResultsToolBar; protected internal set => _ResultsToolBar = value; }
        /// <summary>
        /// Gets the active tab id.
        /// </summary>
        /// <value>The active tab id.</value>
        public int ActiveTabId => ActiveTab?.Id ?? 0;
        /// <summary>
        /// Gets the active tab.
        /// </summary>
        /// <value>The active tab.</value>
        public XtremeCommandBars.RibbonTab ActiveTab => _RibbonBar?.SelectedTab as XtremeCommandBars.RibbonTab;
        /// <summary>
        /// Selects the tab using the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        public void SelectTab(int id)
        {
            // Tab methods do nothing, and queries return false, when the command bars are not in
            // ribbon mode.
            if (RibbonUI)
                _RibbonBar.SelectTab(id);
        }
        /// <summary>
        /// Selects the tab using the specified caption.
        /// </summary>
        /// <param name="caption">The caption.</param>
        public void SelectTab(string caption)
        {
            if (RibbonUI)
                _RibbonBar.SelectTab(caption);
        }
        /// <summary>
        /// Highlights the tab using the specified id, color and type.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="color">The color.</param>
        /// <param name="type">The type.</param>
        public void HighlightTab(int id, XtremeCommandBars.XTPRibbonTabContextColor color, Type type)
        {
            // The first time a type is seen, its tab is recorded as wanting selection; afterwards
            // the stored choice is used.
            if (TabStates.ContainsKey(type))
                HighlightTab(id, color, TabStates[type]);
            else
            {
                TabStates.Add(type, true);
                HighlightTab(id, color, true);
            }
        }
        /// <summary>
        /// Highlights the tab using the specified id, color and select.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="color">The color.</param>
        /// <param name="select">if set to <c>true</c> [select].</param>
        public void HighlightTab(int id, XtremeCommandBars.XTPRibbonTabContextColor color, bool select)
            => HighlightTab(id, color, null, true, select);
        /// <summary>
        /// Highlights the tab using the specified id and color.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="color">The color to use.</param>
        public void HighlightTab(int id, XtremeCommandBars.XTPRibbonTabContextColor color)
            => HighlightTab(id, color, null, true, true);
        /// <summary>
        /// Highlights the tab using an id, color, caption, visibility and selection.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="color">The color.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        /// <param name="select">if set to <c>true</c> [select].</param>
        public void HighlightTab(int id, XtremeCommandBars.XTPRibbonTabContextColor color, string caption, bool visible, bool select)
        {
            if (RibbonUI)
                _RibbonBar.HighlightTab(id, color, caption, visible, select);
        }
        /// <summary>
        /// Unhighlights the tab using an id and type.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="type">The type.</param>
        public void UnhighlightTab(int id, Type type)
        {
            // The stored choice records whether the tab was active when it was unhighlighted, so
            // the next highlight selects it again only in that case.
            if (IsTabHighlighted(id) && TabStates.ContainsKey(type))
                TabStates[type] = ActiveTabId == id;
            UnhighlightTab(id);
        }
        /// <summary>
        /// Unhighlights the tab using an id and visibility.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        public void UnhighlightTab(int id, bool visible = true)
        {
            if (RibbonUI)
                _RibbonBar.UnhighlightTab(id, visible);
        }
        /// <summary>
        /// Hides the tab using the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        public void HideTab(int id)
        {
            if (RibbonUI)
                _RibbonBar.HideTab(id);
        }
        /// <summary>
        /// Hides the tab using the specified caption.
        /// </summary>
        /// <param name="caption">The caption.</param>
        public void HideTab(string caption)
        {
            if (RibbonUI)
                _RibbonBar.HideTab(caption);
        }
        /// <summary>
        /// Hides the tab using the specified id and type.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="type">The type.</param>
        public void HideTab(int id, Type type)
        {
            if (!RibbonUI)
                return;
            // Same rule as UnhighlightTab: the stored choice remembers whether the tab was active
            // while it was visible.
            if (IsTabVisible(id) && TabStates.ContainsKey(type))
                TabStates[type] = ActiveTabId == id;
            _RibbonBar.HideTab(id);
        }
        /// <summary>
        /// Shows the tab using the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        public void ShowTab(int id)
        {
            if (RibbonUI)
                _RibbonBar.ShowTab(id);
        }
        /// <summary>
        /// Shows the tab using the specified caption.
        /// </summary>
        /// <param name="caption">The caption.</param>
        public void ShowTab(string caption)
        {
            if (RibbonUI)
                _RibbonBar.ShowTab(caption);
        }
        /// <summary>
        /// Shows the tab using the specified id and type.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="type">The type.</param>
        public void ShowTab(int id, Type type)
        {
            if (!RibbonUI)
                return;
            _RibbonBar.ShowTab(id);
            // The tab is selected on show only when its type is new or was active when it was last
            // hidden.
            if (TabStates.ContainsKey(type))
            {
                if (TabStates[type])
                    SelectTab(id);
            }
            else
            {
                TabStates.Add(type, true);
                SelectTab(id);
            }
        }
        /// <summary>
        /// Unhighlights all tabs.
        /// </summary>
        public void UnhighlightAllTabs()
        {
            if (!RibbonUI)
                return;
            // Only visible tabs with a context color are reset to no color.
            foreach (var rtb in _RibbonBar.Cast<XtremeCommandBars.RibbonTab>().Where(rtb => rtb.Visible && (uint)rtb.Color != 0u))
                rtb.Color = 0;
        }
        /// <summary>
        /// Determines whether [is tab highlighted] [the specified id].
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns><c>true</c> if [is tab highlighted] [the specified id]; otherwise, <c>false</c>.</returns>
        public bool IsTabHighlighted(int id)
            => RibbonUI && _RibbonBar.IsTabHighlighted(id);
        /// <summary>
        /// Determines whether [is tab selected] [the specified id].
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns><c>true</c> if [is tab selected] [the specified id]; otherwise, <c>false</c>.</returns>
        public bool IsTabSelected(int id)
            => RibbonUI && _RibbonBar.IsTabSelected(id);
        /// <summary>
        /// Determines whether [is tab visible] [the specified id].
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns><c>true</c> if [is tab visible] [the specified id]; otherwise, <c>false</c>.</returns>
        public bool IsTabVisible(int id)
            => RibbonUI && _RibbonBar.IsTabVisible(id);
        /// <summary>
        /// Created on first use, so the tab-state methods never see a null dictionary.
        /// </summary>
        private Dictionary<Type, bool> TabStates => _TabStates ?? (_TabStates = new Dictionary<Type, bool>());
        /// <summary>
        /// Sets the status text.
        /// </summary>
        /// <param name="text">The text.</param>
        public void SetStatusText(string text)
            => StatusText = text;
        /// <summary>
        /// Sets the status text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="style">The style.</param>
        public void SetStatusText(string text, StatusStyle style)
        {
            switch (style)
            {
                case StatusStyle.Information:
                    SetStatusStyle(SystemColors.Highlight, SystemColors.HighlightText);
                    break;
                case StatusStyle.Warning:
                    SetStatusStyle(Color.Yellow, Color.Black);
                    break;
                case StatusStyle.Success:
                    SetStatusStyle(Color.Lime, Color.Black);
                    break;
                case StatusStyle.Error:
                    SetStatusStyle(Color.FromName("OrangeRed"), Color.White);
                    break;
                case StatusStyle.Busy:
                    SetStatusStyle(Color.Turquoise, Color.Black);
                    break;
                default:
                    ResetStatusStyle();
                    break;
            }
            StatusText = text;
        }
        /// <summary>
        /// Sets the status text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="backColor">The background color.</param>
        /// <param name="foreColor">The foreground color.</param>
        public void SetStatusText(string text, Color backColor, Color foreColor)
        {
            SetStatusStyle(backColor, foreColor);
            StatusText = text;
        }
        /// <summary>
        /// Clears the status text.
        /// </summary>
        public void ClearStatusText()
        {
            ResetStatusStyle();
            // Clearing brings back the status bar's idle text, not an empty string.
            StatusText = _StatusBar.IdleText;
        }
        /// <summary>
        /// Sets the status style using the specified background color and forecolor.
        /// </summary>
        /// <param name="backColor">The background color.</param>
        /// <param name="foreColor">The foreground color.</param>
        private void SetStatusStyle(Color backColor, Color foreColor)
        {
            // Counts how many colors were really set; Empty or Transparent means use the default
            // taken from the progress pane.
            var colorsSet = 0;
            if (backColor.Equals(Color.Empty) || backColor.Equals(Color.Transparent))
                StatusPane.BackgroundColor = ProgressStatusPane.BackgroundColor;
            else
            {
                ++colorsSet;
                StatusPane.BackgroundColor = Convert.ToUInt32(ColorTranslator.ToWin32(backColor));
            }
            if (foreColor.Equals(Color.Empty) || foreColor.Equals(Color.Transparent))
                StatusPane.TextColor = ProgressStatusPane.TextColor;
            else
            {
                ++colorsSet;
                StatusPane.TextColor = Convert.ToUInt32(ColorTranslator.ToWin32(foreColor));
            }
            // The style counts as changed only when at least one given color was real, and only
            // then does control selection reset it.
            _StatusStyleChanged = colorsSet > 0;
        }
        /// <summary>
        /// Resets the status style.
        /// </summary>
        public void ResetStatusStyle()
        {
            // The progress pane is used as the reference for the default status colors.
            StatusPane.BackgroundColor = ProgressStatusPane.BackgroundColor;
            StatusPane.TextColor = ProgressStatusPane.TextColor;
            StatusPane.TextGrayColor = ProgressStatusPane.TextGrayColor;
            _StatusStyleChanged = false;
        }
        /// <summary>
        /// Sets the info status text.
        /// </summary>
        /// <param name="text">The text.</param>
        public void SetInfoStatusText(string text)
            => InfoStatusText = text;
        /// <summary>
        /// Clears the info status text.
        /// </summary>
        public void ClearInfoStatusText()
            => InfoStatusText = null;
        /// <summary>
        /// Sets the line status info using the specified location.
        /// </summary>
        /// <param name="location">The location.</param>
        public void SetLineStatusInfo(Point location)
        {
            if (LineStatusPane != null)
                LineStatusPane.Text = "Ln " + location.Y.ToString();
            if (ColumnStatusPane != null)
                ColumnStatusPane.Text = "Col " + location.X.ToString();
        }
        /// <summary>
        /// Clears the line status info.
        /// </summary>
        public void ClearLineStatusInfo()
        {
            if (ColumnStatusPane != null)
                ColumnStatusPane.Text = null;
            if (LineStatusPane != null)
                LineStatusPane.Text = null;
        }
        /// <summary>
        /// Gets or sets the info status text.
        /// </summary>
        /// <value>The info status text.</value>
        public string InfoStatusText { get => InfoStatusPane.Text; set => InfoStatusPane.Text = value; }
        /// <summary>
        /// Gets or sets the status text.
        /// </summary>
        /// <value>The status text.</value>
        public string StatusText { get => StatusPane.Text; set => StatusPane.Text = value; }
        /// <summary>
        /// Gets or sets the progress status pane.
        /// </summary>
        /// <value>The progress status pane.</value>
        protected internal XtremeCommandBars.StatusBarPane ProgressStatusPane { get => _ProgressStatusPane; set => _ProgressStatusPane = value; }
        /// <summary>
        /// Gets or sets the column status pane.
        /// </summary>
        /// <value>The column status pane.</value>
        protected internal XtremeCommandBars.StatusBarPane ColumnStatusPane { get => _ColumnStatusPane; set => _ColumnStatusPane = value; }
        /// <summary>
        /// Gets or sets the line status pane.
        /// </summary>
        /// <value>The line status pane.</value>
        protected internal XtremeCommandBars.StatusBarPane LineStatusPane { get => _LineStatusPane; set => _LineStatusPane = value; }
        /// <summary>
        /// Gets or sets the info status pane.
        /// </summary>
        /// <value>The info status pane.</value>
        public XtremeCommandBars.StatusBarPane InfoStatusPane { get => _InfoStatusPane; protected internal set => _InfoStatusPane = value; }
        /// <summary>
        /// Gets or sets the pseudo status pane.
        /// </summary>
        /// <value>The pseudo status pane.</value>
        public XtremeCommandBars.StatusBarPane StatusPane { get => _StatusPane; protected internal set => _StatusPane = value; }
        /// <summary>
        /// Determines whether the specified form is active tab.
        /// </summary>
        /// <param name="form">The form to check.</param>
        /// <returns><c>true</c> if the specified form is actice tab; otherwise, <c>false</c>.</returns>
        public bool IsActiveTab(Form form)
        {
            if (form == null)
                return false;
            var item = Tabs?.Selected;
            return item != null && item.Handle == form.Handle.ToInt32();
        }
        /// <summary>
        /// Gets the selected tab.
        /// </summary>
        /// <value>The selected tab.</value>
        public XtremeCommandBars.TabControlItem SelectedTab => Tabs?.Selected;
        /// <summary>
        /// Gets the tabs.
        /// </summary>
        /// <value>The tabs.</value>
        public XtremeCommandBars.TabWorkspace Tabs { get => _Tabs; protected set => _Tabs = value; }
        /// <summary>
        /// Shows the message bar using the specified text.
        /// </summary>
        /// <param name="text">The text to display.</param>
        public void ShowMessageBar(string text)
        {
            // Old buttons are removed first so that repeated calls do not add more Close buttons.
            MessageBar.RemoveButtons();
            MessageBar.Message = text;
            MessageBar.AddCloseButton("Close");
            MessageBar.Visible = true;
        }
        /// <summary>
        /// Shows the message bar using an id and the specified text.
        /// </summary>
        /// <param name="id">The image id.</param>
        /// <param name="text">The text to display.</param>
        public void ShowMessageBar(int id, string text)
        {
            MessageBar.RemoveButtons();
            // The message is built as markup; id is used as the image source and text is inserted
            // into it as-is.
            MessageBar.Message = @"<StackPanel Orientation='Horizontal'><Image Source='" + Convert.ToString(id) + @"' Width='16' Height='16'/><TextBlock Padding='5,0,0,0'>" + text + @"</TextBlock></StackPanel>";
            MessageBar.AddCloseButton("Close");
            MessageBar.Visible = true;
        }
        /// <summary>
        /// Shows the message bar using an id, caption and text.
        /// </summary>
        /// <param name="id">The image id.</param>
        /// <param name="caption">The caption to display in bold.</param>
        /// <param name="text">The text to display.</param>
        public void ShowMessageBar(int id, string caption, string text)
        {
            MessageBar.RemoveButtons();
            MessageBar.Message = @"<StackPanel Orientation='Horizontal'><Image Source='" + Convert.ToString(id) + @"' Width='16' Height='16'/><TextBlock Padding='5,0,0,0'><Bold>" + caption + @"</Bold></TextBlock><TextBlock Padding='10,0,0,0'>" + text + @"</TextBlock></StackPanel>";
            MessageBar.AddCloseButton("Close");
            MessageBar.Visible = true;
        }
        /// <summary>
        /// Adds a message bar button to display using an Id, Caption and ToolTipText.
        /// </summary>
        /// <param name="id">The button id.</param>
        /// <param name="caption">The button caption.</param>
        /// <param name="toolTip">The button tool tip text.</param>
        public void AddMessageBarButton(int id, string caption, string toolTip)
        {
            MessageBar.AddButton(id, caption, toolTip);
        }
        /// <summary>
        /// Removes message bar buttons.
        /// </summary>
        public void RemoveMessageBarButtons()
            => MessageBar.RemoveButtons();
        /// <summary>
        /// Shows the message bar.
        /// </summary>
        public void ShowMessageBar()
            => MessageBar.Visible = true;
        /// <summary>
        /// Hides the message bar.
        /// </summary>
        public void HideMessageBar()
            => MessageBar.Visible = false;
        /// <summary>
        /// Clears the message bar.
        /// </summary>
        public void ClearMessageBar()
            => ClearMessageBar(false);
        /// <summary>
        /// Clears the message bar and reduces visibility if hide is true.
        /// </summary>
        /// <param name="hide">if set to <c>true</c> [hide].</param>
        public void ClearMessageBar(bool hide)
        {
            MessageBar.Message = string.Empty;
            MessageBar.RemoveButtons();
            if (hide)
                HideMessageBar();
        }
        /// <summary>
        /// Checks to see if the message bar is shown.
        /// </summary>
        /// <returns><c>true</c> if the message bar is shown; otherwise, <c>false</c>.</returns>
        public bool IsMessageBarShown()
            => MessageBar.Visible;
        /// <summary>
        /// Checks to see if text is in the message bar if the message bar is shown.
        /// </summary>
        /// <param name="value">The text to search.</param>
        /// <returns><c>true</c> if the message bar text contains the value and is shown; otherwise, <c>false</c>.</returns>
        public bool IsMessageBarShown(string value)
        {
            if (!IsMessageBarShown())
                return false;
            // Case-insensitive substring test, done only while the bar is visible.
            return !string.IsNullOrWhiteSpace(MessageBarText) && MessageBarText.IndexOf(value, StringComparison.OrdinalIgnoreCase) > -1;
        }
        /// <summary>
        /// Gets or sets the message bar text.
        /// </summary>
        /// <value>The message bar text.</value>
        public string MessageBarText { get => MessageBar.Message; set => MessageBar.Message = value; }
        /// <summary>
        /// Gets the message bar.
        /// </summary>
        /// <value>The message bar.</value>
        public XtremeCommandBars.MessageBar MessageBar => _CmdBars.MessageBar;
        /// <summary>
        /// Adds a recent file to the list.
        /// </summary>
        /// <param name="filename">The file name of the recent file to add.</param>
        public void AddRecentFile(string filename)
            => RecentFiles.Add(filename).Caption = filename;
        /// <summary>
        /// Gets the recent file at the specified list index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The path of the file at the index or an empty string.</returns>
        public string GetRecentFile(int index)
            => RecentFiles[index].PathName;
        /// <summary>
        /// Removes a recent file from the list.
        /// </summary>
        /// <param name="index">The index of the file to remove.</param>
        public void RemoveRecentFile(int index)
            => RecentFiles.Remove(index);
        /// <summary>
        /// Removes a recent file from the list by its path name.
        /// </summary>
        /// <param name="filename">The path name of the recent file to remove.</param>
        public void RemoveRecentFile(string filename)
        {
            var index = 0;
            var key = 0;
            foreach (XtremeCommandBars.RecentFileListItem rfl in RecentFiles)
            {
                // The position is counted from 1, so key stays 0 when no path matches and nothing
                // is removed.
                ++index;
                // Paths are compared ordinally and ignoring case, so "C:\A.txt" matches
                // "c:\a.txt".
                if (string.Compare(rfl.PathName, filename, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    key = index;
                    break;
                }
            }
            if (key > 0)
                RemoveRecentFile(key);
        }
        /// <summary>
        /// Clears the recent files from the list.
        /// </summary>
        public void ClearRecentFiles()
        {
            // Removes the item at index 0 until the count reaches zero.
            while (RecentFiles.Count > 0)
                RecentFiles.Remove(0);
        }
        /// <summary>
        /// Gets the max recent files.
        /// </summary>
        /// <value>The max recent files.</value>
        public int MaxRecentFiles { get => RecentFiles.MaxSize; protected internal set => RecentFiles.MaxSize = value; }
        /// <summary>
        /// Gets the recent files.
        /// </summary>
        /// <value>The recent files.</value>
        protected internal XtremeCommandBars.RecentFileList RecentFiles => _CmdBars.RecentFileList;
        /// <summary>
        /// Shows the mini tool bar.
        /// </summary>
        public void ShowMiniToolBar()
            => MiniToolBar.PopupMiniToolBar(Type.Missing, Type.Missing, Type.Missing);
        /// <summary>
        /// Shows the mini tool bar using a context menu table.
        /// </summary>
        /// <param name="contextMenu">The context menu.</param>
        public void ShowMiniToolBar(XtremeCommandBars.CommandBar contextMenu)
            => MiniToolBar.PopupContextMenu(contextMenu, Type.Missing, Type.Missing, Type.Missing);
        /// <summary>
        /// Shows the mini tool bar at the specified flags.
        /// </summary>
        /// <param name="flags">The flags.</param>
        /// <returns>The command id that has been clicked.</returns>
        public int ShowMiniToolBar(XtremeCommandBars.XTPTrackPopupFlags flags)
            => MiniToolBar.PopupMiniToolBar(flags, Type.Missing, Type.Missing);
        /// <summary>
        /// Shows the mini tool bar at the specified flags using a context menu table.
        /// </summary>
        /// <param name="contextMenu">The context menu.</param>
        /// <param name="flags">The flags.</param>
        /// <returns>>The command id that has been clicked.</returns>
        public int ShowMiniToolBar(XtremeCommandBars.CommandBar contextMenu, XtremeCommandBars.XTPTrackPopupFlags flags)
            => MiniToolBar.PopupContextMenu(contextMenu, flags, Type.Missing, Type.Missing);
        /// <summary>
        /// Clears all controls on the mini tool bar.
        /// </summary>
        public void ClearMiniToolBar()
        {
            MiniToolBar.Controls.DeleteAll();
        }
        /// <summary>
        /// Gets the mini tool bar controls.
        /// </summary>
        /// <value>The mini tool bar controls.</value>
        public XtremeCommandBars.CommandBarControls MiniToolBarControls => MiniToolBar.Controls;
        /// <summary>
        /// Gets the mini tool bar.
        /// </summary>
        /// <value>The mini tool bar.</value>
        public XtremeCommandBars.MiniToolBar MiniToolBar => _MiniToolBar;
        /// <summary>
        /// Shows the context menu.
        /// </summary>
        public void ShowContextMenu()
            => ContextMenu.ShowPopup(Type.Missing, Type.Missing, Type.Missing);
        /// <summary>
        /// Shows the context menu at the specified flags.
        /// </summary>
        /// <param name="flags">The flags.</param>
        /// <returns>The command id that has been clicked.</returns>
        public int ShowContextMenu(XtremeCommandBars.XTPTrackPopupFlags flags)
            => ContextMenu.ShowPopup(flags, Type.Missing, Type.Missing);
        /// <summary>
        /// Clears all controls on the context menu.
        /// </summary>
        public void ClearContextMenu()
        {
            ContextMenuControls.DeleteAll();
        }
        /// <summary>
        /// Gets the context menu controls.
        /// </summary>
        /// <value>The context menu controls.</value>
        public XtremeCommandBars.CommandBarControls ContextMenuControls => ContextMenu.Controls;
        /// <summary>
        /// Gets the context menu.
        /// </summary>
        /// <value>The context menu.</value>
        public XtremeCommandBars.CommandBar ContextMenu => _ContextMenu;
        /// <summary>
        /// Gets the context menus.
        /// </summary>
        /// <value>The context menus.</value>
        protected internal XtremeCommandBars.CommandBarsContextMenus ContextMenus => _CmdBars.ContextMenus;
        /// <summary>
        /// Adds a shortcut with a key modifier, key and command id to the command bar.
        /// </summary>
        /// <param name="modifier">The key modifier.</param>
        /// <param name="key">The key to use.</param>
        /// <param name="id">The command id.</param>
        public void AddShortcut(Keys modifier, Keys key, int id)
            => _CmdBars.AddShortcut(modifier, key, id);
        /// <summary>
        /// Adds a shortcut with a key and command id to the command bar.
        /// </summary>
        /// <param name="key">The key to use.</param>
        /// <param name="id">The command id.</param>
        public void AddShortcut(Keys key, int id)
            => _CmdBars.AddShortcut(key, id);
        /// <summary>
        /// Adds a shortcut with a command id and keystroke to the command bar.
        /// </summary>
        /// <param name="id">The command id.</param>
        /// <param name="keystroke">The keystroke.</param>
        public void AddShortcut(int id, string keystroke)
            => _CmdBars.AddShortcut(id, keystroke);
        /// <summary>
        /// Removes the shortcut from the command bar using a command id.
        /// </summary>
        /// <param name="id">The id.</param>
        public void RemoveShortcut(int id)
            => _CmdBars.RemoveShortcut(id);
        /// <summary>
        /// Gets the key bindings.
        /// </summary>
        /// <value>The key bindings.</value>
        public XtremeCommandBars.KeyBindings KeyBindings => _CmdBars.KeyBindings;
        /// <summary>
        /// Gets the quick access controls.
        /// </summary>
        /// <value>The quick access controls.</value>
        public XtremeCommandBars.CommandBarControls QuickAccess => _RibbonBar?.QuickAccessControls;
        /// <summary>
        /// Gets or sets the system menu.
        /// </summary>
        /// <value>The system menu.</value>
        public XtremeCommandBars.CommandBarPopup SysMenu { get => _SysMenu; protected internal set => _SysMenu = value; }
        /// <summary>
        /// Gets or sets the ribbon bar.
        /// </summary>
        /// <value>The ribbon bar.</value>
        public XtremeCommandBars.RibbonBar RibbonBar { get => _RibbonBar; protected internal set => _RibbonBar = value; }
        /// <summary>
        /// Gets the active ribbon bar.
        /// </summary>
        /// <value>The active ribbon bar.</value>
        public XtremeCommandBars.RibbonBar ActiveRibbonBar 
            => _CmdBars.ActiveRibbonBar();
        /// <summary>
        /// Gets the status bar.
        /// </summary>
        /// <value>The status bar.</value>
        public XtremeCommandBars.StatusBar StatusBar => _StatusBar;
        /// <summary>
        /// Gets a value indicating whether [ribbon UI].
        /// </summary>
        /// <value><c>true</c> if [ribbon UI]; otherwise, <c>false</c>.</value>
        public bool RibbonUI 
            => _CmdBars.IsRibbon();
        /// <summary>
        /// Gets the synchronized controls.
        /// </summary>
        /// <value>The synchronized controls.</value>
        public HashSet<XtremeCommandBars.CommandBarControl> SynchronizedControls => _SyncCtls ?? (_SyncCtls = new HashSet<XtremeCommandBars.CommandBarControl>());
        /// <summary>
        /// Gets the icons.
        /// </summary>
        /// <value>The icons.</value>
        public XtremeCommandBars.ImageManagerIcons Icons => _CmdBars.Icons;
        /// <summary>
        /// Gets the active menu bar.
        /// </summary>
        /// <value>The active menu bar.</value>
        public XtremeCommandBars.MenuBar ActiveMenuBar => _CmdBars.ActiveMenuBar;
        /// <summary>
        /// Gets the actions.
        /// </summary>
        /// <value>The actions.</value>
        protected internal XtremeCommandBars.CommandBarActions Actions => _CmdBars.Actions;
        /// <summary>
        /// Gets the command bars.
        /// </summary>
        /// <value>The command bars.</value>
        protected internal AxCommandBars CommandBars => _CmdBars;
        /// <summary>
        /// Finds a control using the specified type and id.
        /// </summary>
        /// <param name="type">The control type<c>XTPControlType</c></param>
        /// <param name="id">The id</param>
        /// <returns>The command bar control or null.</returns>
        public XtremeCommandBars.CommandBarControl FindControl(XtremeCommandBars.XTPControlType type, int id)
            => _CmdBars.FindControl(type, id, Missing.Value, Missing.Value);
        /// <summary>
        /// Finds a control using the specified type, id and visible.
        /// </summary>
        /// <param name="type">The control type<c>XTPControlType</c></param>
        /// <param name="id">The id</param>
        /// <param name="visible">If the command bar is visible or not.</param>
        /// <returns>The command bar control or null.</returns>
        public XtremeCommandBars.CommandBarControl FindControl(XtremeCommandBars.XTPControlType type, int id, bool visible)
            => _CmdBars.FindControl(type, id, visible, Missing.Value);
        /// <summary>
        /// Finds a control using the specified type, id, visible and recursive.
        /// </summary>
        /// <param name="type">The control type<c>XTPControlType</c>.</param>
        /// <param name="id">The id.</param>
        /// <param name="visible">If the command bar is visible or not.</param>
        /// <param name="recursive">If recursion should be used.</param>
        /// <returns>The command bar control or null.</returns>
        public XtremeCommandBars.CommandBarControl FindControl(XtremeCommandBars.XTPControlType type, int id, bool visible, bool recursive)
            => _CmdBars.FindControl(type, id, visible, recursive);
        /// <summary>
        /// Adds a new toolbar using a name and position.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="position">The position  <c>XTPBarPosition</c>.</param>
        /// <returns>Added command bar or null.</returns>
        public XtremeCommandBars.CommandBar AddToolBar(string name, XtremeCommandBars.XTPBarPosition position)
        {
            var cmdBar = _CmdBars.Add(name, position);
            cmdBar.Title = name;
            // New toolbars can dock on any side, float, and hide instead of wrapping.
            cmdBar.EnableDocking(XtremeCommandBars.XTPToolBarFlags.xtpFlagAlignAny | XtremeCommandBars.XTPToolBarFlags.xtpFlagFloating | XtremeCommandBars.XTPToolBarFlags.xtpFlagHideWrap);
            return cmdBar;
        }
        /// <summary>
        /// Removes a command from the command bars using an ID.
        /// </summary>
        /// <param name="id">The id.</param>
        public void Remove(int id)
            => Remove(XtremeCommandBars.XTPControlType.xtpControlButton, id);
        /// <summary>
        /// Removes a command from the command bars using an id and type <c>XTPControlType</c>.
        /// </summary>
        /// <param name="type">The control type<c>XTPControlType</c>.</param>
        /// <param name="id">The id.</param>
        public void Remove(XtremeCommandBars.XTPControlType type, int id)
        {
            try
            {
                var cmdCtl = _CmdBars.FindControl(type, id, Missing.Value, Missing.Value);
                // Deletes every control with this type and id, searching again after each delete
                // until none is found.
                while (cmdCtl != null)
                {
                    cmdCtl.Delete();
                    cmdCtl = _CmdBars.FindControl(type, id, Missing.Value, Missing.Value);
                }
            }
            catch (Exception e)
            {
                // A failure part way through is logged, and the controls already deleted stay
                // deleted.
                Logger.Add(e, $"{nameof(IdeMenus)}_{nameof(Remove)}({type},{id})");
            }
        }
        /// <summary>
        /// Docks a command bar to the right of all other docked mone bars.
        /// </summary>
        /// <param name="barToDock">The command bar to dock.</param>
        public void DockToRight(XtremeCommandBars.CommandBar barToDock)
            => DockToRightOf(barToDock, CommandBars[CommandBars.Count - 1]);
        /// <summary>
        /// Docks a command bar to the right of the right most command bar from the command bars list.
        /// </summary>
        /// <param name="barToDock">The bar to dock.</param>
        /// <param name="barsOnLeft">The command bars to the left of the tool bar.</param>
        public void DockToRightOf(XtremeCommandBars.CommandBar barToDock, XtremeCommandBars.CommandBar[] barsOnLeft)
        {
            if (barToDock != null && barsOnLeft != null && barsOnLeft.Length > 0)
            { //Find the first command bar available
                // Docks beside the first non-null bar in the array; the rest are ignored.
                for (var i = 0; i < barsOnLeft.Length; i++)
                {
                    if (barsOnLeft[i] != null)
                    {
                        DockToRightOf(barToDock, barsOnLeft[i]);
                        break;
                    }
                }
            }
            else if (barToDock != null)
                DockToRight(barToDock);
        }
        /// <summary>
        /// Docks a command bar to the right of a command bar.
        /// </summary>
        /// <param name="barToDock">The bar to dock.</param>
        /// <param name="barOnLeft">The command bar to the left of the tool bar.</param>
        public void DockToRightOf(XtremeCommandBars.CommandBar barToDock, XtremeCommandBars.CommandBar barOnLeft)
        {
            if (barToDock != null && barOnLeft != null)
            {
                var hide = false;
                // A visible bar is hidden while it is docked and shown again afterwards.
                if (barToDock.Visible)
                {
                    hide = true;
                    barToDock.Visible = false;
                }
                // The layout is recalculated first so that the window rectangle of the left bar is
                // current.
                _CmdBars.RecalcLayout();
                var rect = barOnLeft.GetWindowRect();
                // Target point: x is the left bar's width and y is (height + top) / 2, on the left
                // bar's dock position; e.g. width 200, top 30, height 26 gives (200, 28).
                _CmdBars.DockToolBar(barToDock, rect.Width, (rect.Height + rect.Top) / 2, barOnLeft.Position);
                if (hide)
                    barToDock.Visible = true;
            }
            else if (barToDock != null)
                DockToRight(barToDock);
        }
        /// <summary>
        /// Gets the focused command bar.
        /// </summary>
        /// <value>The focused command bar or NULL.</value>
        public XtremeCommandBars.CommandBar SelCommandBar => _CmdBars.FocusedCommandBar;
        /// <summary>
        /// Gets a value indicating whether [focused].
        /// </summary>
        /// <value><c>true</c> if command bars are focused; otherwise, <c>false</c>.</value>
        public bool Focused => _CmdBars.TrackingMode;
        /// <summary>
        /// Refreshes the command bars and tab workspace.
        /// </summary>
        public void Refresh()
        {
            ((Control)_CmdBars).Refresh();
            _CmdBars.TabWorkspace?.Refresh();
        }
        /// <summary>
        /// Recalculates the command bars layout.
        /// </summary>
        public void RecalcLayout()
            => _CmdBars.RecalcLayout();
        /// <summary>
        /// Redraws the command bars layout.
        /// </summary>
        public void RedrawLayout()
            => _CmdBars.RedrawLayout();
        /// <summary>
        /// Gets or sets the MDI child.
        /// </summary>
        /// <value>MDI child.</value>
        public MdiClient MdiClient
        {
            get => _MdiClient;
            set
            {
                // Set once: later assignments are ignored while a value is already held.
                if (_MdiClient == null)
                    _MdiClient = value;
            }
        }

        /// <summary>
        /// Gets or sets the MDI owner.
        /// </summary>
        /// <value>MDI owner.</value>
        public Form MdiOwner
        {
            get => _MdiOwner;
            set
            {
                // Set once like MdiClient.
                if (_MdiOwner == null)
                    _MdiOwner = value;
            }
        }

        /// <summary>
        /// Sets the connection color.
        /// </summary>
        /// <param name="color">The color to set.</param>
        public void SetConnectionColor(Color color)
        {
            if (!color.Equals(Color.Transparent))
            {
                // The window is subclassed once, on the ribbon when in ribbon mode, otherwise on
                // the active menu bar.
                if (_CmdBarWindow == null)
                    _CmdBarWindow = new CmdBarWindow(new IntPtr(RibbonUI ? _RibbonBar.hWnd : _CmdBars.ActiveMenuBar.hWnd));
                _CmdBarWindow.Color = color;
            }
            else
            {
                // Transparent removes the colored line by releasing the subclassed handle.
                _CmdBarWindow?.ReleaseHandle();
                _CmdBarWindow = null;
            }
        }
        /// <summary>
        /// Finds the action with the specified identifier.
        /// </summary>
        /// <param name="id">The action identifier.</param>
        /// <returns>A CommandBarAction or null.</returns>
        public XtremeCommandBars.CommandBarAction FindAction(int id)
            => _Actions.Find(id);
        /// <summary>
        /// Determines whether the specified action identifier contains action.
        /// </summary>
        /// <param name="id">The action identifier.</param>
        /// <returns><c>true</c> if the specified action identifier contains action; otherwise, <c>false</c>.</returns>
        public bool ContainsAction(int id)
            => _Actions.Contains(id);
        /// <summary>
        /// Sets the action state using an actions identifier and its state.
        /// </summary>
        /// <param name="id">The action identifier.</param>
        /// <param name="state">The state.</param>
        public void SetActionState(int id, IdeCmdActionState state)
        {
            var action = _Actions.Find(id);
            if (action == null)
                return;
            action.Enabled = state.HasFlag(IdeCmdActionState.Enabled);
            action.Checked = state.HasFlag(IdeCmdActionState.Checked);
            action.Visible = state.HasFlag(IdeCmdActionState.Visible);
            // The whole state is kept as an int in Tag so GetActionState, UpdateActions and
            // ResetActions can read it back later.
            action.Tag = Convert.ToInt32(state);
        }
        /// <summary>
        /// Sets the action state using an actions identifier, state and value.
        /// </summary>
        /// <param name="id">The action identifier.</param>
        /// <param name="state">The state.</param>
        /// <param name="value">The value.</param>
        public void SetActionState(int id, IdeCmdActionState state, IdeCmdActionState value)
        {
            // Only the bits set in state are applied, each taking its value from the same bit in
            // value; bits not named in state stay as they are, and Tag is not updated.
            var action = _Actions.Find(id);
            if (action == null)
                return;
            if (state.HasFlag(IdeCmdActionState.Enabled))
                action.Enabled = value.HasFlag(IdeCmdActionState.Enabled);
            if (state.HasFlag(IdeCmdActionState.Visible))
                action.Visible = value.HasFlag(IdeCmdActionState.Visible);
            if (state.HasFlag(IdeCmdActionState.Checked))
                action.Checked = value.HasFlag(IdeCmdActionState.Checked);
        }
        /// <summary>
        /// Gets the action that has the specificied identifier.
        /// </summary>
        /// <param name="id">The action identifier.</param>
        /// <returns>The CommandBarAction or null.</returns>
        public XtremeCommandBars.CommandBarAction GetAction(int id)
            => _Actions.Find(id);
        /// <summary>
        /// Gets the action state.
        /// </summary>
        /// <param name="id">The action identifier.</param>
        /// <returns>The action state.</returns>
        public IdeCmdActionState GetActionState(int id)
        {
            var action = _Actions.Find(id);
            // Actions without an int Tag, and ids that are not found, report None.
            return action?.Tag is int tag ? (IdeCmdActionState)tag : IdeCmdActionState.None;
        }
        /// <summary>
        /// Adds an action to the command bar using an identifier, caption, tool tip text, description and action state.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="toolTipText">The tool tip text.</param>
        /// <param name="description">The description.</param>
        /// <param name="state">The state.</param>
        public void AddAction(int id, string caption, string toolTipText = null, string description = null, IdeCmdActionState state = IdeCmdActionState.Default)
        {
            // When there is no tool tip, one is made from the caption with the first "&" and the
            // first "..." removed, e.g. "&Open..." gives "Open".
            if (string.IsNullOrEmpty(Strings.Trim(toolTipText)))
                toolTipText = Strings.Replace(Strings.Replace(Strings.Trim(caption), "&", string.Empty, 1, 1, false), "...", string.Empty, 1, 1, false);
            var action = _Actions.Add(id, Strings.Trim(caption), Strings.Trim(toolTipText), Strings.Trim(description), string.Empty);
            action.Enabled = state.HasFlag(IdeCmdActionState.Enabled);
            action.Checked = state.HasFlag(IdeCmdActionState.Checked);
            action.Visible = state.HasFlag(IdeCmdActionState.Visible);
            action.Tag = Convert.ToInt32(state);
        }
        /// <summary>
        /// Updates the specified action.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="iconId">The icon identifier.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="toolTipText">The tool tip text.</param>
        /// <param name="description">The description.</param>
        public void UpdateAction(XtremeCommandBars.CommandBarAction action, int iconId, string caption, string toolTipText, string description)
        {
            // The update is skipped only when there is no action.
            if (action == null)
                return;
            action.IconId = iconId;
            action.Caption = caption;
            action.TooltipText = toolTipText;
            action.DescriptionText = description;
        }
        /// <summary>
        /// Loads the command bar controls.
        /// </summary>
        /// <param name="ctls">The controls.</param>
        /// <param name="ctl">The control.</param>
        /// <param name="caption">The caption.</param>
        private static void LoadCmdCtls(XtremeCommandBars.CommandBarControls ctls, XtremeCommandBars.CommandBarControl ctl, string caption)
        {
            // Copies a popup's controls, with nested popups flattened, into one designer list
            // under the given category.
            foreach (XtremeCommandBars.CommandBarControl control in ctl.CommandBar.Controls)
            {
                var control2 = ctls.Add(control.Type, control.Id, control.Caption);
                control2.BeginGroup = control.BeginGroup;
                control2.DescriptionText = control.DescriptionText;
                control2.Style = control.Style;
                control2.Category = caption;
                if (control.Type == XtremeCommandBars.XTPControlType.xtpControlPopup)
                    LoadCmdCtls(ctls, control, caption);
            }
        }
        /// <summary>
        /// Handles the Customization event of the CmdBars control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AxXtremeCommandBars._DCommandBarsEvents_CustomizationEvent"/> instance containing the event data.</param>
        private void CmdBars_Customization(object sender, _DCommandBarsEvents_CustomizationEvent e)
        {
            // Before the customize dialog opens, each top-level menu popup is loaded into the
            // designer controls, grouped by its caption without "&".
            foreach (var cmdCmdBar in _CmdBars.ActiveMenuBar.Controls.Cast<XtremeCommandBars.CommandBarControl>().Where(ctl => ctl.Type == XtremeCommandBars.XTPControlType.xtpControlPopup))
                LoadCmdCtls(_CmdBars.DesignerControls, cmdCmdBar, cmdCmdBar.Caption.Replace("&", string.Empty));
            // Limits the customize dialog to its remaining pages; new toolbars, options, menus and
            // quick-access pages are switched off.
            e.options.AllowNewToolbars = false;
            e.options.ShowOptionsPage = false;
            e.options.ShowMenusPage = false;
            e.options.ShowRibbonQuickAccessPage = false;
        }
        /// <summary>
        /// Handles the ControlSelected event of the CmdBars control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AxXtremeCommandBars._DCommandBarsEvents_ControlSelectedEvent"/> instance containing the event data.</param>
        private void CmdBars_ControlSelected(object sender, _DCommandBarsEvents_ControlSelectedEvent e)
        {
            // Any colored status style is dropped as soon as a control is selected, so the status
            // pane goes back to its normal look.
            if (_StatusStyleChanged)
                ResetStatusStyle();
            // Edit filtering is attached only for the page-number edit with id 956.
            if (e.control == null || e.control.Id != CmdIds.FetchPtr)
                return;
            if (e.control.Equals(_FetchPtr))
            {
                // IsHooked keeps the same edit window from getting a second filter each time it is
                // selected.
                if (!GdmGlobals.EditFilter.IsHooked(_FetchPtr.EditHandle))
                    GdmGlobals.EditFilter.Attach(_FetchPtr.EditHandle, Ixbetia.WinACL.EditFilterType.NumericAndRange, "0123456789-AaLl", CharacterCasing.Normal, null, default);
            }
            else
            {
                // Copies of the page edit on other bars need their own filter, because each copy
                // has its own edit window handle.
                var ctl = _SyncCtls?.FirstOrDefault(p => p.Id == CmdIds.FetchPtr && p is XtremeCommandBars.CommandBarEdit && e.control.Equals(p));
                if (ctl == null)
                    return;
                var editHandle = ((XtremeCommandBars.CommandBarEdit)ctl).EditHandle;
                if (!GdmGlobals.EditFilter.IsHooked(editHandle))
                    GdmGlobals.EditFilter.Attach(editHandle, Ixbetia.WinACL.EditFilterType.NumericAndRange, "0123456789-AaLl", CharacterCasing.Normal, null, default);
            }
        }
        /// <summary>
        /// Gets a value indicating whether this <see cref="IdeMenus"/> is initialized.
        /// </summary>
        /// <value><c>true</c> if initialized; otherwise, <c>false</c>.</value>
        public bool Initialized { get => _Initialized; }
        private List<IdeStatusPaneEventHandler> e_OnStatusPaneDoubleClick;
        /// <summary>
        ///  Occurs when status pane is double clicked.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">Status pane that was double clicked.</param>
        public event IdeStatusPaneEventHandler IdeStatusPaneDoubleClick
        {
            add
            {
                (e_OnStatusPaneDoubleClick ?? (e_OnStatusPaneDoubleClick = new())).Add(value);
            }

            remove
            {
                e_OnStatusPaneDoubleClick?.Remove(value);
            }
        }
        /// <summary>
        /// Raises the status pane double click event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The IdeStatusPaneEventArgs instance containing the event data.</param>
        protected internal void RaiseOnStatusPaneDoubleClick(object sender, IdeStatusPaneEventArgs e)
        {
            // Each handler is called in the order it was added; null entries are skipped.
            e_OnStatusPaneDoubleClick?.ForEach(e, h => h?.Invoke(sender, e));
        }
        /// <summary>
        /// Handles the DoubleClick event of the StatusPane control.
        /// </summary>
        /// <param name="pane">The StatusBarPane instance containing the event data.</param>
        private void StatusPane_DoubleClick(XtremeCommandBars.StatusBarPane pane)
        {
            RaiseOnStatusPaneDoubleClick(this, new IdeStatusPaneEventArgs(pane));
        }
        private List<IdeStatusPaneEventHandler> e_OnStatusPaneClick;
        /// <summary>
        /// Occurs when status pane that is clicked.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">Status pane that was double clicked.</param>
        public event IdeStatusPaneEventHandler IdeStatusPaneClick
        {
            add
            {
                (e_OnStatusPaneClick ?? (e_OnStatusPaneClick = new())).Add(value);
            }

            remove
            {
                e_OnStatusPaneClick?.Remove(value);
            }
        }
        /// <summary>
        /// Raises the status pane click event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The IdeStatusPaneEventArgs instance containing the event data.</param>
        protected internal void RaiseOnStatusPaneClick(object sender, IdeStatusPaneEventArgs e)
        {
            e_OnStatusPaneClick?.ForEach(e, h => h?.Invoke(sender, e));
        }
        /// <summary>
        /// Handles the Click event of the StatusPane control.
        /// </summary>
        /// <param name="pane">The StatusBarPane instance containing the event data.</param>
        private void StatusPane_Click(XtremeCommandBars.StatusBarPane pane)
        {
            RaiseOnStatusPaneClick(this, new IdeStatusPaneEventArgs(pane));
        }
        private List<IdeMenuTabEventHandler> e_OnTab;
        /// <summary>
        /// Occurs when an MDI tab does a  IdeMenuTabAction.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="IdeMenuTabEventArgs"/> instance containing the event data.</param>
        public event IdeMenuTabEventHandler IdeTab
        {
            add
            {
                (e_OnTab ?? (e_OnTab = new())).Add(value);
            }

            remove
            {
                e_OnTab?.Remove(value);
            }
        }
        /// <summary>
        /// Raises the tab event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The IdeMenuTabEventArgs instance containing the event data.</param>
        protected internal void RaiseOnTab(object sender, IdeMenuTabEventArgs e)
        {
            e_OnTab?.ForEach(e, h => h?.Invoke(sender, e));
        }
        /// <summary>
        /// Handles the RightClick event of the Tabs control.
        /// </summary>
        /// <param name="item">The item.</param>
        private void Tabs_RightClick(XtremeCommandBars.TabControlItem item)
        {
            try
            {
                // Right-click is passed on only for the active MDI child.
                if (_MdiOwner != null && _MdiOwner.IsActiveChild(new IntPtr(item.Handle)))
                    RaiseOnTab(this, new IdeMenuTabEventArgs(IdeMenuTabAction.RightClick, item, FindMdiChild(new IntPtr(item.Handle))));
            }
            catch (Exception e)
            {
                Logger.Add(e, $"{nameof(IdeMenus)}_{nameof(Tabs_RightClick)}");
            }
        }
        /// <summary>
        /// Handles the Selected event of the Tabs control.
        /// </summary>
        /// <param name="item">The item.</param>
        private void Tabs_Selected(XtremeCommandBars.TabControlItem item)
        {
            try
            {
                RaiseOnTab(this, new IdeMenuTabEventArgs(IdeMenuTabAction.Selected, item, FindMdiChild(new IntPtr(item.Handle))));
            }
            catch (Exception e)
            {
                Logger.Add(e, $"{nameof(IdeMenus)}_{nameof(Tabs_Selected)}");
            }
        }
        /// <summary>
        /// Handles the Changing event of the Tabs control.
        /// </summary>
        /// <param name="item">The item.</param>
        private void Tabs_Changing(XtremeCommandBars.TabControlItem item)
        {
            try
            {
                var s = SelectedTab;
                // When a tab is already selected, the event holds both the outgoing and the
                // incoming tab with their forms.
                RaiseOnTab(this, s != null ? new IdeMenuTabEventArgs(IdeMenuTabAction.Changing, s, FindMdiChild(new IntPtr(s.Handle)), item, FindMdiChild(new IntPtr(item.Handle))) : new IdeMenuTabEventArgs(IdeMenuTabAction.Changing, item, FindMdiChild(new IntPtr(item.Handle))));
            }
            catch (Exception e)
            {
                Logger.Add(e, $"{nameof(IdeMenus)}_{nameof(Tabs_Changing)}");
            }
        }
        /// <summary>
        /// Handles the New event of the Tabs control.
        /// </summary>
        /// <param name="item">The item.</param>
        private void Tabs_New(XtremeCommandBars.TabControlItem item)
        {
            try
            {
                RaiseOnTab(this, new IdeMenuTabEventArgs(IdeMenuTabAction.New, item, FindMdiChild(new IntPtr(item.Handle))));
            }
            catch (Exception e)
            {
                Logger.Add(e, $"{nameof(IdeMenus)}_{nameof(Tabs_New)}");
            }
        }
        /// <summary>
        /// Finds the MDI child using the handle.
        /// </summary>
        /// <param name="handle">The handle.</param>
        internal Form FindMdiChild(IntPtr handle)
        {
            var client = _MdiClient;
            // Returns the MDI child Form whose handle matches, or null when there is no client or
            // no match.
            return client?.Controls.Cast<Control>().Where(ctl => ctl.Handle.Equals(handle) && ctl is Form).Cast<Form>().FirstOrDefault();
        }
        private List<IdeMenuPopupEventHandler> e_OnPopup;
        /// <summary>
        /// Occurs when command bar is popped.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="IdeMenuPopupEventArgs"/> instance containing the event data.</param>
        public event IdeMenuPopupEventHandler IdeMenuPopup
        {
            add
            {
                (e_OnPopup ?? (e_OnPopup = new())).Add(value);
            }

            remove
            {
                e_OnPopup?.Remove(value);
            }
        }
        /// <summary>
        /// Raises the menu popup event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The IdeMenuPopupEventArgs instance containing the event data.</param>
        protected internal void RaiseOnPopup(object sender, IdeMenuPopupEventArgs e)
        {
            e_OnPopup?.ForEach(e, h => h?.Invoke(sender, e));
        }
        /// <summary>
        /// Handles the InitCommandsPopup event of the CmdBars control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AxXtremeCommandBars._DCommandBarsEvents_InitCommandsPopupEvent"/> instance containing the event data.</param>
        private void CmdBars_InitCommandsPopup(object sender, _DCommandBarsEvents_InitCommandsPopupEvent e)
        {
            try
            {
                RaiseOnPopup(this, new IdeMenuPopupEventArgs(e.commandBar));
            }
            catch (Exception ex)
            {
                Logger.Add(ex, $"{nameof(IdeMenus)}_{nameof(CmdBars_InitCommandsPopup)}");
            }
        }
        private List<IdeMenuNotifyEventHandler> e_OnNotify;
        /// <summary>
        /// Occurs when command bar control does an IdeMenuNotifyMessage.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="IdeMenuNotifyEventArgs"/> instance containing the event data.</param>
        public event IdeMenuNotifyEventHandler IdeMenuNotify
        {
            add
            {
                (e_OnNotify ?? (e_OnNotify = new())).Add(value);
            }

            remove
            {
                e_OnNotify?.Remove(value);
            }
        }

        /// <summary>
        /// Raises the menu notify event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The IdeMenuNotifyEventArgs instance containing the event data.</param>
        protected internal void RaiseOnNotify(object sender, IdeMenuNotifyEventArgs e)
        {
            e_OnNotify?.ForEach(e, h => h?.Invoke(sender, e));
        }
        /// <summary>
        /// Handles the ControlNotify event of the CmdBars control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEvent"/> instance containing the event data.</param>
        private void CmdBars_ControlNotify(object sender, _DCommandBarsEvents_ControlNotifyEvent e)
        {
            try
            {
                var a = new IdeMenuNotifyEventArgs(e.control, (XtremeCommandBars.XTPControlNotify)e.code, e.notifyData);
                RaiseOnNotify(this, a);
                // A handler's Handled flag is passed back to the command bars as 0 or 1.
                e.handled = Convert.ToInt32(a.Handled);
            }
            catch (Exception ex)
            {
                Logger.Add(ex, $"{nameof(IdeMenus)}_{nameof(CmdBars_ControlNotify)}");
            }
        }
        private List<IdeMenuActionEventHandler> e_OnUpdate;
        /// <summary>
        /// Occurs when action is being updated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="IdeMenuActionEventArgs"/> instance containing the event data.</param>
        public event IdeMenuActionEventHandler IdeMenuUpdate
        {
            add
            {
                (e_OnUpdate ?? (e_OnUpdate = new())).Add(value);
            }

            remove
            {
                e_OnUpdate?.Remove(value);
            }
        }

        /// <summary>
        /// Raises the menu update event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The IdeMenuActionEventArgs instance containing the event data.</param>
        protected internal void RaiseOnUpdate(object sender, IdeMenuActionEventArgs e)
        {
            e_OnUpdate?.ForEach(e, h => h?.Invoke(sender, e));
        }
        /// <summary>
        /// Updates the actions using an ActionState value.
        /// </summary>
        /// <param name="flags">The flags.</param>
        protected internal void UpdateActions(IdeCmdActionState flags)
        {
            // Re-entrancy guard: a handler raised from RaiseOnUpdate that calls UpdateActions
            // again returns at once instead of walking the action list a second time.
            if (_IsBusy || _CmdBars == null)
                return;
            _IsBusy = true;
            foreach (var action in _Actions.Cast<XtremeCommandBars.CommandBarAction>().Where(action => action.Tag is int tag && tag > 0))
            {
                try
                {
                    var e = new IdeMenuActionEventArgs(action, flags);
                    RaiseOnUpdate(this, e);
                    if (e.Handled)
                        continue;
                    var state = e.State;
                    // When the handler leaves no state bits within AllStates, the action keeps
                    // whatever state it already had.
                    if ((state & IdeCmdActionState.AllStates) == 0)
                        continue;
                    // The Enabled, Checked and Visible bits are stripped so only the remaining
                    // requirement bits are compared against flags.
                    state &= ~(IdeCmdActionState.Enabled | IdeCmdActionState.Checked | IdeCmdActionState.Visible);
                    // The action is enabled only when every remaining requirement bit is also set
                    // in flags; if no requirement bits remain, the test is (flags & 0) == 0, so
                    // the action is enabled.
                    e.Action.Enabled = (flags & state) == state;
                    e.Handled = true;
                }
                catch (Exception ex)
                {
                    Logger.Add(ex, $"{nameof(IdeMenus)}_{nameof(UpdateActions)}({action.Id}, {action.Caption})");
                }
            }
            // This is reached after the loop even when one action throws, because every action's
            // failure is caught and logged inside the loop.
            _IsBusy = false;
        }
        /// <summary>
        /// Resets the command bar actions using an ActionState value.
        /// </summary>
        /// <param name="flags">The flags.</param>
        protected internal void ResetActions(IdeCmdActionState flags)
        {
            if (_CmdBars == null)
                return;
            foreach (var action in _Actions.Cast<XtremeCommandBars.CommandBarAction>().Where(action => action.Tag is int tag && tag > 0))
            {
                try
                {
                    var e = new IdeMenuActionEventArgs(action, flags);
                    // An action is reset only when its state holds every bit in flags; a zero or
                    // negative state is always skipped.
                    if (e.State <= 0 || (e.State & flags) != flags)
                        continue;
                    e.Action.Enabled = e.State.HasFlag(IdeCmdActionState.Enabled);
                    e.Action.Checked = e.State.HasFlag(IdeCmdActionState.Checked);
                    e.Action.Visible = e.State.HasFlag(IdeCmdActionState.Visible);
                }
                catch (Exception ex)
                {
                    Logger.Add(ex, $"{nameof(IdeMenus)}_{nameof(ResetActions)}({action.Id}, {action.Caption})");
                }
            }
        }
        /// <summary>
        /// Updates the command bar actions using a command bar and a function.
        /// </summary>
        /// <param name="popup">The popup.</param>
        /// <param name="action">The action.</param>
        public static void UpdateActions(XtremeCommandBars.CommandBar popup, Action<IdeCmdUpdateEventArgs> action)
        {
            UpdateActions(popup?.Controls, action);
        }
        /// <summary>
        /// Updates the command bar actions using command bar controls and a function.
        /// </summary>
        /// <param name="controls">The controls.</param>
        /// <param name="action">The action.</param>
        public static void UpdateActions(XtremeCommandBars.CommandBarControls controls, Action<IdeCmdUpdateEventArgs> action)
        {
            if (controls == null || action == null)
                return;
            foreach (XtremeCommandBars.CommandBarControl ctl in controls)
            {
                action(new IdeCmdUpdateEventArgs(ctl));
                // Walks nested popups depth-first, passing every control to action.
                if (ctl.HasControls())
                    UpdateActions(ctl.CommandBar.Controls, action);
            }
        }
        private List<IdeMenuCmdEventHandler> e_OnExecute;
        /// <summary>
        /// Occurs when command bar control, action, ribbon group or control, or shortcut is executed.
        /// </summary>
        public event IdeMenuCmdEventHandler IdeMenuExecute
        {
            add
            {
                (e_OnExecute ?? (e_OnExecute = new())).Add(value);
            }

            remove
            {
                e_OnExecute?.Remove(value);
            }
        }

        /// <summary>
        /// Raises the menu execute event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The IdeMenuCmdEventArgs istance containing the event data.</param>
        protected internal void RaiseOnExecute(object sender, IdeMenuCmdEventArgs e)
        {
            e_OnExecute?.ForEach(e, h => h?.Invoke(sender, e));
        }
        private bool _Executing;
        /// <summary>
        /// Handles the CmdBars Execute event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="_DCommandBarsEvents_ExecuteEvent" /> instance containing the event data.</param>
        private void CmdBars_Execute(object sender, _DCommandBarsEvents_ExecuteEvent e)
        {
            // Blocks nested Execute notifications while a handler is running, so a command raised
            // from inside a handler is dropped rather than run recursively.
            if (_Executing)
                return;
            try
            {
                _Executing = true;
                RaiseOnExecute(this, new IdeMenuCmdEventArgs(e.control));
            }
            catch
            {
            }
            // Cleared after the catch, so an exception from a handler cannot leave the guard set
            // and block every later command.
            _Executing = false;
        }
        /// <summary>
        /// Creates a new instance of IdeMenu class.
        /// </summary>
        protected IdeMenus(AxCommandBars menus)
        {
            Initialize(menus);
        }
        /// <summary>
        /// Binds the command bars once: its actions, status bar and a popup bar for context menus,
        /// and the command events relayed by this class. A null control, or a second call, is
        /// ignored.
        /// </summary>
        protected void Initialize(AxCommandBars menus)
        {
            if (menus == null || _CmdBars != null)
                return;
            _CmdBars = menus;
            _Actions = _CmdBars.Actions;
            _StatusBar = _CmdBars.StatusBar;
            _ContextMenu = _CmdBars.Add("Context Menu", XtremeCommandBars.XTPBarPosition.xtpBarPopup);
            _CmdBars.Execute += CmdBars_Execute;
            _CmdBars.InitCommandsPopup += CmdBars_InitCommandsPopup;
            _CmdBars.ControlNotify += CmdBars_ControlNotify;
            _CmdBars.ControlSelected += CmdBars_ControlSelected;
            _CmdBars.Customization += CmdBars_Customization;
            _Initialized = true;
        }
        /// <summary>
        /// Detaches the command events and drops the command bars; calling it again only clears
        /// the flag.
        /// </summary>
        protected void Uninitialize()
        {
            if (_CmdBars != null)
            {
                _CmdBars.Execute -= CmdBars_Execute;
                _CmdBars.InitCommandsPopup -= CmdBars_InitCommandsPopup;
                _CmdBars.ControlNotify -= CmdBars_ControlNotify;
                _CmdBars.ControlSelected -= CmdBars_ControlSelected;
                _CmdBars.Customization -= CmdBars_Customization;
                _CmdBarWindow?.ReleaseHandle();
                _CmdBarWindow = null;
                _CmdBars = null;
            }
            _Initialized = false;
        }
        /// <summary>
        /// Subclasses a command bar window to draw a colored line along its bottom after the normal
        /// paint.
        /// </summary>
        private sealed class CmdBarWindow : NativeWindow
        {
            private const int WM_PAINT = 0x000F;

            protected override void WndProc(ref Message m)
            {
                // Normal painting runs first so the line is drawn on top of it.
                base.WndProc(ref m);
                if (m.Msg != WM_PAINT || Color.Equals(Color.Transparent))
                    return;
                // Line offset from the bottom edge: 2 pixels with the Office 2013 theme (the visual
                // themes the settings draw with it), otherwise 1.
                var e = ObteTo.Gdm.Settings.GlobalSettings.VisualTheme switch
                {
                    ObteTo.Gdm.Settings.VisualTheme.DarkGray or ObteTo.Gdm.Settings.VisualTheme.Colorful or ObteTo.Gdm.Settings.VisualTheme.White or ObteTo.Gdm.Settings.VisualTheme.Black => 2,
                    _ => 1
                };
                var graphics = Graphics.FromHwnd(Handle);
                Ixbetia.WinAPI.RECT rect;
                try
                {
                    rect = new Ixbetia.WinAPI.RECT();
                    Ixbetia.WinAPI.WinDeclarations.GetClientRect(Handle, ref rect);
                    // Rectangle takes width and height, so Right and Bottom work as sizes only
                    // because the client rectangle starts at 0,0.
                    var rectangle = new Rectangle(rect.Left, rect.Top, rect.Right, rect.Bottom);
                    var color = Color.Lighten(0.9f);
                    // The left half fades from the lighter shade into Color, and the right half
                    // fades back; the halves overlap by 4 pixels in the middle.
                    using (Brush brush = new LinearGradientBrush(new Point(rectangle.Left, rectangle.Bottom - e), new Point(rectangle.Right / 2 + 2, rectangle.Bottom - e), color, Color))
                    {
                        using var pen = new Pen(brush, 2f);
                        graphics.DrawLine(pen, new Point(rectangle.Left, rectangle.Bottom - e), new Point(rectangle.Right / 2 + 2, rectangle.Bottom - e));
                    }
                    using Brush brush2 = new LinearGradientBrush(new Point(rectangle.Right / 2 - 2, rectangle.Bottom - e), new Point(rectangle.Right, rectangle.Bottom - e), Color, color);
                    using var pen2 = new Pen(brush2, 2f);
                    graphics.DrawLine(pen2, new Point(rectangle.Right / 2 - 2, rectangle.Bottom - e), new Point(rectangle.Right, rectangle.Bottom - e));
                }
                finally
                {
                    graphics?.Dispose();
                }
            }

            public Color Color { get; set; } = Color.Transparent;

            public CmdBarWindow(IntPtr handle)
            {
                base.AssignHandle(handle);
            }
        }
    }
}
